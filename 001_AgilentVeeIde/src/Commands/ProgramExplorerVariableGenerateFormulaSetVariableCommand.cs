using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Generate Formula.Set Variable command on Variable in Program Explorer window.
	/// </summary>
	internal class ProgramExplorerVariableGenerateFormulaSetVariableCommand : ProgramExplorerVariableCommandBase
	{
		public ProgramExplorerVariableGenerateFormulaSetVariableCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Update state of the command.
		/// </summary>
		protected override void UpdateStateCore()
		{
			// Update the Generate Formula.Set Variable state before the push button is poped up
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

			// The expression assigns to the variable; for a variable named count the text becomes
			// "count = 2".
			VeerunNativeMethods.appCreateDeviceConfigPinout(variable.Name+ " = 2", VeeConstants.def_OPERATOR, false);
		}
	}
}
