using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Generate Set Variable command on Variable in Program Explorer window.
	/// </summary>
	internal class ProgramExplorerVariableGenerateSetVariableCommand : ProgramExplorerVariableCommandBase
	{
		public ProgramExplorerVariableGenerateSetVariableCommand(string category, string name, string caption) : 
			base(category, name, caption)
		{
		}

		/// <summary>
		/// Update state of the command.
		/// </summary>
		protected override void UpdateStateCore()
		{
			// Update the Generate Set Variable state before the push button is poped up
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

			// Creates a Set Variable object named after the selected variable.
			VeerunNativeMethods.appCreateDeviceConfigPinout(variable.Name, VeeConstants.def_SET_VARIABLE, false);
		}
	}
}
