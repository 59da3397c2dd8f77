using System;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// An entry of Window > Active Windows: shows the name of one open program window, numbered
	/// from 1, and brings that window forward.
	/// </summary>
	internal class ActiveWindowCommand : CommandButtonBase
	{
		private IntPtr m_veeWindow;

		internal ActiveWindowCommand(int index, IntPtr aVeeWindow)
			: base("Window.ActiveWindows.Windows.Window" + index)
		{
			m_veeWindow = aVeeWindow;
			string position = (index + 1).ToString();
			// The last digit of the number is the accelerator, as in the recent files.
			Caption = position.Insert(position.Length - 1, "&") + " " + VeerunNativeMethods.workspaceWindowName(aVeeWindow);
			m_enabled = true;
			m_toolTipText = Resources.Window_ActiveWindowCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		protected override void ExecuteCore()
		{
			VeerunNativeMethods.workspaceOpenWindow(m_veeWindow);
		}
	}

	/// <summary>
	/// The entry after the first windows: lets the engine list all open windows to choose from.
	/// </summary>
	internal class ActiveWindowsCommand : CommandButtonBase
	{
		internal ActiveWindowsCommand()
			: base("Window.ActiveWindows.Windows.MoreWindows")
		{
			Caption = Resources.Window_ActiveWindowsCmd_Caption;
			m_enabled = true;
			m_toolTipText = Resources.Window_ActiveWindowsCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		protected override void ExecuteCore()
		{
			VeerunNativeMethods.workspaceMoreWindows();
		}
	}
}
