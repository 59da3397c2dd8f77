/*
 * Bridges the call stack between native code and a view. GetCallStackData and SelectOneItem
 * forward straight to native calls, while RequestAddOneItem turns each item string and device
 * pointer into a CallStackEventArgs raised to whoever subscribed through OnAddOneItem.
 */
using System;

using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Services;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.Services
{
    class CallStackWindow : MarshalByRefObject, SCallStackWindow, ICallStackWindow
    {
        private event EventHandler<CallStackEventArgs> RequestAddOneItemEvent;

        /*
         * View Side 
         * */
        public event EventHandler<CallStackEventArgs> OnAddOneItem
        {
            add
            {
                this.RequestAddOneItemEvent += value;
            }
            remove
            {
                this.RequestAddOneItemEvent -= value;
            }
        }

        /*
         * Device Side
         * */
        void ICallStackWindow.GetCallStackData()
        {
            VeerunNativeMethods.callStackGetData();
        }

        void ICallStackWindow.RequestAddOneItem(string itemString, IntPtr device)
        {
            // Reading the delegate into a local keeps the null check and the call on the same
            // value; with no subscribers the item is simply dropped.
            EventHandler<CallStackEventArgs> eh = this.RequestAddOneItemEvent;
            if (eh != null)
            {
                CallStackEventArgs e = new CallStackEventArgs(itemString, device);
                eh(this, e);
            }
        }

        void ICallStackWindow.SelectOneItem(IntPtr device)
        {
            VeerunNativeMethods.callStackSelectOneItem(device);
        }
    }
}
