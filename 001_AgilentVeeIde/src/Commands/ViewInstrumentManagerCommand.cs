using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.Ide.Services;
using VeeRunInterop = Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Instrument Manager command.
	/// </summary>
	internal class ViewInstrumentManagerCommand : CommandButtonBase
	{
		// The window manager.
		IWindowManager m_windowManager;

		/// <summary>
		/// Constructor for the Instrument Manager command.
		/// </summary>
		internal ViewInstrumentManagerCommand(IWindowManager windowManager) : 
			base("IO.InstrumentManager")
		{
			m_windowManager = windowManager;
			m_enabled = true;
			m_image = AppController.GetBitmapResourceByName("bmpInstrManager");
			m_toolTipText = Properties.Resources.InstrumentManagerCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Executes this command in the application.
		/// </summary>
		protected override void ExecuteCore()
		{
			// A null result means the window does not exist yet and has to be created through its
			// presenter.
			IToolWindow  iow = m_windowManager.GetToolWindow(ToolWindowId.InstrumentManagerWindow);

			if (iow == null)
			{
				InstrumentManagerPresenter wp = ((IWindowManagerInternal)m_windowManager).GetPresenter(
					ToolWindowId.InstrumentManagerWindow) as InstrumentManagerPresenter;
				
				// The presenter is expected to be an InstrumentManagerPresenter; otherwise this
				// throws.
				iow = wp.CreateInstrumentManagerToolWindow();
	
				// The tree is filled only when the window is newly created, not each time it is
				// shown again.
				VeeRunInterop.VeerunNativeMethods.instrumentManager_PopulateTreeView();
			}

			iow.Activate();
		}

		/// <summary>
		/// Updated the state of the command in the application.
		/// </summary>
		protected override void UpdateStateCore()
		{
			base.UpdateStateCore ();

			// The command is enabled only while no program is running or paused.
			if( VeeRunInterop.VeerunNativeMethods.dbgGetRunStateIsStopped())
			{
				Enabled = true;
			}
			else
			{
				Enabled = false;
			}
		}
	}
}
