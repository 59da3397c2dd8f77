using System;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Base of the commands on a compiled or remote function's node.
	/// </summary>
	internal abstract class ProgramExplorerFunctionCommandBase : ProgramExplorerCommandBase
	{
		protected ProgramExplorerFunctionCommandBase(string category, string name, string caption) :
			base(category, name, caption)
		{
		}

		/// <summary>Gets the selected function, or null.</summary>
		protected IFunction Function
		{
			get
			{
				ProgramExplorerFunctionTreeNode node = ProgramExplorerSelectedNode as ProgramExplorerFunctionTreeNode;
				return node == null ? null : node.Function;
			}
		}

		/// <summary>Gets the engine's handle of the selected function, or zero.</summary>
		protected IntPtr FunctionTarget
		{
			get
			{
				IFunctionInternal function = Function as IFunctionInternal;
				return function == null ? IntPtr.Zero : function.FunctionPtr;
			}
		}
	}

	/// <summary>
	/// Base of Generate on a function: places an object that calls it, while the program is
	/// stopped.
	/// </summary>
	internal abstract class ProgramExplorerFunctionGenerateCommandBase : ProgramExplorerFunctionCommandBase
	{
		protected ProgramExplorerFunctionGenerateCommandBase(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void UpdateStateCore()
		{
			Enabled = Function != null && IsGenerateAllowed();
		}
	}

	/// <summary>Generate > Call: a Call object for the compiled or remote function.</summary>
	internal class ProgramExplorerFunctionGenerateCallCommand : ProgramExplorerFunctionGenerateCommandBase
	{
		public ProgramExplorerFunctionGenerateCallCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IFunction function = Function;
			if (function != null)
			{
				short functionType = (short)(function.IsRemoteFunction ? VeeConstants.def_USER_FUNC_RPC : VeeConstants.def_USER_FUNC_DLL);
				VeerunNativeMethods.appCreateDevice(function.CallingName, functionType);
			}
		}
	}

	/// <summary>Generate > Formula Call: a formula calling the function, with its inputs.</summary>
	internal class ProgramExplorerFunctionGenerateFormulaCallCommand : ProgramExplorerFunctionGenerateCommandBase
	{
		public ProgramExplorerFunctionGenerateFormulaCallCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IFunction function = Function;
			if (function != null)
				VeerunNativeMethods.appCreateDeviceConfigPinoutRemoveInputNamed(function.CallingNameWithInputParameters, VeeConstants.def_OPERATOR, true, "A");
		}
	}

	/// <summary>Generate > If/Then/Else Call: an If/Then/Else testing the function's result.</summary>
	internal class ProgramExplorerFunctionGenerateIfThenElseCallCommand : ProgramExplorerFunctionGenerateCommandBase
	{
		public ProgramExplorerFunctionGenerateIfThenElseCallCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IFunction function = Function;
			if (function != null)
				VeerunNativeMethods.appCreateDeviceConfigPinoutRemoveInputNamed(function.CallingNameWithInputParameters, VeeConstants.def_IF_THEN_ELSE, true, "A");
		}
	}

	/// <summary>Called By: lists, in the find results, what calls the function.</summary>
	internal class ProgramExplorerFunctionCalledByCommand : ProgramExplorerFunctionCommandBase
	{
		public ProgramExplorerFunctionCalledByCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (FunctionTarget != IntPtr.Zero)
				VeerunNativeMethods.findDlgPostCalledBy(FunctionTarget);
		}
	}

	/// <summary>Description: shows the remote function's description.</summary>
	internal class ProgramExplorerFunctionDescriptionCommand : ProgramExplorerFunctionCommandBase
	{
		public ProgramExplorerFunctionDescriptionCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (FunctionTarget != IntPtr.Zero)
				VeerunNativeMethods.ctxShowDescription(FunctionTarget);
		}
	}
}
