using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Abstract base class for modifying variable commands on Program Explorer tool window.
	/// </summary>
	internal abstract class ProgramExplorerVariableCommandBase : ProgramExplorerCommandBase
	{
		public ProgramExplorerVariableCommandBase(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Get the selected variable, or null if not available.
		/// </summary>
		protected IVariable Variable
		{
			get
			{
				// Returns null when nothing is selected or when the selected node is not a
				// variable node, so every caller must check for null.
				ProgramExplorerTreeNode selectedNode = ProgramExplorerSelectedNode;
				if (selectedNode == null)
				{
					return null;
				}

				ProgramExplorerVariableTreeNode treeNode = selectedNode as ProgramExplorerVariableTreeNode;
				if (treeNode == null)
				{
					return null;
				}

				return treeNode.Variable;
			}
		}

		/// <summary>
		/// This method checks if generate variable actions are allowed for the specified variable.
		/// User function library variable generation is supported but not context variable generation.
		/// </summary>
		/// <returns><c>true</c> if generate variable action is allowed</returns>
		protected bool IsVariableGenerateAllowed()
		{
			if (Variable == null)
			{
				return false;
			}

			// Generation is refused while a program is running or paused, so the enabled state
			// follows the run state each time it is updated.
			bool isRunning = VeerunNativeMethods.dbgGetRunStateIsRunning();
			bool isPaused = VeerunNativeMethods.dbgGetRunStateIsPaused();

			if (isRunning || isPaused)
			{
				return false;
			}

			// Global variables can always be generated once the run-state check has passed.
			if (Variable is IGlobalVariable)
			{
				return true;
			}

			ILibraryVariable libraryVariable = Variable as ILibraryVariable;

			if (libraryVariable != null)
			{
				// Library variables can be generated only when their parent library is local, not
				// imported.
				return !libraryVariable.ParentLibrary.IsImported;
			}

			IContextVariable contextVariable = Variable as IContextVariable;

			// A variable of any other kind is refused.
			if (contextVariable == null)
			{
				return false;
			}

			IContext context = contextVariable.ParentContext;
			// This cast assumes every context owning a context variable implements
			// IContextInternal; otherwise the next line throws.
			IContextInternal contextInternal = context as IContextInternal;

			// Not supported to generate variable in context function.
			return (!contextInternal.IsImported);
		}
	}
}
