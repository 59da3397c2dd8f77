/*
 * Implements the IDE's window-manager interfaces on top of one WinForms main form. Only the window
 * handle, the title update and the two events declared here do real work. Tool-window queries
 * return an empty collection, null or false, tool-window event subscriptions are dropped, and
 * presenter calls store nothing. Changing the title and announcing it are separate calls, so a
 * caller wanting both must invoke UpdateWindowsTitleFromPP and then
 * RaiseMainFormTitleChangedEvent.
 */
using System;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using System.Collections.Generic;
using System.Drawing;


namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// This is the IDE implementation of both the SWindowManager and IWindowManager interfaces.
    /// </summary>
    internal class WindowManagerRuntime: MarshalByRefObject, SWindowManager, IWindowManager, IWindowManagerInternal
    {

        #region events

        /// <summary>
        /// Fires when the Main Form window title text changes.
        /// </summary>
        public event EventHandler MainFormTitleChanged;


        /// <summary>
        /// Fires when the VeeMain page/tab is selected. 
        /// </summary>
        public event EventHandler VeeMainClientViewChanged;

        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm">Main form of the Vee Classic app.</param>
        internal WindowManagerRuntime(Form mainForm)
        {
            // The form is not null-checked here, so a null form fails later on the first handle or
            // title access.
            m_mainForm = mainForm;
        }
        #endregion // constructor

        #region member variables

        private readonly Form m_mainForm;

        #endregion

        #region IWindowManager members

        IntPtr IWindowManager.ApplicationWindowHandle
        {
            // Reading Form.Handle creates the native window if it does not exist yet.
            get { return m_mainForm.Handle; }
        }

        ToolWindowCollection IWindowManager.ToolWindows
        {
            get {
                // A new empty collection is built on every read, so two reads never return the
                // same instance.
                return new ToolWindowCollection( new List<IToolWindow>());
            }
        }

        IToolWindow IWindowManager.CreateToolWindow(Guid id, Control childControl, string caption, Image image)
        {
            // Returns null for every id, caption and control, so callers must handle a null tool
            // window.
            return null;
        }

        IToolWindow IWindowManager.GetToolWindow(Guid id)
        {
            return null;
        }

        bool IWindowManager.ToolWindowExists(Guid id)
        {
            return false;
        }

        event EventHandler<ToolWindowEventArgs> IWindowManager.ToolWindowInitializing
        {
            // The accessors ignore the delegate, so handlers added to any tool-window event here
            // are never stored or invoked.
            add { }
            remove { }
        }

        event EventHandler<ToolWindowEventArgs> IWindowManager.ToolWindowActivated
        {
            add { }
            remove { }
        }

        event EventHandler<ToolWindowEventArgs> IWindowManager.ToolWindowActivating
        {
            add { }
            remove { }
        }

        event EventHandler<ToolWindowCancelEventArgs> IWindowManager.ToolWindowClosing
        {
            add { }
            remove { }
        }

        event EventHandler<ToolWindowEventArgs> IWindowManager.ToolWindowClosed
        {
            add { }
            remove { }
        }

        event EventHandler IWindowManager.ToolWindowLayoutInitialized
        {
            add { }
            remove { }
        }

        #endregion  // IWindowMangaer members



        #region IWindowManagerInternal members
        
        /// <summary>
        /// Only sets the form text; MainFormTitleChanged is not raised by this call.
        /// </summary>
        void IWindowManagerInternal.UpdateWindowsTitleFromPP(string newTitle)
        {
            // Simple change the text of the main form to the passed in string.
            m_mainForm.Text = newTitle;
        }


        /// <summary>
        /// The presenter is discarded, so GetPresenter returns null and RemovePresenter returns
        /// false for every id.
        /// </summary>
        void IWindowManagerInternal.AddPresenter(Guid toolWindowId, object presenter)
        {
            
        }

        object IWindowManagerInternal.GetPresenter(Guid toolWindowId)
        {
            return null;
        }

        bool IWindowManagerInternal.RemovePresenter(Guid toolWindowId)
        {
            return false;
        }

        void IWindowManagerInternal.RaiseMainFormTitleChangedEvent()
        {
            // Local copy guards against the last subscriber detaching between the null check and
            // the invocation.
            var handler = MainFormTitleChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void IWindowManagerInternal.RaiseClientViewChangedEvent()
        {
            // Same local-copy pattern as the title event, so a concurrent unsubscribe cannot cause
            // a null call.
            var handler = VeeMainClientViewChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion
    }
}
