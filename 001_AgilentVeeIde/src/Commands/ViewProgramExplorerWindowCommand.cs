using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Program Explorer window command.
	/// </summary>
	internal class ViewProgramExplorerWindowCommand : CommandButtonBase
	{
		private IWindowManager m_windowManager;

		/// <summary>
		/// Constructor for the Program Explorer command.
		/// </summary>
		internal ViewProgramExplorerWindowCommand(IWindowManager windowManager) : 
			base("View.ProgramExplorerWindow")
		{
			m_windowManager = windowManager;
			m_enabled = true;
			m_image = AppController.GetBitmapResourceByName("bmpViewProgramExplorer");
			// Unlike the other commands, this tooltip is a literal string rather than a resource.
			m_toolTipText = "Program Explorer Window";
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Executes this command in the application.
		/// </summary>
		protected override void ExecuteCore()
		{
			// No create step is made here: the Program Explorer window is assumed to already
			// exist.
			m_windowManager.GetToolWindow(ToolWindowId.ProgramExplorerWindow).Activate();
		}
	}
}
