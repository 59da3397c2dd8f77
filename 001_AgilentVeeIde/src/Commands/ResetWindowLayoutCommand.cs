namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Reset Window Layout command.
	/// </summary>
	internal class ResetWindowLayoutCommand : CommandButtonBase
	{
		/// <summary>
		/// Always enabled; the work is done entirely by the application controller.
		/// </summary>
		internal ResetWindowLayoutCommand() : base("Window.ResetWindowLayout")
		{
			m_enabled = true;
			m_toolTipText = Properties.Resources.ResetLayoutCmd_TooltipText;
			m_toolTipEnabled = true;

		}

		/// <summary>
		/// Execute the action
		/// </summary>
		protected override void ExecuteCore()
		{
			AppController.Controller.ResetWindowLayout();
		}
	}
}
