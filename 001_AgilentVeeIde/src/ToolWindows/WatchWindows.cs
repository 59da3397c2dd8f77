using System.Windows.Forms;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The Globals watch window: global and library variables (window tab 0). Its nodes are the
	/// engine's; the user cannot delete them.
	/// </summary>
	class WatchGlobalsWindow : VeeTreeGridView, IWatchWindowView
	{
		/// <summary>
		/// Creates the window with its context menu and the watch windows' images.
		/// </summary>
		public WatchGlobalsWindow(VeeContextMenu veeContextMenu, ImageList imageList)
			: base(veeContextMenu, 0, imageList)
		{
		}
	}

	/// <summary>
	/// The Locals watch window: the variables of the context that runs (window tab 1). Its nodes
	/// are the engine's; the user cannot delete them.
	/// </summary>
	class WatchLocalsWindow : VeeTreeGridView, IWatchWindowView
	{
		/// <summary>
		/// Creates the window with its context menu and the watch windows' images.
		/// </summary>
		public WatchLocalsWindow(VeeContextMenu veeContextMenu, ImageList imageList)
			: base(veeContextMenu, 1, imageList)
		{
		}
	}

	/// <summary>
	/// The Terminals watch window: the terminals the user chose to watch (window tab 2), which the
	/// user may delete.
	/// </summary>
	class WatchTerminalsWindow : VeeTreeGridView, IWatchWindowView
	{
		/// <summary>
		/// Creates the window with its context menu and the watch windows' images.
		/// </summary>
		public WatchTerminalsWindow(VeeContextMenu veeContextMenu, ImageList imageList)
			: base(veeContextMenu, 2, imageList)
		{
		}

		/// <summary>
		/// The user may delete watched terminals.
		/// </summary>
		public override bool AllowNodesDeletedByUser()
		{
			return true;
		}
	}

	/// <summary>
	/// The Variables watch window: the variables the user watches by name (window tab 3). A blank
	/// first row takes a new name; the user may delete the rows.
	/// </summary>
	class WatchVariablesWindow : VeeTreeGridView, IWatchWindowView
	{
		/// <summary>
		/// Creates the window with its context menu and the watch windows' images, and its blank
		/// row for a new name.
		/// </summary>
		public WatchVariablesWindow(VeeContextMenu veeContextMenu, ImageList imageList)
			: base(veeContextMenu, 3, imageList)
		{
			VeeTreeView.EnableTypeinName();
		}

		/// <summary>
		/// The user may delete watched variables.
		/// </summary>
		public override bool AllowNodesDeletedByUser()
		{
			return true;
		}
	}
}
