/*
 * A command registered as "View.PropertiesWindow" that is enabled from the start and, when run,
 * asks the window manager for the property grid tool window and activates it.
 */
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Properties;

namespace Agilent.Vee.Ide.Commands
{
    internal class ViewPropertiesWindowCommand : CommandButtonBase
    {
        private IWindowManager m_windowManager;
        internal ViewPropertiesWindowCommand(IWindowManager windowManager)
            : base("View.PropertiesWindow")
        {
            m_windowManager = windowManager;
            m_enabled = true;
            m_image = AppController.GetBitmapResourceByName("bmpViewProperties");
            m_toolTipText = Resources.PropertyWindowCmd_ToolTipText;
            m_toolTipEnabled = true;
        }

        /// <summary>
        /// Relies on the window manager given to the constructor and on GetToolWindow returning a
        /// window for the property grid id.
        /// </summary>
        protected override void ExecuteCore()
        {
            m_windowManager.GetToolWindow(ToolWindowId.PropertyGridWindow).Activate();
        }
    }
}
