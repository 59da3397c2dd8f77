using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Generate If.Then.Else.Variable command on Variable in Program Explorer window.
	/// </summary>
	internal class ProgramExplorerVariableGenerateIfThenElseVariableCommand : ProgramExplorerVariableCommandBase
	{
		public ProgramExplorerVariableGenerateIfThenElseVariableCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Update state of the command.
		/// </summary>
		protected override void UpdateStateCore()
		{
			// Update the Generate If.Then.Else.Variable.Get state before the push button is poped up
			Enabled = IsVariableGenerateAllowed();
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		protected override void ExecuteCore()
		{
			// Variable is read again here because the selection may have changed since the enabled
			// state was last updated.
			IVariable variable = Variable;
			if (variable == null)
			{
				return; // Safety.
			}

			// Creates an If/Then/Else object whose condition uses the variable name.
			VeerunNativeMethods.appCreateDeviceConfigPinout(variable.Name, VeeConstants.def_IF_THEN_ELSE, false);
		}
	}
}
