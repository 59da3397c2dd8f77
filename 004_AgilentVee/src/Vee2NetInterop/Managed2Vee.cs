/*
 * Lets managed code call back into the native VEE runtime. CallVeeUserFunction forwards an event
 * to a VEE user function through native methods, and the ShowHelp overloads open help. The object
 * keeps the thread id it was built with and checks it against the calling thread on each callback;
 * a mismatch is reported but the call still goes ahead. Callbacks on one instance run one at a
 * time because each takes a lock on the object.
 */
using System;

namespace Agilent.Vee.Vee2NetInterop
{
    /// <summary>
    /// This used for upper level dgit to call the lower level back.
    /// </summary>
    [CLSCompliant(false)]
    public class Managed2Vee :
        MarshalByRefObject
    {
        /// <summary>
        /// Thread id given at construction. It stays zero with the parameterless constructor, so
        /// every callback from a thread with a different id is warned about.
        /// </summary>
        private UInt32 m_threadId;

        public Managed2Vee()
        {
        }

        public Managed2Vee(UInt32 threadId)
        {
            m_threadId = threadId;
        }

        // Force remoting to instantiate one single object for
        // the client's lifetime.
        public override Object InitializeLifetimeService()
        {
            // A null lifetime service gives the remoted object an unlimited lease, so it does not
            // expire between callbacks.
            return null;
        }

        /// <summary>
        /// Looks up the event handler user function for the given object and port, then asks the
        /// native side to convert the arguments and run it.
        /// </summary>
        public void CallVeeUserFunction(IntPtr[] args, IntPtr idNPortIntPtr, String eventHandlerNameStr, IntPtr retValIntPtr, int[] isByRefs)
        {
            IntPtr udfUserData = IntPtr.Zero;

            try
            {
                // Serializes callbacks on this instance. Every early return below still passes
                // through the finally, which releases the lock.
                System.Threading.Monitor.Enter(this);
                // If VEE is not running or .NET is not enabled,
                // return without doing anything.
                if (!Vee.VeerunInterop.VeerunNativeMethods.veeIsRunning() || !Vee.VeerunInterop.VeerunNativeMethods.veeIsDotNetEnabled())
                    return;

                // Get the DotNet userdata
                udfUserData = Vee.VeerunInterop.VeerunNativeMethods.getDotNetEventHandlerUF(idNPortIntPtr, eventHandlerNameStr);
                // No user function is bound to this handler name, so the event is ignored.
                if (udfUserData == IntPtr.Zero)
                    return;

                // The handler is already running, so it is not started again.
                if (Vee.VeerunInterop.VeerunNativeMethods.isUserFunctionExecuting(udfUserData))
                {
                    return;
                }

                // Check whether this is called from a different thread.
                UInt32 thread_id = Vee.Win32Interop.Win32NativeMethods.GetCurrentThreadId();
                // A mismatch only produces a warning; the user function is still called below.
                if (thread_id != m_threadId)
                {
                    string engErrMsg = "The event handler UserFunction \"" + eventHandlerNameStr
                        + "\" is called from a different thread than the .NET object creation thread.\n"
                        + "This may result in unpredictable behavior.";

                    if (Vee.VeerunInterop.VeerunNativeMethods.veeIsInteractive())
                    {
                        Vee.ObjectModel.IOutputWindow outputWindow =
                            Vee.Services.ServiceManager.Instance.GetService(
                                typeof(Vee.ObjectModel.SOutputWindow)
                            ) as Vee.ObjectModel.IOutputWindow;
                        if (outputWindow != null)
                        {
                            // A stopped run writes to the General pane, and a running one writes
                            // to the Debug pane.
                            if (Vee.VeerunInterop.VeerunNativeMethods.dbgGetRunStateIsStopped())
                            {
                                outputWindow.GetPane("General").WriteLine(engErrMsg);
                            }
                            else
                            {
                                outputWindow.GetPane("Debug").WriteLine(engErrMsg);
                            }
                        }
                    }
                    else    // use message window as the reporting device.
                    {
                        // Outside interactive mode the warning goes to the native caution report
                        // instead of an output pane.
                        Vee.VeerunInterop.VeerunNativeMethods.reportCaution(engErrMsg);
                    }
                }

                // Call into veedf to invoke user function
                int count = args.Length;
                Vee.VeerunInterop.VeerunNativeMethods.ConvertVariantToVdcAndCallVeeUserFunction(args, count, idNPortIntPtr, eventHandlerNameStr, retValIntPtr, isByRefs);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2101:SpecifyMarshalingForPInvokeStringArguments", MessageId = "1")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2101:SpecifyMarshalingForPInvokeStringArguments", MessageId = "4")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2101:SpecifyMarshalingForPInvokeStringArguments", MessageId = "5")]
        public void ShowHelp(IntPtr intPtrHwnd, string assemName, string memberType, string nspace, string className, string name)
        {
            // Only the assembly and class names are required; the other strings are passed on even
            // if null.
            if (assemName == null || className == null)
                return;

            Vee.VeerunInterop.VeerunNativeMethods.showDotNetHelp(intPtrHwnd, assemName, memberType, nspace, className, name);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2101:SpecifyMarshalingForPInvokeStringArguments", MessageId = "0")]
        public void ShowHelp(string helpTopic)
        {
            // A null topic opens no help.
            if (helpTopic == null)
                return;

            Vee.VeerunInterop.VeerunNativeMethods.showHelp(helpTopic);
        }
    }
}
