using System;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// Passes the engine's MiniMap calls (through the DockableMiniMapInternal service) on to the
	/// MiniMap tool window, and the window's scroll requests back to the detail view.
	/// </summary>
	internal class DockableMiniMapPresenter
	{
		private IDockableMiniMapInternal m_miniMapService;
		private IDockableMiniMapView m_miniMapView;
		private IWindowManager m_windowManager;

		/// <summary>
		/// Subscribes to the service and the view for the life of the presenter.
		/// </summary>
		public DockableMiniMapPresenter(IDockableMiniMapInternal miniMapService, IDockableMiniMapView miniMapView, IWindowManager windowManager)
		{
			m_miniMapService = miniMapService;
			m_miniMapView = miniMapView;
			m_windowManager = windowManager;

			m_miniMapService.UpdateMiniMap += new EventHandler(HandleUpdateMiniMap);
			m_miniMapService.ResetMiniMap += new EventHandler<ToolWindowLastStateEventArgs>(HandleResetMiniMap);
			m_miniMapService.ShowMiniMap += new EventHandler<ToolWindowLastStateEventArgs>(HandleShowMiniMap);
			m_miniMapService.CreateMiniMap += new EventHandler(HandleCreateMiniMap);
			m_miniMapService.DestoryMiniMap += new EventHandler(HandleDestroyMiniMap);
			m_miniMapService.WindowManagerCreateMiniMap += new EventHandler<ToolWindowEventArgs>(HandleCreateMiniMap);
			m_miniMapService.WindowManagerDestoryMiniMap += new EventHandler<ToolWindowEventArgs>(HandleDestroyMiniMap);

			m_miniMapView.ScrollWorkspace += new EventHandler<ScrollWorkspaceEventArgs>(HandleScrollWorkspace);
		}

		/// <summary>
		/// Fetches the workspace thumbnail again and redraws it.
		/// </summary>
		public void UpdateMinimap()
		{
			m_miniMapView.UpdateMiniMap();
		}

		private void HandleUpdateMiniMap(object sender, EventArgs e)
		{
			UpdateMinimap();
		}

		// The workspace went back to its origin (for example on Home), so the frame moves.
		private void HandleResetMiniMap(object sender, ToolWindowLastStateEventArgs e)
		{
			UpdateMinimap();
		}

		// LastState tells whether the MiniMap is wanted: it is shown and drawn, or closed.
		private void HandleShowMiniMap(object sender, ToolWindowLastStateEventArgs e)
		{
			if (e.LastState)
			{
				HandleCreateMiniMap(sender, e);
			}
			else
			{
				HandleDestroyMiniMap(sender, e);
			}
		}

		private void HandleCreateMiniMap(object sender, EventArgs e)
		{
			m_windowManager.GetToolWindow(ToolWindowId.DockableMiniMapWindow).Activate(false);
			UpdateMinimap();
		}

		private void HandleDestroyMiniMap(object sender, EventArgs e)
		{
			m_windowManager.GetToolWindow(ToolWindowId.DockableMiniMapWindow).Close();
		}

		private void HandleScrollWorkspace(object sender, ScrollWorkspaceEventArgs e)
		{
			m_miniMapView.ScrollDetailView(e.Offset.X, e.Offset.Y);
		}

		/// <summary>
		/// Creates the MiniMap window and its presenter, and the MiniMap service if none is
		/// registered yet. The window hides while a program runs and in panel view, where there is
		/// no detail view to show.
		/// </summary>
		internal static void CreateDockableMinimapWindow(IWindowManager windowManager)
		{
			IDockableMiniMapInternal miniMapService = ServiceManager.Instance.GetService(typeof(SDockableMiniMapInternal)) as IDockableMiniMapInternal;
			if (miniMapService == null)
			{
				miniMapService = new DockableMiniMapInternal();
				ServiceManager.Instance.AddService(typeof(SDockableMiniMapInternal), miniMapService);
			}

			DockableMiniMapControl miniMapView = new DockableMiniMapControl();
			DockableMiniMapPresenter presenter = new DockableMiniMapPresenter(miniMapService, miniMapView, windowManager);
			((IWindowManagerInternal)windowManager).AddPresenter(ToolWindowId.DockableMiniMapWindow, presenter);

			IToolWindow toolWindow = windowManager.CreateToolWindow(ToolWindowId.DockableMiniMapWindow, miniMapView,
				Resources.MiniMap_ToolWindowTitle, AppController.GetBitmapResourceByName("bmpViewMiniMap"));
			((IToolWindowInternal)toolWindow).IsHiddenWhenRunning = true;
			((IToolWindowInternal)toolWindow).IsHiddenWhenPanelView = true;
		}
	}
}
