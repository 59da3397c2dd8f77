/*
 * Adds the variable selected in the Program Explorer to the watch window, calling a native routine
 * chosen by the variable's kind.
 */
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Add Watch command on Variable in Program Explorer window.
	/// </summary>
	internal class ProgramExplorerVariableAddWatchCommand : ProgramExplorerVariableCommandBase
	{
		public ProgramExplorerVariableAddWatchCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		protected override void ExecuteCore()
		{
			IVariable variable = Variable;
			if (variable == null)
			{
				return; // Safety.
			}

			// Library variables are passed with their parent library's native handle as well as
			// their name; every other kind of variable goes through the name-only call.
			ILibraryVariable libVariable = variable as ILibraryVariable;
			ILibraryInternal libraryInternal;
			if (libVariable != null)
			{
				libraryInternal = libVariable.ParentLibrary as ILibraryInternal;
				VeerunNativeMethods.addLibraryVariableToWatch(libVariable.Name, libraryInternal.Target);
				return;
			}

			VeerunNativeMethods.addVariableToWatch(variable.Name);
		}
	}
}
