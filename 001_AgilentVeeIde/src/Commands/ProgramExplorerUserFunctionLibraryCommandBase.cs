/*
 * Commands on a user function library's node in the Program Explorer; Find opens the engine's find
 * dialog, searching from that library. UserFunctionLibrary yields null unless the selected node is
 * a library node holding a user function library, and Find then does nothing.
 */
using System;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Base of the commands on a user function library's node.
	/// </summary>
	internal abstract class ProgramExplorerUserFunctionLibraryCommandBase : ProgramExplorerCommandBase
	{
		protected ProgramExplorerUserFunctionLibraryCommandBase(string category, string name, string caption) :
			base(category, name, caption)
		{
		}

		/// <summary>Gets the selected user function library, or null.</summary>
		protected IUserFunctionLibrary UserFunctionLibrary
		{
			get
			{
				ProgramExplorerLibraryTreeNode node = ProgramExplorerSelectedNode as ProgramExplorerLibraryTreeNode;
				return node == null ? null : node.Library as IUserFunctionLibrary;
			}
		}
	}

	/// <summary>Find: the find dialog searches the library.</summary>
	internal class ProgramExplorerUserFunctionLibraryFindCommand : ProgramExplorerUserFunctionLibraryCommandBase
	{
		public ProgramExplorerUserFunctionLibraryFindCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IUserFunctionLibrary library = UserFunctionLibrary;
			// The internal view supplies the engine handle (Target); a null library casts to null,
			// so the check below also covers an empty selection.
			ILibraryInternal libraryInternal = library as ILibraryInternal;
			if (libraryInternal != null)
			{
				// An imported library is searched as an external library, any other as a local
				// one.
				int peType = library.IsImported ? VeeConstants.PE_TYPE_EXTERNALLIB : VeeConstants.PE_TYPE_LOCALLIB;
				VeerunNativeMethods.findDlgFindStartingInContextPeType(VeerunNativeMethods.appGetFindDlg(), libraryInternal.Target, peType);
			}
		}
	}
}
