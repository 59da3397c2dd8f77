using System;
using System.Drawing;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The MiniMap as DockableMiniMapPresenter sees it.
	/// </summary>
	internal interface IDockableMiniMapView
	{
		/// <summary>
		/// Raised with the offset by which the workspace is to scroll.
		/// </summary>
		event EventHandler<ScrollWorkspaceEventArgs> ScrollWorkspace;

		/// <summary>
		/// Fetches the workspace thumbnail again and redraws it.
		/// </summary>
		void UpdateMiniMap();

		/// <summary>
		/// Raises the view's ScrollWorkspace event with the given offset.
		/// </summary>
		void RaiseScrollWorkspaceEvent(Point offset);

		/// <summary>
		/// Scrolls the detail view by an offset in MiniMap pixels.
		/// </summary>
		void ScrollDetailView(int aiOffx, int aiOffy);
	}
}
