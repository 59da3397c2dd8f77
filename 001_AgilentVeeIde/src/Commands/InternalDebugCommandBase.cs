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

		/// <summary>
		/// Whether the command may run in this run state: any but Running.
		/// </summary>
		protected virtual bool IsAllowedIn(RunState runState)
		{
			return runState != RunState.Running;
		}

		/// <summary>
		/// Enabled when the debugger's run state allows the command.
		/// </summary>
		protected override void UpdateStateCore()
		{
			Enabled = IsAllowedIn(Debugger.RunState);
		}
	}

	/// <summary>
	/// Base of the step commands: each steps the program one way while it is stopped or paused.
	/// </summary>
	internal abstract class InternalDebugStepCommandBase : InternalDebugCommandBase
	{
		private StepType m_stepType;

		protected InternalDebugStepCommandBase(string name, Keys keyBinding, StepType stepType)
			: base(name, keyBinding)
		{
			m_stepType = stepType;
		}

		protected override void ExecuteCore()
		{
			Debugger.Step(m_stepType);
		}
	}

	/// <summary>
	/// Steps over the next object (F10).
	/// </summary>
	internal class InternalDebugStepOverCommand : InternalDebugStepCommandBase
	{
		internal InternalDebugStepOverCommand() : base("DebugStepOver", Keys.F10, StepType.Over)
		{
		}
	}

	/// <summary>
	/// Steps into the next object (F11).
	/// </summary>
	internal class InternalDebugStepIntoCommand : InternalDebugStepCommandBase
	{
		internal InternalDebugStepIntoCommand() : base("DebugStepInto", Keys.F11, StepType.Into)
		{
		}
	}

	/// <summary>
	/// Steps out of the current user function (Shift+F11).
	/// </summary>
	internal class InternalDebugStepOutCommand : InternalDebugStepCommandBase
	{
		internal InternalDebugStepOutCommand() : base("DebugStepOut", Keys.Shift | Keys.F11, StepType.Out)
		{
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
