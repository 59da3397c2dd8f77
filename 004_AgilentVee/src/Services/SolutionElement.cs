/*
 * Abstract base that derives from MarshalByRefObject, so its subclasses are used by reference
 * across application domains. Its own members do nothing.
 */
using System;
using System.Windows.Forms;

namespace Agilent.Vee.Services
{
    public abstract class SolutionElement : MarshalByRefObject
    {
        #region Constructor
        public SolutionElement()
        {
        }
        #endregion

        #region Protected Methods
        protected void CheckSolutionValid()
        {
        }
        #endregion
    }
}
