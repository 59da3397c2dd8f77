/*
 * Finds where the variable selected in the Program Explorer is defined, testing its kind in a
 * fixed order and calling the matching native locate routine.
 */
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Locate command on Variable of Program Explorer.
	/// </summary>
	internal class ProgramExplorerVariableLocateCommand : ProgramExplorerVariableCommandBase
	{
		public ProgramExplorerVariableLocateCommand(string category, string name, string caption) : 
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

			// Declared globals are tested first, then undeclared globals, then library variables;
			// each branch returns, so the first matching interface decides the call.
			IDeclaredGlobalVariable declaredGlobalVariable = variable as IDeclaredGlobalVariable;
			if (declaredGlobalVariable != null)
			{
				VeerunNativeMethods.locateDeclaredGlobalVariable(declaredGlobalVariable.Name);
				return;
			}

			IUndeclaredGlobalVariable undeclaredGlobalVariable = variable as IUndeclaredGlobalVariable;
			if (undeclaredGlobalVariable != null)
			{
				VeerunNativeMethods.locateUndeclaredGlobalVariable(undeclaredGlobalVariable.Name);
				return;
			}

			// A library variable is located by its name within its parent library's native handle.
			ILibraryVariable libVariable = variable as ILibraryVariable;
			ILibraryInternal libraryInternal;
			if (libVariable != null)
			{
				libraryInternal = libVariable.ParentLibrary as ILibraryInternal;
				VeerunNativeMethods.locateLibraryVariable(libVariable.Name, libraryInternal.Target);
				return;
			}

			// Any variable that gets this far is treated as a context variable and located by name
			// within its parent context's native handle.
			IContextVariable contextVariable = variable as IContextVariable;
			IVeeObjectInternal veeObjectInternal;
			veeObjectInternal = contextVariable.ParentContext as IVeeObjectInternal;
			VeerunNativeMethods.locateLocalVariable(contextVariable.Name, veeObjectInternal.Target);
		}
	}
}
