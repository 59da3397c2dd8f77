/*
 * Opens the profiler tool window and ties it to the presenter's enable flag. Execute creates the
 * window if absent, initializes native profiling, marks the presenter as past its first
 * initialization and activates the window. UpdateState reads ProfilerIsEnable from the presenter
 * and, when it is false, closes the window and frees the native profiler.
 */
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.Ide.Services;
using VeeRunInterop = Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// View Profiler window command.
	/// </summary>
	internal class ViewProfilerCommand : CommandButtonBase
	{
		// The window manager.
        IWindowManager m_windowManager;

		/// <summary>
		/// Constructor for the Profiler command.
		/// </summary>
		internal ViewProfilerCommand(IWindowManager windowManager) : 
			base("View.Profiler")
		{
            m_windowManager = windowManager;
			m_enabled = true;			
			m_image = AppController.GetBitmapResourceByName("bmpViewProfiler");
			m_toolTipText = Properties.Resources.ProfilerWindowToolbarCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		/// <summary>
		/// Executes this command in the application.
		/// </summary>
		protected override void ExecuteCore()
		{
            if (!m_windowManager.ToolWindowExists(ToolWindowId.ProfilerWindow))
            {
                    ProfilerWindowPresenter.CreateProfilerWindow(m_windowManager);
            }
            // profilerInitialize runs on every execute, not only when the window is first created.
            VeeRunInterop.VeerunNativeMethods.profilerInitialize();
            // This static presenter flag is cleared once native initialization has been requested.
            ProfilerWindowPresenter.s_profilerIsFirstInitialize = false;
            m_windowManager.GetToolWindow(ToolWindowId.ProfilerWindow).Activate();
		}

		/// <summary>
		/// Updated the state of the command in the application.
		/// </summary>
		protected override void UpdateStateCore()
		{
            // The presenter is fetched before the base update so its flag can set Enabled below.
            ProfilerWindowPresenter wp = ((IWindowManagerInternal)m_windowManager).GetPresenter(
                    ToolWindowId.ProfilerWindow) as ProfilerWindowPresenter;

			base.UpdateStateCore ();

            Enabled = wp.ProfilerIsEnable;
            // While disabled, every state update closes the window and frees the profiler again,
            // not just the first update after it turns off.
            if (!Enabled)
            {
                m_windowManager.GetToolWindow(ToolWindowId.ProfilerWindow).Close();
                VeeRunInterop.VeerunNativeMethods.profilerFree();
            }
        }
	}
}
