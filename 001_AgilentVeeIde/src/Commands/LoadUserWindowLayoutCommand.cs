namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Load User Window Layout command.
	/// </summary>
	internal class LoadUserWindowLayoutCommand : CommandButtonBase
	{
		/// <summary>
		/// Always enabled; the work is done entirely by the application controller.
		/// </summary>
		internal LoadUserWindowLayoutCommand() : base("Window.LoadUserWindowLayout")
		{
			m_enabled = true;
			m_toolTipText = Properties.Resources.LoadUserLayoutCmd_TooltipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Execute the action
		/// </summary>
		protected override void ExecuteCore()
		{
			AppController.Controller.LoadUserWindowLayout();
		}
	}
}
