using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.ToolWindows
{
	class WatchGlobalsPresenter : WatchWindowPresenter
	{
		public WatchGlobalsPresenter(WatchWindowInternal watchWindowService, IWatchWindowView watchWindowView)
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
			IWatchWindowView model = new WatchGlobalsWindow(service.CreateContextMenuForGloalAndLocal(), service.WatchWindowImageList);

			// Create the dockable window.
			IToolWindow window = windowManager.CreateToolWindow(ToolWindowId.GlobalWatchWindow, (WatchGlobalsWindow)model, Properties.Resources.WatchGlobals_Title, AppController.GetBitmapResourceByName("bmpGlobal"));

			// Find the presenter.
			WatchGlobalsPresenter presenter = (windowManager as IWindowManagerInternal).GetPresenter(ToolWindowId.GlobalWatchWindow) as WatchGlobalsPresenter;
			// An existing presenter keeps its first view, not this one.
			if (presenter == null)
			{
				// If it doesn't exist, create the presenter and add it to the window manager.
				presenter = new WatchGlobalsPresenter(service, model);
				(windowManager as IWindowManagerInternal).AddPresenter(ToolWindowId.GlobalWatchWindow, presenter);
			}

			return window;
		}

		#endregion
	}
}
