/*
 * A view whose native carrier pointer is kept by the VeeView base and whose model is a context;
 * its full name comes from that context, not from the carrier.
 */
using System;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Properties;

namespace Agilent.Vee.Services
{
    public class ContextWindow : VeeView, IContextWindow
    {
        private IContext m_model;
        public ContextWindow(IntPtr carrierPtr, IContext model) : base(carrierPtr)
        {
            m_model = model;
        }
        

        #region IVeeView Members

        string IVeeView.FullName
        {
            get 
            {
                // Needs a non-null model: a null context here throws NullReferenceException.
                return ((IVeeObject)m_model).FullName;
            }
        }

        #endregion

        #region IContextWindow Members

        IContext IContextWindow.Model
        {
            get { return m_model; }
        }

        #endregion
    }
}
