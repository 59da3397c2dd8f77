using System.Windows.Forms;
using Agilent.Vee.SharedTypesEng;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The Globals watch window: global and library variables. Its nodes are the
	/// engine's; the user cannot delete them.
	/// </summary>
	class WatchGlobalsWindow : VeeTreeGridView, IWatchWindowView
	{
		/// <summary>
		/// Creates the window with its context menu and the watch windows' images.
		/// </summary>
		public WatchGlobalsWindow(VeeContextMenu veeContextMenu, ImageList imageList)
			: base(veeContextMenu, (int)WatchWindowsEnum.Global, imageList)
		{
		}
	}

	/// <summary>
	/// The Locals watch window: the variables of the context that runs. Its nodes
	/// are the engine's; the user cannot delete them.
	/// </summary>
	class WatchLocalsWindow : VeeTreeGridView, IWatchWindowView
	{
		/// <summary>
		/// Creates the window with its context menu and the watch windows' images.
		/// </summary>
		public WatchLocalsWindow(VeeContextMenu veeContextMenu, ImageList imageList)
			: base(veeContextMenu, (int)WatchWindowsEnum.Local, imageList)
		{
		}
	}

	/// <summary>
	/// The Terminals watch window: the terminals the user chose to watch, which the
	/// user may delete.
	/// </summary>
	class WatchTerminalsWindow : VeeTreeGridView, IWatchWindowView
	{
		/// <summary>
		/// Creates the window with its context menu and the watch windows' images.
		/// </summary>
		public WatchTerminalsWindow(VeeContextMenu veeContextMenu, ImageList imageList)
			: base(veeContextMenu, (int)WatchWindowsEnum.Terminal, imageList)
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
	/// The Variables watch window: the variables the user watches by name. A blank
	/// first row takes a new name; the user may delete the rows.
	/// </summary>
	class WatchVariablesWindow : VeeTreeGridView, IWatchWindowView
	{
		/// <summary>
		/// Creates the window with its context menu and the watch windows' images, and its blank
		/// row for a new name.
		/// </summary>
		public WatchVariablesWindow(VeeContextMenu veeContextMenu, ImageList imageList)
			: base(veeContextMenu, (int)WatchWindowsEnum.Variable, imageList)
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
