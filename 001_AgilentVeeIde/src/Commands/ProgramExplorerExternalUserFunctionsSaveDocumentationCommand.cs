using System;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Save Documentation command on External User Functions node.
	/// </summary>
	internal class ProgramExplorerExternalUserFunctionsSaveDocumentationCommand : ProgramExplorerCommandBase
	{
		public ProgramExplorerExternalUserFunctionsSaveDocumentationCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		protected override void ExecuteCore()
		{
			// The zero handle together with the all-external-libraries type documents every
			// external library rather than one.
			int peType = VeeConstants.PE_TYPE_EXTERNALLIBALL;
			VeerunNativeMethods.appDocumentFromPETYPEstartContext(peType, IntPtr.Zero);
		}
	}
}
