using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View command on Variable of Program Explorer.
	/// </summary>
	internal class ProgramExplorerVariableViewCommand : ProgramExplorerVariableCommandBase
	{
		public ProgramExplorerVariableViewCommand(string category, string name, string caption) : 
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

			// No run-state check is made here, unlike the generate commands.
			variable.ViewVariable();
		}
	}
}
