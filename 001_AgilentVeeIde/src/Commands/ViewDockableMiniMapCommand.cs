/*
 * Opens the dockable minimap tool window and keeps the command enabled only while the program is
 * stopped and in detail view. Execute creates the window on first use, activates it, closes it
 * again if the minimap control has set its exception flag, and then asks the presenter to refresh
 * the minimap.
 */
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.Ide.Services;
using VeeRunInterop = Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Dockable MiniMap command.
	/// </summary>
	internal class ViewDockableMiniMapCommand : CommandButtonBase
	{
		private IWindowManager m_windowManager;

		/// <summary>
		/// Constructor for the Dockable MiniMap command.
		/// </summary>
		internal ViewDockableMiniMapCommand(IWindowManager windowManager) : 
			base("View.DockableMiniMap")
		{
			m_windowManager = windowManager;
			m_enabled = true;
			m_image = AppController.GetBitmapResourceByName("bmpViewMiniMap");
			m_toolTipText = Properties.Resources.MiniMapCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Executes this command in the application.
		/// </summary>
		protected override void ExecuteCore()
		{
			// The window is created only when absent; later runs reuse the existing one.
			if (!m_windowManager.ToolWindowExists(ToolWindowId.DockableMiniMapWindow))
			{
				DockableMiniMapPresenter.CreateDockableMinimapWindow( m_windowManager );
			}

			m_windowManager.GetToolWindow(ToolWindowId.DockableMiniMapWindow).Activate();

            // s_isMinimapException is a static flag on the control; when set, the window is closed
            // right after being activated.
            if (DockableMiniMapControl.s_isMinimapException)
            {
                m_windowManager.GetToolWindow(ToolWindowId.DockableMiniMapWindow).Close();
            }
            // The presenter is fetched through the internal window-manager interface and refreshed
            // even when the window was just closed.
            DockableMiniMapPresenter dmp = ((IWindowManagerInternal)m_windowManager).
                    GetPresenter(ToolWindowId.DockableMiniMapWindow) 
                    as DockableMiniMapPresenter;

            dmp.UpdateMinimap(); 
		}

		/// <summary>
		/// Updated the state of the command in the application.
		/// </summary>
		protected override void UpdateStateCore()
		{
			base.UpdateStateCore ();

			// All three conditions must hold, so while the exception flag stays set the command
			// stays disabled.
			if (VeeRunInterop.VeerunNativeMethods.dbgGetRunStateIsStopped() && VeeRunInterop.VeerunNativeMethods.isDetailView() && !DockableMiniMapControl.s_isMinimapException)
			{
				Enabled = true;
			}
			else
			{
				Enabled = false;
			}
		}
	}
}
