using Agilent.Vee.Ide.Properties;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// IO.BusMonitor: places a Bus I/O Monitor object, which the user positions in the workspace.
	/// </summary>
	internal class IoBusMonitorCommand : CommandButtonBase
	{
		internal IoBusMonitorCommand(IWindowManager windowManager) : base("IO.BusMonitor")
		{
			m_enabled = true;
			m_image = Resources.bmpIoBusMonitor;
			m_toolTipText = Resources.IOBusMonitorCmd_ToolTipText;
			m_toolTipEnabled = true;
		}

		protected override void ExecuteCore()
		{
			IVeeObjectFactory factory = (IVeeObjectFactory)ServiceManager.Instance.GetService(typeof(SVeeObjectFactory));
			factory.CreateObjectByNameWithUserPlacement("BusIOMonitor");
		}
	}
}
