using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Status Bar command.
	/// </summary>
	internal class ViewStatusBarCommand : CommandButtonBase
	{
		private IStatusBar m_statusBar;

		internal ViewStatusBarCommand(IStatusBar statusBar) :
			base("View.StatusBar")
		{
			m_statusBar = statusBar;
			m_enabled = true;
			m_checkable = true;

			m_toolTipText = Properties.Resources.StatusBarCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Update the state of the command.
		/// </summary>
		protected override void UpdateStateCore()
		{
			// The check mark is read back from the status bar so it also tracks changes made
			// outside this command.
			Checked = m_statusBar.Visible;
		}

		/// <summary>
		/// Execute the action.
		/// </summary>
		protected override void ExecuteCore()
		{
			m_statusBar.Visible = !m_statusBar.Visible;
			// The visibility is read back after setting it, so the check mark shows the state the
			// status bar actually took.
			Checked = m_statusBar.Visible;
		}
	}
}
