/*
 * Connects the main form and the Actipro DockManager to the IDE's tool-window model.
 * CreateToolWindow gives each tool window a Guid id and wraps it in a VeeToolWindow for the dock
 * manager and a ToolWindow for callers. Both are kept in creation order and by id. Dock manager
 * window events are mapped back to those ids by reference lookup and re-raised as ToolWindow
 * events. The class also holds one presenter per tool window, raises title and client-view events
 * on request, and passes an editable flag to the tool windows when the debugger's run state
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ActiproSoftware.UIStudio.Dock;

using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Services
{
    internal class WindowManager : MarshalByRefObject, SWindowManager, IWindowManager, IWindowManagerInternal
    {
        private readonly Form m_mainForm;
        private readonly DockManager m_dockManager;

        private List<IToolWindow> m_toolWindows;
        /// <summary>
        /// Mirrors m_toolWindows by id. CreateToolWindow fills both together, and nothing here
        /// removes from either.
        /// </summary>
        private Dictionary<Guid, IToolWindow> m_toolWindowsById;
        // Hold the presenter refs somewhere to keep them from being
        // garbage collected.
        private Dictionary<Guid, Object> m_presenters;

        /// <summary>
        /// The previous debugger run state, starting at Stopped. debugger_RunStateChanged compares
        /// each new state with it to decide whether the tool windows need updating.
        /// </summary>
        private RunState m_lastRunState;

        internal WindowManager(Form mainForm,
            DockManager dockManager)
        {
            m_mainForm = mainForm;
            m_dockManager = dockManager;

            m_dockManager.WindowInitializing +=
                new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(
                HandleWindowInitializing);
            m_dockManager.WindowActivating +=
                new TabbedMdiWindowEventHandler(
                HandleWindowActivating);
            m_dockManager.WindowActivated +=
                new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(
                HandleWindowActivated);
            m_dockManager.WindowClosing +=
                new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowClosingEventHandler(
                HandleWindowClosing);
            m_dockManager.WindowClosed +=
                new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(
                HandleWindowClosed);
            m_dockManager.ToolWindowLayoutLoaded +=
                new EventHandler(HandleToolWindowLayoutLoaded);

            // Tool windows are created only through CreateToolWindow here. The dock manager
            // therefore does not create them itself when loading a layout, but it keeps the saved
            // state of windows it does not know.
            m_dockManager.AutoCreateToolWindowsForLayoutLoad = false;
            m_dockManager.UnknownToolWindowStatePreservationEnabled = true;
            m_dockManager.AutoHideCloseDelay = 150;

            m_toolWindows = new List<IToolWindow>();
            m_toolWindowsById = new Dictionary<Guid, IToolWindow>();
            m_presenters = new Dictionary<Guid, Object>();

            // The run-state handler is attached only if a debugger service is registered when this
            // object is built. Without one, tool windows never receive state changes.
            IDebugger dbg = ServiceManager.Instance.GetService(typeof(SDebugger)) as IDebugger;
            m_lastRunState = RunState.Stopped;
            if (dbg != null)
            {
                dbg.RunStateChanged += new EventHandler<RunStateChangedEventArgs>(debugger_RunStateChanged);
            }
        }

        public event EventHandler MainFormTitleChanged;

        public event EventHandler VeeMainClientViewChanged;

        #region IWindowManager/SWindowManager Members

        IntPtr IWindowManager.ApplicationWindowHandle
        {
            get
            {
                return m_mainForm.Handle;
            }
        }

        public event EventHandler<ToolWindowEventArgs> ToolWindowInitializing;

        public event EventHandler<ToolWindowEventArgs> ToolWindowActivated;

        public event EventHandler<ToolWindowEventArgs> ToolWindowActivating;

        public event EventHandler<ToolWindowCancelEventArgs> ToolWindowClosing;

        public event EventHandler<ToolWindowEventArgs> ToolWindowClosed;

        public event EventHandler ToolWindowLayoutInitialized;

        ToolWindowCollection IWindowManager.ToolWindows
        {
            get
            {
                return new ToolWindowCollection(m_toolWindows);
            }
        }

        /// <summary>
        /// Duplicate ids are rejected by checking the dock manager's tool windows under the id's
        /// string form, which is the same key the VeeToolWindow is given. The new window goes into
        /// both the list and the id map, so later dock events can be mapped back to this id.
        /// </summary>
        IToolWindow IWindowManager.CreateToolWindow(Guid id, Control childControl,
            string caption, Image image)
        {
            if (caption == null)
                throw new ArgumentNullException(Resources.Generic_NonNullAndNonEmptyStringRequired, "caption");

            if (m_dockManager.ToolWindows.Contains(id.ToString()))
                throw new ArgumentException(Resources.WindowManager_ToolWindowAlreadyExists, "id");

            VeeToolWindow actiproToolWindow = new VeeToolWindow(m_dockManager,
                id.ToString(), caption, image, childControl);
            IToolWindow toolWindow = new ToolWindow(m_dockManager, actiproToolWindow, childControl, id);

            m_toolWindows.Add(toolWindow);
            m_toolWindowsById.Add(id, toolWindow);

            return toolWindow;
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown id.
        /// </summary>
        IToolWindow IWindowManager.GetToolWindow(Guid id)
        {
            if (!m_toolWindowsById.ContainsKey(id))
                return null;

            return m_toolWindowsById[id];
        }

        bool IWindowManager.ToolWindowExists(Guid id)
        {
            return m_toolWindowsById.ContainsKey(id);
        }

        #endregion

        #region IWindowManagerInternal Members

        void IWindowManagerInternal.UpdateWindowsTitleFromPP(String newTitle)
        {
            m_mainForm.Text = newTitle;
        }

        /// <summary>
        /// Keeps the presenter referenced. Adding a second presenter for the same id throws
        /// ArgumentException.
        /// </summary>
        void IWindowManagerInternal.AddPresenter(Guid toolWindowId, Object presenter)
        {
            m_presenters.Add(toolWindowId, presenter);
        }

        object IWindowManagerInternal.GetPresenter(Guid toolWindowId)
        {
            if (!m_presenters.ContainsKey(toolWindowId))
                return null;

            return m_presenters[toolWindowId];
        }

        bool IWindowManagerInternal.RemovePresenter(Guid toolWindowId)
        {
            return m_presenters.Remove(toolWindowId);
        }

        void IWindowManagerInternal.RaiseMainFormTitleChangedEvent()
        {
            EventHandler ev = MainFormTitleChanged;
            if (ev != null)
                ev(this, EventArgs.Empty);
        }

        void IWindowManagerInternal.RaiseClientViewChangedEvent()
        {
            EventHandler ev = VeeMainClientViewChanged;
            if (ev != null)
                ev(this, EventArgs.Empty);
        }
        #endregion

        #region DockManager Event Handlers

        private void HandleWindowInitializing(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e)
        {
            this.RaiseWindowEvent(ToolWindowInitializing, e.TabbedMdiWindow);
        }

        private void HandleWindowActivating(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e)
        {
            this.RaiseWindowEvent(ToolWindowActivating, e.TabbedMdiWindow);
        }

        private void HandleWindowActivated(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e)
        {
            this.RaiseWindowEvent(ToolWindowActivated, e.TabbedMdiWindow);
        }

        /// <summary>
        /// Lets ToolWindowClosing handlers veto a close: their Cancel value is copied back onto the
        /// dock manager's event. Windows not created here are ignored and close as usual.
        /// </summary>
        private void HandleWindowClosing(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowCancelEventArgs e)
        {
            Guid toolWindowId;

            if (!GetToolWindowId(e.TabbedMdiWindow, out toolWindowId))
                return;

            ToolWindowCancelEventArgs tableventArgs = new ToolWindowCancelEventArgs(toolWindowId);
            EventHandler<ToolWindowCancelEventArgs> eventHandler = ToolWindowClosing;
            if (eventHandler != null)
                eventHandler(this, tableventArgs);

            e.Cancel = tableventArgs.Cancel;
        }

        private void HandleWindowClosed(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e)
        {
            this.RaiseWindowEvent(ToolWindowClosed, e.TabbedMdiWindow);
        }

        /// <summary>
        /// Raises nothing when there are no subscribers or when the dock window does not belong to
        /// a tool window created here.
        /// </summary>
        private void RaiseWindowEvent(EventHandler<ToolWindowEventArgs> eventHandler,
            TabbedMdiWindow tabbedMdiWindow)
        {
            Guid toolWindowId;
            if (eventHandler != null &&
                GetToolWindowId(tabbedMdiWindow, out toolWindowId))
                eventHandler(this, new ToolWindowEventArgs(toolWindowId));
        }

        private void HandleToolWindowLayoutLoaded(object sender, EventArgs e)
        {
            EventHandler ev = ToolWindowLayoutInitialized;
            if (ev != null)
                ev(this, EventArgs.Empty);
        }

        /// <summary>
        /// A linear search that compares references to the VeeToolWindow each ToolWindow wraps; the
        /// casts to object make the comparison by reference. Every entry comes from
        /// CreateToolWindow as a ToolWindow, so the cast holds. On a miss the id stays Guid.Empty
        /// and false is returned.
        /// </summary>
        private Boolean GetToolWindowId(TabbedMdiWindow actiproTabbedMdiWindow, out Guid toolWindowId)
        {
            toolWindowId = Guid.Empty;

            foreach (IToolWindow toolWindow in m_toolWindows)
            {

                if ((object)((ToolWindow)toolWindow).VeeToolWindow == (object)actiproTabbedMdiWindow)
                {
                    toolWindowId = toolWindow.Id;
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Debugger Events

        /// <summary>
        /// Maps a run-state transition to an editable flag and notifies tool windows only on the
        /// transitions listed. For example, Stopped to Running sets editable to true and calls
        /// OnStateChanged(true) on each tool window, while Running to Stopped calls
        /// OnStateChanged(false). Running to Running, or any new state other than Running, Stopped
        /// or Ready, only records the state.
        /// </summary>
        private void debugger_RunStateChanged(object sender, RunStateChangedEventArgs e)
        {
            bool editable =false;
            bool changedState = false;
            switch (e.NewState)
            {
                case RunState.Running:
                    if (m_lastRunState == RunState.Stopped || m_lastRunState == RunState.Reset || m_lastRunState == RunState.Ready)
                    {
                        editable = true;
                        changedState = true;
                    }
                    break;
                case RunState.Stopped:
                    if (m_lastRunState == RunState.Running || m_lastRunState == RunState.Reset || m_lastRunState == RunState.Ready)
                    {
                        editable = false;
                        changedState = true;
                    }
                    break;
                case RunState.Ready:
                    if (m_lastRunState == RunState.Stopped || m_lastRunState == RunState.Running)
                    {
                        editable = true;
                        changedState = true;
                    }
                    break;
            }
            // Recorded on every event, including states with no case above, so the next transition
            // is judged from the latest state.
            m_lastRunState = e.NewState;
            if (changedState)
            {
                foreach (IToolWindow w in m_toolWindows)
                {
                    IToolWindowInternal iwin = w as IToolWindowInternal;
                    iwin.OnStateChanged(editable);
                }
            }
        }

        #endregion
    }
}
