using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Generate Formula.Get Variable command on Variable in Program Explorer window.
	/// </summary>
	internal class ProgramExplorerVariableGenerateFormulaGetVariableCommand : ProgramExplorerVariableCommandBase
	{
		public ProgramExplorerVariableGenerateFormulaGetVariableCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Update state of the command.
		/// </summary>
		protected override void UpdateStateCore()
		{
			// Update the Generate Formula.Get Variable state before the push button is poped up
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

			// A formula whose expression is only the variable name reads that variable.
			VeerunNativeMethods.appCreateDeviceConfigPinout(variable.Name, VeeConstants.def_OPERATOR, false);
		}
	}
}
