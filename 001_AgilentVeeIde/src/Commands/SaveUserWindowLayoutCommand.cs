namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Save User Window Layout command.
	/// </summary>
	internal class SaveUserWindowLayoutCommand : CommandButtonBase
	{
		/// <summary>
		/// Always enabled; the work is done entirely by the application controller.
		/// </summary>
		internal SaveUserWindowLayoutCommand() : base("Window.SaveUserWindowLayout")
		{
			m_enabled = true;
			m_toolTipText = Properties.Resources.SaveUserLayoutCmd_TooltipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Execute the action
		/// </summary>
		protected override void ExecuteCore()
		{
			AppController.Controller.SaveUserWindowLayout();
		}
	}
}
