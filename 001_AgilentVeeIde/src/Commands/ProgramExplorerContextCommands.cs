using System;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Base of the commands on a context's node (Main, a user object or a user function).
	/// </summary>
	internal abstract class ProgramExplorerContextCommandBase : ProgramExplorerCommandBase
	{
		protected ProgramExplorerContextCommandBase(string category, string name, string caption) :
			base(category, name, caption)
		{
		}

		/// <summary>Gets the selected context, or null.</summary>
		protected IContext Context
		{
			get
			{
				ProgramExplorerContextTreeNode node = ProgramExplorerSelectedNode as ProgramExplorerContextTreeNode;
				return node == null ? null : node.Context;
			}
		}

		/// <summary>Gets the selected user function, or null.</summary>
		protected IUserFunction UserFunction
		{
			get { return Context as IUserFunction; }
		}

		/// <summary>Gets the engine's handle of the selected context, or zero.</summary>
		protected IntPtr ContextTarget
		{
			get
			{
				IVeeObjectInternal veeObject = Context as IVeeObjectInternal;
				return veeObject == null ? IntPtr.Zero : veeObject.Target;
			}
		}

		/// <summary>
		/// The kind of program part that find, print and document start in: an imported user
		/// function's library, else the program's own.
		/// </summary>
		protected int PeType
		{
			get
			{
				IUserFunction userFunction = UserFunction;
				return userFunction != null && userFunction.IsImported ? VeeConstants.PE_TYPE_EXTERNALLIB : VeeConstants.PE_TYPE_LOCALLIB;
			}
		}
	}

	/// <summary>Open: opens the context's window.</summary>
	internal class ProgramExplorerContextOpenCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerContextOpenCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (ContextTarget != IntPtr.Zero)
				VeerunNativeMethods.ctxWarpOpen(ContextTarget);
		}
	}

	/// <summary>Find: the find dialog searches from the context.</summary>
	internal class ProgramExplorerContextFindCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerContextFindCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (ContextTarget != IntPtr.Zero)
				VeerunNativeMethods.findDlgFindStartingInContextPeType(VeerunNativeMethods.appGetFindDlg(), ContextTarget, PeType);
		}
	}

	/// <summary>Print: prints the context.</summary>
	internal class ProgramExplorerContextPrintCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerContextPrintCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (ContextTarget != IntPtr.Zero)
				VeerunNativeMethods.appPrintFromPETYPEstartContext(PeType, ContextTarget);
		}
	}

	/// <summary>Save Documentation: documents the context.</summary>
	internal class ProgramExplorerContextSaveDocumentationCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerContextSaveDocumentationCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (ContextTarget != IntPtr.Zero)
				VeerunNativeMethods.appDocumentFromPETYPEstartContext(PeType, ContextTarget);
		}
	}

	/// <summary>Calls: lists, in the find results, what the context calls.</summary>
	internal class ProgramExplorerContextCallsCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerContextCallsCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (ContextTarget != IntPtr.Zero)
				VeerunNativeMethods.findDlgPostCallees(ContextTarget);
		}
	}

	/// <summary>
	/// Cut: cuts the context's object to the clipboard, while the program is stopped and the
	/// object may be deleted.
	/// </summary>
	internal class ProgramExplorerContextCutCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerContextCutCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void UpdateStateCore()
		{
			IntPtr target = ContextTarget;
			Enabled = target != IntPtr.Zero && VeerunNativeMethods.dbgGetRunStateIsStopped()
				&& VeerunNativeMethods.ctxCarrierDeleteAllowed(VeerunNativeMethods.ctxGetContextCarrier(target));
		}

		protected override void ExecuteCore()
		{
			if (ContextTarget != IntPtr.Zero)
				VeerunNativeMethods.ctxCarrierCut(VeerunNativeMethods.ctxGetContextCarrier(ContextTarget));
		}
	}

	/// <summary>Description: shows the context's description.</summary>
	internal class ProgramExplorerContextDescriptionCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerContextDescriptionCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (ContextTarget != IntPtr.Zero)
				VeerunNativeMethods.ctxShowDescription(ContextTarget);
		}
	}

	/// <summary>Properties: the properties window shows the context's properties.</summary>
	internal class ProgramExplorerContextPropertiesCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerContextPropertiesCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IContext context = Context;
			IPropertiesWindowInternal propertiesWindow = ServiceManager.Instance.GetService(typeof(SPropertiesWindowInternal)) as IPropertiesWindowInternal;
			IWindowManager windowManager = ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManager;
			if (context == null || propertiesWindow == null)
				return;

			propertiesWindow.RaiseShowContextPropertyEvent(context);
			if (windowManager != null && windowManager.ToolWindowExists(ToolWindowId.PropertyGridWindow))
				windowManager.GetToolWindow(ToolWindowId.PropertyGridWindow).Activate();
		}
	}

	/// <summary>
	/// Base of Generate on a user function: places an object that calls it, while the program is
	/// stopped.
	/// </summary>
	internal abstract class ProgramExplorerUserFunctionGenerateCommandBase : ProgramExplorerContextCommandBase
	{
		protected ProgramExplorerUserFunctionGenerateCommandBase(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void UpdateStateCore()
		{
			Enabled = UserFunction != null && IsGenerateAllowed();
		}
	}

	/// <summary>Generate > Call: a Call object for the user function.</summary>
	internal class ProgramExplorerUserFunctionGenerateCallCommand : ProgramExplorerUserFunctionGenerateCommandBase
	{
		public ProgramExplorerUserFunctionGenerateCallCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IUserFunction userFunction = UserFunction;
			if (userFunction != null)
			{
				short userFunctionType = (short)(userFunction.IsImported ? VeeConstants.def_USER_FUNC_EXTERNAL : VeeConstants.def_USER_FUNC_LOCAL);
				VeerunNativeMethods.appCreateDevice(userFunction.CallingName, userFunctionType);
			}
		}
	}

	/// <summary>Generate > Formula Call: a formula calling the user function, with its inputs.</summary>
	internal class ProgramExplorerUserFunctionGenerateFormulaCallCommand : ProgramExplorerUserFunctionGenerateCommandBase
	{
		public ProgramExplorerUserFunctionGenerateFormulaCallCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IUserFunction userFunction = UserFunction;
			if (userFunction != null)
				VeerunNativeMethods.appCreateDeviceConfigPinoutRemoveInputNamed(userFunction.CallingNameWithInputParameters, VeeConstants.def_OPERATOR, true, "A");
		}
	}

	/// <summary>Generate > If/Then/Else Call: an If/Then/Else testing the user function's result.</summary>
	internal class ProgramExplorerUserFunctionGenerateIfThenElseCallCommand : ProgramExplorerUserFunctionGenerateCommandBase
	{
		public ProgramExplorerUserFunctionGenerateIfThenElseCallCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IUserFunction userFunction = UserFunction;
			if (userFunction != null)
				VeerunNativeMethods.appCreateDeviceConfigPinoutRemoveInputNamed(userFunction.CallingNameWithInputParameters, VeeConstants.def_IF_THEN_ELSE, true, "A");
		}
	}

	/// <summary>Generate > ShowPanel(): a formula that shows the user function's panel.</summary>
	internal class ProgramExplorerUserFunctionGenerateShowPanelCommand : ProgramExplorerUserFunctionGenerateCommandBase
	{
		public ProgramExplorerUserFunctionGenerateShowPanelCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IUserFunction userFunction = UserFunction;
			if (userFunction != null)
				VeerunNativeMethods.appCreateDeviceConfigPinout("ShowPanel(\"" + userFunction.CallingName + "\")", VeeConstants.def_OPERATOR, false);
		}
	}

	/// <summary>Generate > HidePanel(): a formula that hides the user function's panel.</summary>
	internal class ProgramExplorerUserFunctionGenerateHidePanelCommand : ProgramExplorerUserFunctionGenerateCommandBase
	{
		public ProgramExplorerUserFunctionGenerateHidePanelCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IUserFunction userFunction = UserFunction;
			if (userFunction != null)
				VeerunNativeMethods.appCreateDeviceConfigPinout("HidePanel(\"" + userFunction.CallingName + "\")", VeeConstants.def_OPERATOR, false);
		}
	}

	/// <summary>Called By: lists, in the find results, what calls the user function.</summary>
	internal class ProgramExplorerUserFunctionCalledByCommand : ProgramExplorerContextCommandBase
	{
		public ProgramExplorerUserFunctionCalledByCommand(string category, string name, string caption) : base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			if (UserFunction != null)
				VeerunNativeMethods.findDlgPostCalledBy(ContextTarget);
		}
	}
}
