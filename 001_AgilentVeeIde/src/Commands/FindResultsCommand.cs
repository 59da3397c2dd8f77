/*
 * Keeps the window manager it is given and, when run, fetches the Find Results tool window from it
 * and activates it; the command starts enabled, with an image and tool tip.
 */
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Edit.FindResults: brings the Find Results tool window forward.
	/// </summary>
	internal class FindResultsCommand : CommandButtonBase
	{
		private IWindowManager m_windowManager;

		internal FindResultsCommand(IWindowManager windowManager) : base("Edit.FindResults")
		{
			m_windowManager = windowManager;
			// The constructor sets fields directly rather than properties, so no PropertyChanged
			// is raised before the command is wrapped.
			m_enabled = true;
			m_image = Resources.bmpEditFindResults;
			m_toolTipText = Resources.FindResultsWindowToolbarCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		protected override void ExecuteCore()
		{
			m_windowManager.GetToolWindow(ToolWindowId.FindResultsWindow).Activate();
		}
	}
}
