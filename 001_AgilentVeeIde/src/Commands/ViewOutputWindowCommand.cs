using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.ToolWindows;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Output window command.
	/// </summary>
	internal class ViewOutputWindowCommand : CommandButtonBase
	{
		private IWindowManager m_windowManager;

		/// <summary>
		/// Constructor
		/// </summary>
		internal ViewOutputWindowCommand(IWindowManager windowManager) : 
			base("View.OutputWindow")
		{
			m_windowManager = windowManager;
			m_enabled = true;
			m_image = AppController.GetBitmapResourceByName("bmpViewOutput");
			m_toolTipText = Properties.Resources.OutputWindowCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Executes this command in the system. 
		/// </summary>
		protected override void ExecuteCore()
		{        
			// Unlike the call stack window, no create step is made here: the Output window is
			// assumed to already exist.
			m_windowManager.GetToolWindow(ToolWindowId.OutputWindow).Activate();
		}
	}
}
