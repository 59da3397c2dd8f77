/*
 * Abstract base for views over a native carrier pointer. FullName throws here; subclasses that
 * list IVeeView again supply their own, and ToString goes through the interface so it returns the
 * subclass's name.
 */
using System;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Properties;

namespace Agilent.Vee.Services
{
    public abstract class VeeView : IVeeView, IVeeViewInternal
    {
        public VeeView(IntPtr carrierPtr)
        {
            m_carrierPtr = carrierPtr;
        }

        private IntPtr m_carrierPtr;

        #region IVeeView Members

        string IVeeView.FullName
        {
            get
            {
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }

        #endregion

        #region IVeeViewInternal Members

        IntPtr IVeeViewInternal.CarrierPtr
        {
            get { return m_carrierPtr; }
        }

        /// <summary>
        /// Defaults to the carrier pointer; VeeObjectView passes it to native calls, so an override
        /// changes what they receive.
        /// </summary>
        public virtual IntPtr Target
        {
            get { return m_carrierPtr; }
        }
        #endregion

        public override string ToString()
        {
            IVeeView veeView = this;
            return veeView.FullName;
        }
    }
}
