/*
 * Connects the profiler tool window's view to the profiler service in both directions. View
 * clicks, double-clicks, column clicks and option changes become service calls, while service
 * events add, delete or highlight rows and refresh the view. CreateProfilerWindow finds or
 * registers the shared service, builds the view and presenter, registers the presenter with the
 * window manager, and then creates the tool window. Window-manager events for the profiler window
 * run the native initialization on first activation and resync service state after a close.
 */
using System;
using Agilent.Vee.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.ToolWindows
{
    internal class ProfilerWindowPresenter
    {
        /// <summary>
        /// Starts true and changes only when the service raises EnableProfiler; nothing in this
        /// class reads it.
        /// </summary>
        public bool ProfilerIsEnable
        {
            get { return m_profilerIsEnable; }
        }

        private ProfilerInternal m_profilerWindowService;
        private IProfilerWindowView m_profilerWindowView;

        /// <summary>
        /// Set when the service reports the window closed, and cleared on the next activation once
        /// the service state has been resynced.
        /// </summary>
        private bool m_profilerIsClosed;
        private bool m_profilerIsEnable = true;

        /// <summary>
        /// CreateProfilerWindow sets this to true and the first profiler-window activation clears
        /// it, so profilerInitialize runs once per created window rather than on every activation.
        /// </summary>
        static internal bool s_profilerIsFirstInitialize;

        /// <summary>
        /// Service events are wired first, then view events. If the window-manager lookup returns
        /// null, activation and close are never handled, so native initialization and resync never
        /// happen.
        /// </summary>
        public ProfilerWindowPresenter(ProfilerInternal profilerWindowService, IProfilerWindowView profilerWindowView)                                
        {                                                                      
            m_profilerWindowService = profilerWindowService;                   
            m_profilerWindowService.SetProfilerResults += new EventHandler<ProfilerEventArgs>(m_profilerWindowService_SetProfilerResults);
            m_profilerWindowService.RemoveProfilerItem += new EventHandler<ProfilerIntEventArgs>(m_profilerWindowService_RemoveProfilerItem);
            m_profilerWindowService.UpdateProfilerRunningState += new EventHandler(m_profilerWindowService_UpdateProfilerRunningState);
            m_profilerWindowService.UpdateProfilerClosedState += new EventHandler(m_profilerWindowService_UpdateProfilerClosedState);
            m_profilerWindowService.EnableProfiler += new EventHandler<ProfilerBoolEventArgs>(m_profilerWindowService_EnableProfiler);
            m_profilerWindowService.HighlightProfilerLastItem += new EventHandler(m_profilerWindowService_HighlightProfilerLastItem);
            m_profilerWindowView = profilerWindowView;                         
            m_profilerWindowView.StartButtonClicked += new EventHandler(m_profilerWindowView_StartButtonClicked);
            m_profilerWindowView.StopButtonClicked += new EventHandler(m_profilerWindowView_StopButtonClicked);
            m_profilerWindowView.ClearButtonClicked += new EventHandler(m_profilerWindowView_ClearButtonClicked);
            m_profilerWindowView.RefreshButtonClicked += new EventHandler(m_profilerWindowView_RefreshButtonClicked);
            m_profilerWindowView.SaveButtonClicked += new EventHandler<ProfilerStringEventArgs>(m_profilerWindowView_SaveButtonClicked);
            m_profilerWindowView.HelpButtonClicked += new EventHandler(m_profilerWindowView_HelpButtonClicked);
            m_profilerWindowView.ItemDoubleClicked += new EventHandler<ProfilerIntEventArgs>(m_profilerWindowView_ItemDoubleClicked);
            m_profilerWindowView.ColumnClicked += new EventHandler<ProfilerIntEventArgs>(m_profilerWindowView_ColumnClicked);
            m_profilerWindowView.OptionsChanged += new EventHandler<ProfilerOptionsChangedEventArgs>(m_profilerWindowView_OptionsChanged);
            // The as cast yields null when the service is missing or does not implement
            // IWindowManager.
            IWindowManager windowManager = Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManager;  
            if (windowManager != null)                                         
            {                                                                  
                windowManager.ToolWindowActivated += new EventHandler<ToolWindowEventArgs>(windowManager_ToolWindowActivated);
                windowManager.ToolWindowClosed += new EventHandler<ToolWindowEventArgs>(windowManager_ToolWindowClosed);
            }                                                                  
        }                                                                      

        private void m_profilerWindowService_EnableProfiler(object sender, ProfilerBoolEventArgs e)
        {
            // Stores the flag as given; enabling or disabling is left to whoever reads
            // ProfilerIsEnable.
            m_profilerIsEnable = e.IsTrue;
        }

        private void m_profilerWindowService_UpdateProfilerClosedState(object sender, EventArgs e)
        {
            m_profilerIsClosed = true;
        }
 
        private void m_profilerWindowService_HighlightProfilerLastItem(object sender, EventArgs e)
        {
            // The service decides when to highlight; the view decides which item counts as
            // selected.
            m_profilerWindowView.HighlightSelectedItem();
        }

        // Activate profiler tool window
        private void windowManager_ToolWindowActivated(object sender, ToolWindowEventArgs e)
        {
            // The window manager raises this for every tool window, so only the profiler window's
            // id is acted on.
            if (e.ToolWindowId == ToolWindowId.ProfilerWindow)
            {
                // Clearing the static flag right after the call keeps later activations of the
                // same window from initializing the native side again.
                if (s_profilerIsFirstInitialize)  // initialize Profiler instrumental code, should be done once only
                {
                    VeerunNativeMethods.profilerInitialize();
                    s_profilerIsFirstInitialize = false;
                }

                // Runs on every activation, after any native initialization has been done.
                m_profilerWindowService.ActiveProfilerWindow();

                // Resyncs only the first time the window is activated after the service reported
                // it closed; clearing the flag keeps later activations from repeating it.
                if (m_profilerIsClosed) // after close, sync profiler state
                {
                    m_profilerWindowService.UpdateProfilerState();
                    m_profilerIsClosed = false;
                }
            }
        }

        private void windowManager_ToolWindowClosed(object sender, ToolWindowEventArgs e)
        {
            if (e.ToolWindowId == ToolWindowId.ProfilerWindow)
            {
                // The service is told about the close. Any closed-state event it raises back sets
                // m_profilerIsClosed for the next activation.
                m_profilerWindowService.CloseProfilerWindow();
            }
        }

        #region Profiler Service Method

        /// <summary>
        /// Service-to-view forwarders: data, row, column, image and tag pass through unchanged, so
        /// row and column meaning is whatever the service uses.
        /// </summary>
        private void m_profilerWindowService_SetProfilerResults(object sender, ProfilerEventArgs e)
        {
            m_profilerWindowView.AddProfilerItem(e.Data, e.Row, e.Column, e.Image, e.TagUF);
        }

        private void m_profilerWindowService_RemoveProfilerItem(object sender, ProfilerIntEventArgs e)
        {
            // The index comes straight from the service and is not range-checked here.
            m_profilerWindowView.DeleteProfilerItem(e.IntNumber);
        }

        // end of profiling, update profiling panel state
        private void m_profilerWindowService_UpdateProfilerRunningState(object sender, EventArgs e)
        {
            m_profilerWindowView.UpdateProfiler();
        }

		#endregion

		#region Profiler Event Handlers

        /// <summary>
        /// View-to-service forwarders: each button maps to exactly one service call with no state
        /// kept in the presenter.
        /// </summary>
        private void m_profilerWindowView_StartButtonClicked(object sender, EventArgs e)
        {
            m_profilerWindowService.StartProfiling();
        }

        private void m_profilerWindowView_StopButtonClicked(object sender, EventArgs e)
        {
            m_profilerWindowService.StopProfiling();
        }

        private void m_profilerWindowView_ClearButtonClicked(object sender, EventArgs e)
        {
            m_profilerWindowService.ClearProfilerResults();
        }

        private void m_profilerWindowView_RefreshButtonClicked(object sender, EventArgs e)
        {
            m_profilerWindowService.RefreshProfiler();
        }
        
        private void m_profilerWindowView_SaveButtonClicked(object sender, ProfilerStringEventArgs e)
        {
             // The file name chosen in the view is passed on without any check here.
             m_profilerWindowService.SaveProfilerResults(e.ProfileFileName);
        }

        private void m_profilerWindowView_HelpButtonClicked(object sender, EventArgs e)
        {
            m_profilerWindowService.HelpProfiler();
        }

        private void m_profilerWindowView_ItemDoubleClicked(object sender, ProfilerIntEventArgs e)
        {
            // The item index from the view goes to the service unchanged; the service resolves
            // what it points to.
            m_profilerWindowService.DoubleClickProfilerItem(e.IntNumber);
        }

        private void m_profilerWindowView_ColumnClicked(object sender, ProfilerIntEventArgs e)
        {
            // The clicked column index is passed through, so sorting is done by the service and
            // results come back through the add and remove events.
            m_profilerWindowService.ProfilerColumnSort(e.IntNumber);
        }

        private void m_profilerWindowView_OptionsChanged(object sender, ProfilerOptionsChangedEventArgs e)
        {
            // All five option values are forwarded together on any change, not just the one that
            // changed.
            m_profilerWindowService.ProfilerOptionsChanged(e.DigitsPerTime, e.DigitsTime, e.ShowZeroExecution, e.OverwriteData, e.CommaDelimited);
        }

        #endregion

        // create, populate & dock profiler tool-window
        internal static void CreateProfilerWindow(IWindowManager windowManager)
        {
            // Reuses an already registered service so other windows share one instance; a new one
            // is created and registered only if none exists.
            ProfilerInternal profilerWindowService = ServiceManager.Instance.GetService(typeof(SProfilerInternal)) as ProfilerInternal;
            if (profilerWindowService == null)
            {
                profilerWindowService = new ProfilerInternal();
                ServiceManager.Instance.AddService(typeof(SProfilerInternal), profilerWindowService);   // for help window to enable/disable profiler depending on VEE state
            }

            ProfilerWindowControl profilerWindowView = new ProfilerWindowControl();

            // Reset for each new window so its first activation runs native initialization even if
            // an earlier window already did.
            s_profilerIsFirstInitialize = true;

            // The presenter is built before CreateToolWindow runs, so its activation and close
            // handlers are already subscribed when the window appears.
            ProfilerWindowPresenter profilerWindowPresenter = new ProfilerWindowPresenter(profilerWindowService, profilerWindowView);
            ((IWindowManagerInternal)windowManager).AddPresenter(ToolWindowId.ProfilerWindow, profilerWindowPresenter);

            // The icon is looked up by resource name and passed with the localized title when the
            // window is created.
            System.Drawing.Image bmpClass = AppController.GetBitmapResourceByName("bmpViewProfiler");

            windowManager.CreateToolWindow(ToolWindowId.ProfilerWindow, profilerWindowView,      // adds control to UI
                                           Agilent.Vee.Ide.Properties.Resources.ProfilerWindow_ToolWindowTitle, bmpClass);  
        }
    }
}
