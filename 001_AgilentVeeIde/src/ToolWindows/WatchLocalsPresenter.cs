using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.ToolWindows
{
	class WatchLocalsPresenter : WatchWindowPresenter
	{
		public WatchLocalsPresenter(WatchWindowInternal watchWindowService, IWatchWindowView watchWindowView)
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
			IWatchWindowView model = new WatchLocalsWindow(service.CreateContextMenuForGloalAndLocal(), service.WatchWindowImageList);

			// Create the dockable window.
			IToolWindow window = windowManager.CreateToolWindow(ToolWindowId.LocalWatchWindow, (WatchLocalsWindow)model, Properties.Resources.WatchLocals_Title, AppController.GetBitmapResourceByName("bmpLocal"));

			// Find the presenter.
			WatchLocalsPresenter presenter = (windowManager as IWindowManagerInternal).GetPresenter(ToolWindowId.LocalWatchWindow) as WatchLocalsPresenter;
			// An existing presenter keeps its earlier view instead.
			if (presenter == null)
			{
				// If it doesn't exist, create the presenter and add it to the window manager.
				presenter = new WatchLocalsPresenter(service, model);
				(windowManager as IWindowManagerInternal).AddPresenter(ToolWindowId.LocalWatchWindow, presenter);
			}

			return window;
		}

		#endregion
	}
}
