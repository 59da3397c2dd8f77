namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Toolbars WatchWindow command.
	/// </summary>
	internal class ViewToolbarsWatchWindowCommand : CommandButtonBase
	{
		private ObjectModel.ICommandBarToolBar m_toolbar;

		internal ViewToolbarsWatchWindowCommand(ObjectModel.ICommandBarToolBar toolbar) :
			base("View.Toolbars.WatchWindow")
		{
			m_toolbar = toolbar;
			m_enabled = true;
			m_checkable = true;
            m_image = AppController.GetBitmapResourceByName("bmpViewWatchWindow");
			m_toolTipText = Properties.Resources.WatchWindowToolbarCmd_ToolTipText;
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
