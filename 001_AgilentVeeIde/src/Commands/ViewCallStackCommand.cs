using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.ToolWindows;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Call Stack window command.
	/// </summary>
	internal class ViewCallStackCommand : CommandButtonBase
	{
		ObjectModel.IWindowManager m_windowManager;

		/// <summary>
		/// Constructor for the Call Stack command.
		/// </summary>
		internal ViewCallStackCommand(Agilent.Vee.ObjectModel.IWindowManager windowManager) : 
			base("View.CallStack")
		{
			m_windowManager = windowManager;
			m_enabled = true;
			m_image = AppController.GetBitmapResourceByName("bmpViewCallStack");
			m_toolTipText = Properties.Resources.CallStackWindowToolbarCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Executes this command in the application.
		/// </summary>
		protected override void ExecuteCore()
		{
			// The window is created on first use only; later calls reuse the existing window.
			if (!m_windowManager.ToolWindowExists(ToolWindowId.CallStackWindow))
			{
				CallStackWindowPresenter.CreateCallStackWindow(m_windowManager);
			}

			// The window must exist here, since it was created just above if it was missing.
			m_windowManager.GetToolWindow(ToolWindowId.CallStackWindow).Activate();
		}
	}
}
