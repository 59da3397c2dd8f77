/*
 * Lists the references to the variable selected in the Program Explorer, routing by the variable's
 * kind to one of three native references routines.
 */
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// References command on Variable of Program Explorer.
	/// </summary>
	internal class ProgramExplorerVariableReferencesCommand : ProgramExplorerVariableCommandBase
	{
		public ProgramExplorerVariableReferencesCommand(string category, string name, string caption) : 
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

			// One call covers every global here, unlike the locate command, which splits declared
			// and undeclared globals.
			IGlobalVariable globalVariable = variable as IGlobalVariable;
			if (globalVariable != null)
			{
				VeerunNativeMethods.referencesToGlobalVariable(globalVariable.Name);
				return;
			}

			// A library variable is searched by its name within its parent library's native
			// handle.
			ILibraryVariable libVariable = variable as ILibraryVariable;
			ILibraryInternal libraryInternal;
			if (libVariable != null)
			{
				libraryInternal = libVariable.ParentLibrary as ILibraryInternal;
				VeerunNativeMethods.referencesToLibraryVariable(libVariable.Name, libraryInternal.Target);
				return;
			}

			// Any remaining variable is treated as a context variable and searched within its
			// parent context's native handle.
			IContextVariable contextVariable = variable as IContextVariable;
			IVeeObjectInternal veeObjectInternal = contextVariable.ParentContext as IVeeObjectInternal;
			VeerunNativeMethods.referencesToLocalVariable(contextVariable.Name, veeObjectInternal.Target);
		}
	}
}
