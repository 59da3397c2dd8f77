/*
 * A view that pairs a native carrier pointer with an optional VEE object model. Its full name
 * comes from the model when one is set, and otherwise from the native object the carrier displays.
 */
using System;
using System.Text;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    
    public class VeeObjectView : VeeView, IVeeObjectView
    {
        public VeeObjectView(IntPtr carrierPtr, IVeeObject model)
            : base(carrierPtr)
        {
            m_model = model;
        }

        private IVeeObject m_model = null;

        #region IVeeView Members

        string IVeeView.FullName
        {
            get
            {
                if (m_model != null)
                {
                    return m_model.FullName;
                }
                // Without a model, the carrier's native object is fetched, its name length is
                // asked for, and native code fills a buffer of that capacity.
                IntPtr nPortDevicePtr = VeerunNativeMethods.carrierGetModel(this.Target);
                int length = VeerunNativeMethods.nportFullNameStrlen(nPortDevicePtr);
                StringBuilder buffer = new StringBuilder(length);
                VeerunNativeMethods.nportFullName(nPortDevicePtr, buffer, length);
                return buffer.ToString();
            }
        }

        #endregion

        #region IVeeObjectView Members

        IVeeObject IVeeObjectView.Model
        {
            get { return m_model; }
        }

        #endregion
    }
}
