using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.ToolWindows
{
	class WatchTerminalsPresenter : WatchWindowPresenter
	{
		public WatchTerminalsPresenter(WatchWindowInternal watchWindowService, IWatchWindowView watchWindowView)
			: base(watchWindowService, watchWindowView)
		{
		}

		#region Creation and Destruction


		/// <summary>
		/// Builds a new view and window on each call, but registers a presenter only when none of
		/// this type is found under this id. windowManager must implement IWindowManagerInternal or
		/// the lookup throws.
		/// </summary>
		public static IToolWindow CreateWindowAndPresenter(WatchWindowInternal service, IWindowManager windowManager)
		{
			// Create the control, which defines a Model.
			IWatchWindowView model = new WatchTerminalsWindow(service.CreateContextMenuForTerminal(), service.WatchWindowImageList);

			// Create the dockable window.
			IToolWindow window = windowManager.CreateToolWindow(ToolWindowId.TerminalWatchWindow, (WatchTerminalsWindow)model, Properties.Resources.WatchTerminals_Title, AppController.GetBitmapResourceByName("bmpTerminal"));

			// Find the presenter.
			WatchTerminalsPresenter presenter = (windowManager as IWindowManagerInternal).GetPresenter(ToolWindowId.TerminalWatchWindow) as WatchTerminalsPresenter;
			// An existing presenter keeps its first view, not this one.
			if (presenter == null)
			{
				// If it doesn't exist, create the presenter and add it to the window manager.
				presenter = new WatchTerminalsPresenter(service, model);
				(windowManager as IWindowManagerInternal).AddPresenter(ToolWindowId.TerminalWatchWindow, presenter);
			}

			return window;
		}

		#endregion
	}
}
