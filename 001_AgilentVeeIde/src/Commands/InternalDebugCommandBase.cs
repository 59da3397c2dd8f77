using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Base of the hidden run and step commands: no menu or toolbar shows them, their key runs
	/// them through the debugger service. They are enabled while the run state allows them.
	/// </summary>
	internal abstract class InternalDebugCommandBase : CommandButtonBase
	{
		/// <summary>
		/// The command is named "Internal.name" and run by its key.
		/// </summary>
		protected InternalDebugCommandBase(string name, Keys keyBinding)
			: base("Internal." + name)
		{
			m_enabled = true;
			KeyBinding = keyBinding;
		}

		/// <summary>Gets the debugger service.</summary>
		protected static IDebugger Debugger
		{
			get { return (IDebugger)ServiceManager.Instance.GetService(typeof(SDebugger)); }
		}

		/// <summary>Whether the command may run in this run state.</summary>
		protected abstract bool IsAllowedIn(RunState runState);

		/// <summary>
		/// Enabled when the debugger's run state allows the command.
		/// </summary>
		protected override void UpdateStateCore()
		{
			Enabled = IsAllowedIn(Debugger.RunState);
		}
	}

	/// <summary>
	/// Steps over the next object (F10) while the program is stopped or paused.
	/// </summary>
	internal class InternalDebugStepOverCommand : InternalDebugCommandBase
	{
		internal InternalDebugStepOverCommand() : base("DebugStepOver", Keys.F10)
		{
		}

		protected override bool IsAllowedIn(RunState runState)
		{
			return runState != RunState.Running;
		}

		protected override void ExecuteCore()
		{
			Debugger.Step(StepType.Over);
		}
	}

	/// <summary>
	/// Steps into the next object (F11) while the program is stopped or paused.
	/// </summary>
	internal class InternalDebugStepIntoCommand : InternalDebugCommandBase
	{
		internal InternalDebugStepIntoCommand() : base("DebugStepInto", Keys.F11)
		{
		}

		protected override bool IsAllowedIn(RunState runState)
		{
			return runState != RunState.Running;
		}

		protected override void ExecuteCore()
		{
			Debugger.Step(StepType.Into);
		}
	}

	/// <summary>
	/// Steps out of the current user function (Shift+F11) while the program is stopped or paused.
	/// </summary>
	internal class InternalDebugStepOutCommand : InternalDebugCommandBase
	{
		internal InternalDebugStepOutCommand() : base("DebugStepOut", Keys.Shift | Keys.F11)
		{
		}

		protected override bool IsAllowedIn(RunState runState)
		{
			return runState != RunState.Running;
		}

		protected override void ExecuteCore()
		{
			Debugger.Step(StepType.Out);
		}
	}

	/// <summary>
	/// Runs the program, or resumes it when paused (F5), unless it is running.
	/// </summary>
	internal class InternalRunProgramCommand : InternalDebugCommandBase
	{
		internal InternalRunProgramCommand() : base("RunProgram", Keys.F5)
		{
		}

		protected override bool IsAllowedIn(RunState runState)
		{
			return runState != RunState.Running;
		}

		protected override void ExecuteCore()
		{
			Debugger.Run();
		}
	}

	/// <summary>
	/// Stops the program (Shift+F5) while it runs or is paused.
	/// </summary>
	internal class InternalStopProgramCommand : InternalDebugCommandBase
	{
		internal InternalStopProgramCommand() : base("StopProgram", Keys.Shift | Keys.F5)
		{
		}

		protected override bool IsAllowedIn(RunState runState)
		{
			return runState != RunState.Stopped;
		}

		protected override void ExecuteCore()
		{
			Debugger.Stop();
		}
	}
}
