namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Toolbars Align command.
	/// </summary>
	internal class ViewToolbarsAlignCommand : CommandButtonBase
	{
		private ObjectModel.ICommandBarToolBar m_toolbar;

		internal ViewToolbarsAlignCommand(ObjectModel.ICommandBarToolBar toolbar) :
			base("View.Toolbars.Align")
		{
			m_toolbar = toolbar;
			m_enabled = true;
			m_checkable = true;

			m_toolTipText = Properties.Resources.AlignToolbarCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Update the state of the command.
		/// </summary>
		protected override void UpdateStateCore()
		{
			// The check mark is read back from the toolbar so it also tracks changes made outside
			// this command.
			Checked = m_toolbar.Visible;
		}

		/// <summary>
		/// Execute the action
		/// </summary>
		protected override void ExecuteCore()
		{
			m_toolbar.Visible = !m_toolbar.Visible;
			// The visibility is read back after setting it, so the check mark shows the state the
			// toolbar actually took.
			Checked = m_toolbar.Visible;
		}
	}
}
