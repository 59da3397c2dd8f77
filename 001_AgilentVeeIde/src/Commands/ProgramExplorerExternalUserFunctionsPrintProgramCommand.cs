using System;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Print Program command on External User Functions node.
	/// </summary>
	internal class ProgramExplorerExternalUserFunctionsPrintProgramCommand : ProgramExplorerCommandBase
	{
		public ProgramExplorerExternalUserFunctionsPrintProgramCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		protected override void ExecuteCore()
		{
			// The zero handle together with the all-external-libraries type prints every external
			// library rather than one.
			int peType = VeeConstants.PE_TYPE_EXTERNALLIBALL;
			VeerunNativeMethods.appPrintFromPETYPEstartContext(peType, IntPtr.Zero);
		}
	}
}
