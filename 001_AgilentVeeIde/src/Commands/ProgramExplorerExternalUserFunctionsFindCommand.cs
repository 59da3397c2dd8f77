using System;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Find command on External User Functions node.
	/// </summary>
	internal class ProgramExplorerExternalUserFunctionsFindCommand : ProgramExplorerCommandBase
	{
		public ProgramExplorerExternalUserFunctionsFindCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		protected override void ExecuteCore()
		{
			// Searches across all external libraries; the zero context means the search is not
			// limited to one library.
			int peType = VeeConstants.PE_TYPE_EXTERNALLIBALL;
			IntPtr findDlg = VeerunNativeMethods.appGetFindDlg();
			VeerunNativeMethods.findDlgFindStartingInContextPeType(findDlg, IntPtr.Zero, peType);
		}
	}
}
