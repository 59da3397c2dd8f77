using System;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Base of the commands on the Program Explorer's context menus: each acts on the node
	/// selected in the Program Explorer, which a right click selects before the menu shows.
	/// </summary>
	internal abstract class ProgramExplorerCommandBase : CommandButtonBase
	{
		/// <summary>
		/// The command is named "category.name" (category: the context menu) and shows caption.
		/// </summary>
		protected ProgramExplorerCommandBase(string category, string name, string caption)
			: base(category + "." + name)
		{
			Caption = caption;
			m_enabled = true;
		}

		/// <summary>
		/// Gets the node selected in the Program Explorer, or null when there is none.
		/// </summary>
		protected ProgramExplorerTreeNode ProgramExplorerSelectedNode
		{
			get
			{
				IWindowManagerInternal windowManager = ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManagerInternal;
				ProgramExplorerPresenter presenter = windowManager == null ? null
					: windowManager.GetPresenter(ToolWindowId.ProgramExplorerWindow) as ProgramExplorerPresenter;
				return presenter == null ? null : presenter.ProgramExplorerSelectedNode;
			}
		}

		/// <summary>
		/// Whether objects may be generated into the program: not while it runs or is paused.
		/// </summary>
		protected static bool IsGenerateAllowed()
		{
			return !VeerunNativeMethods.dbgGetRunStateIsRunning() && !VeerunNativeMethods.dbgGetRunStateIsPaused();
		}
	}

	/// <summary>
	/// Find on the program's node: the find dialog searches the whole program.
	/// </summary>
	internal class ProgramExplorerDocumentFindCommand : ProgramExplorerCommandBase
	{
		public ProgramExplorerDocumentFindCommand(string category, string name, string caption) :
			base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			IntPtr findDlg = VeerunNativeMethods.appGetFindDlg();
			VeerunNativeMethods.findDlgFindStartingInContextPeType(findDlg, IntPtr.Zero, VeeConstants.PE_TYPE_LOCALLIB);
		}
	}

	/// <summary>
	/// Print Program on the program's node: prints the whole program.
	/// </summary>
	internal class ProgramExplorerDocumentPrintProgramCommand : ProgramExplorerCommandBase
	{
		public ProgramExplorerDocumentPrintProgramCommand(string category, string name, string caption) :
			base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			VeerunNativeMethods.appPrintFromPETYPEstartContext(VeeConstants.PE_TYPE_LOCALLIB, IntPtr.Zero);
		}
	}

	/// <summary>
	/// Print Program Explorer on the program's node: prints the explorer's tree only.
	/// </summary>
	internal class ProgramExplorerDocumentPrintProgramExplorerCommand : ProgramExplorerCommandBase
	{
		public ProgramExplorerDocumentPrintProgramExplorerCommand(string category, string name, string caption) :
			base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			VeerunNativeMethods.appPrintExplorerOnly();
		}
	}

	/// <summary>
	/// Save Documentation on the program's node: documents the whole program.
	/// </summary>
	internal class ProgramExplorerDocumentSaveDocumentationCommand : ProgramExplorerCommandBase
	{
		public ProgramExplorerDocumentSaveDocumentationCommand(string category, string name, string caption) :
			base(category, name, caption)
		{
		}

		protected override void ExecuteCore()
		{
			VeerunNativeMethods.appDocumentFromPETYPEstartContext(VeeConstants.PE_TYPE_LOCALLIB, IntPtr.Zero);
		}
	}
}
