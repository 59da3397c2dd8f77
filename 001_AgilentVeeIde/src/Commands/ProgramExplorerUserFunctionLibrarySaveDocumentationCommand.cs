/*
 * Saves documentation for the selected user function library. It picks a program-element type from
 * whether the library is imported, then hands that type and the library's native handle to the
 * native documentation routine.
 */
using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Save Documentation command on User Function Library node.
	/// </summary>
	internal class ProgramExplorerUserFunctionLibrarySaveDocumentationCommand : ProgramExplorerUserFunctionLibraryCommandBase
	{
		public ProgramExplorerUserFunctionLibrarySaveDocumentationCommand(string category, string name, string caption) : 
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
			// Imported libraries are documented as external libraries, all others as local ones.
			if (userFunctionLibrary.IsImported)
			{
				peType = VeeConstants.PE_TYPE_EXTERNALLIB;
			}
			else
			{
				peType = VeeConstants.PE_TYPE_LOCALLIB;
			}

			ILibraryInternal libraryInternal = userFunctionLibrary as ILibraryInternal;
			// Without ILibraryInternal there is no native handle to pass, so the command does
			// nothing.
			if (libraryInternal != null)
			{
				IntPtr ufl = libraryInternal.Target;
				VeerunNativeMethods.appDocumentFromPETYPEstartContext(peType, ufl);
			}
		}
	}
}
