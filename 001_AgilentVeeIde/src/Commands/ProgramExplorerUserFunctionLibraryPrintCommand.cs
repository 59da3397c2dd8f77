/*
 * Prints the user function library selected in the Program Explorer by choosing a program-element
 * type from whether the library is imported, then passing that type and the library's native
 * handle to the native print routine.
 */
using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Print command on User Function Library node.
	/// </summary>
	internal class ProgramExplorerUserFunctionLibraryPrintCommand : ProgramExplorerUserFunctionLibraryCommandBase
	{
		public ProgramExplorerUserFunctionLibraryPrintCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		protected override void ExecuteCore()
		{
			IUserFunctionLibrary userFunctionLibrary = UserFunctionLibrary;
			if (userFunctionLibrary == null)
			{
				return; // Safety.
			}

			int peType;
			// An imported library prints as an external library, any other as a local one.
			if (userFunctionLibrary.IsImported)
			{
				peType = VeeConstants.PE_TYPE_EXTERNALLIB;
			}
			else
			{
				peType = VeeConstants.PE_TYPE_LOCALLIB;
			}

			ILibraryInternal libraryInternal = userFunctionLibrary as ILibraryInternal;
			// Only a library exposing ILibraryInternal has a native handle; otherwise nothing is
			// printed.
			if (libraryInternal != null)
			{
				IntPtr ufl = libraryInternal.Target;
				VeerunNativeMethods.appPrintFromPETYPEstartContext(peType, ufl);
			}
		}
	}
}
