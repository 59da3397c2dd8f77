using System;
using System.Runtime.CompilerServices;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Internal Properties window operations and events 
    /// </summary>
    class PropertiesWindowInternal : MarshalByRefObject, SPropertiesWindowInternal, IPropertiesWindowInternal
    {
        // These Events' delegate list need to be synchronized
        // since they are executed on the VEE thread. the rest MUST 
        // in the IDE thread
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler UpdatePropertyDescriptors;
        /// <summary>
        /// Each raiser copies the delegate to a local first. A handler removed on the IDE thread
        /// after the null check then cannot cause a null call while the event is raised on the VEE
        /// thread.
        /// </summary>
        void IPropertiesWindowInternal.RaiseUpdatePropertyDescriptorsEvent()
        {
            EventHandler handler = UpdatePropertyDescriptors;
            if (handler != null)
            {
                EventArgs e = new EventArgs();
                handler(this, e);
            }
        }

        /// <summary>
        /// This is to update the "Refresh" context menu item for the
        /// currently selected Carrier.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler<PropertiesCarrierEventArgs> UpdateCarrierRClickContextProperty;
        /// <summary>
        /// pCarrier is passed to handlers unchanged as a native pointer, and it is not checked
        /// here.
        /// </summary>
        void IPropertiesWindowInternal.RaiseUpdateCarrierRClickContextProperty(IntPtr pCarrier)
        {
            EventHandler<PropertiesCarrierEventArgs> handler = UpdateCarrierRClickContextProperty;
            if (handler != null)
            {
                PropertiesCarrierEventArgs e = new PropertiesCarrierEventArgs(pCarrier);
                handler(this, e);
            }
        }

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler SetFocusToDefaultProperty;
        void IPropertiesWindowInternal.RaiseSetFocusToDefaultPropertyEvent()
        {
            EventHandler handler = SetFocusToDefaultProperty;
            if (handler != null)
            {
                EventArgs e = new EventArgs();
                handler(this, e);
            }
        }

        /// <summary>
        /// Set the context in the Properties Window.  Used to set the context defaults
        /// (Units and Format)
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler<PropertiesWindowContextEventArgs> ShowContextProperty;
        /// <summary>
        /// The context is handed to handlers exactly as given, including null.
        /// </summary>
        void IPropertiesWindowInternal.RaiseShowContextPropertyEvent(IContext context)
        {
            EventHandler<PropertiesWindowContextEventArgs> handler = ShowContextProperty;
            if (handler != null)
            {
                PropertiesWindowContextEventArgs e = new PropertiesWindowContextEventArgs(context);
                handler(this, e);
            }
        }
    }
}
