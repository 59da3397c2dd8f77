/*
 * Serves as the base for watch-window presenters, joining the watch-window service to the IDE's
 * window manager. The constructor finds the window manager through the ServiceManager singleton.
 * It forwards tool-window activation and close events, by window id, to the service.
 */
using System;
using Agilent.Vee.ObjectModel;

using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
    internal abstract class WatchWindowPresenter
    {

        public WatchWindowPresenter(WatchWindowInternal watchWindowService, IWatchWindowView watchWindowView)
        {
            m_watchWindowService = watchWindowService;
            m_watchWindowView = watchWindowView;
            IWindowManager windowManager =
                Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManager;
            // If no window manager is registered, nothing is subscribed, and the service then gets
            // no activate or hide calls from this presenter.
            if (windowManager != null)
            {
                windowManager.ToolWindowActivated +=
                    new EventHandler<ToolWindowEventArgs>(windowManager_ToolWindowActivated);
                windowManager.ToolWindowClosed +=
                    new EventHandler<ToolWindowEventArgs>(windowManager_ToolWindowClosed);
            }

        }

        private void windowManager_ToolWindowClosed(object sender, ToolWindowEventArgs e)
        {
            // This fires for any tool window. The id goes to HideWatchWindow unfiltered, so the
            // service has to tell which ids are its own.
            m_watchWindowService.HideWatchWindow(e.ToolWindowId);
        }

        private void windowManager_ToolWindowActivated(object sender, ToolWindowEventArgs e)
        {
            m_watchWindowService.ActivateWatchWindow(e.ToolWindowId);
        }

        public VeeTreeGridView TreeGridView
        {
            // Gives null when the view is not a VeeTreeGridView.
            get { return m_watchWindowView as VeeTreeGridView; }
        }

        WatchWindowInternal m_watchWindowService;
        IWatchWindowView m_watchWindowView;
    }


}
