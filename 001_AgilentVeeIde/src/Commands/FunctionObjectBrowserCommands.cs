using System.Windows.Forms;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Shows the Function &amp; Object Browser in one mode: the service is set to the mode and
	/// fills the window anew, then the window comes forward.
	/// </summary>
	internal abstract class FOBWindowCommandBase : CommandButtonBase
	{
		protected FOBWindowCommandBase(string fullName) : base(fullName)
		{
			m_enabled = true;
			m_image = Resources.bmpFunction;
			m_toolTipText = Resources.ButtonFob_ToolTipText;
			m_toolTipEnabled = true;
		}

		/// <summary>Gets the browser's service.</summary>
		protected static FOBInternal FobService
		{
			get { return (FOBInternal)ServiceManager.Instance.GetService(typeof(SFOBInternal)); }
		}

		/// <summary>Gets the browser's tool window.</summary>
		protected static IToolWindow FobWindow
		{
			get
			{
				IWindowManager windowManager = (IWindowManager)ServiceManager.Instance.GetService(typeof(SWindowManager));
				return windowManager.GetToolWindow(ToolWindowId.FOBWindow);
			}
		}

		/// <summary>Sets the mode, fills the browser for it and brings its window forward.</summary>
		protected static void Show(FobMode mode)
		{
			FOBInternal fobService = FobService;
			fobService.FobMode = mode;
			fobService.Initialize();
			FobWindow.Activate();
		}
	}

	/// <summary>
	/// Device.FunctionObjectBrowser: opens the browser with every category, or closes it when it
	/// is open (its own FOB button raises this command to close it).
	/// </summary>
	internal class DeviceFOBWindowCommand : FOBWindowCommandBase
	{
		private IWindowManager m_windowManager;

		internal DeviceFOBWindowCommand(IWindowManager windowManager) : base("Device.FunctionObjectBrowser")
		{
			m_windowManager = windowManager;
		}

		protected override void ExecuteCore()
		{
			if (FobService.IsActivated())
			{
				m_windowManager.GetToolWindow(ToolWindowId.FOBWindow).Close();
			}
			else
			{
				Show(FobMode.General);
			}
		}
	}

	/// <summary>
	/// The hidden key (Ctrl+H) that opens the browser on the events only.
	/// </summary>
	internal class EventBrowserCommand : FOBWindowCommandBase
	{
		internal EventBrowserCommand() : base("Device.EventBrowser")
		{
			KeyBinding = Keys.Control | Keys.H;
		}

		protected override void ExecuteCore()
		{
			Show(FobMode.EventOnly);
		}
	}

	/// <summary>
	/// The hidden key (Ctrl+R) that opens the browser on the user functions only.
	/// </summary>
	internal class UserFunctionBrowserCommand : FOBWindowCommandBase
	{
		internal UserFunctionBrowserCommand() : base("Device.UserFunctionBrowser")
		{
			KeyBinding = Keys.Control | Keys.R;
		}

		protected override void ExecuteCore()
		{
			Show(FobMode.UserFunctionOnly);
		}
	}
}
