using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Commands
{
    /// <summary>
    /// Command for Showing the Terminal watch window
    /// </summary>
    internal class ViewTerminalWatchWindowCommand : ViewWatchWindowCommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="windowManager"></param>
        internal ViewTerminalWatchWindowCommand(IWindowManager windowManager)
            : base(windowManager, "View.WatchWindow.Terminal",ToolWindowId.TerminalWatchWindow)
        {
            // Each watch window command has its own tooltip resource and bitmap name; the rest of
            // the setup comes from the base class.
            m_toolTipText = Agilent.Vee.Ide.Properties.Resources.TerminalWatchWindowCmd_ToolTipText;
            // The bitmap is looked up by resource name, so renaming the resource breaks the button
            // image.
            m_image = AppController.GetBitmapResourceByName("bmpTerminal");
        }

        
        /// <summary>
        /// Activate Terminal watch window presenter and view
        /// </summary>
        /// <returns></returns>
        protected override IToolWindow CreateWindowAndPresenter(Agilent.Vee.Ide.Services.WatchWindowInternal service)
        {
            // Called only when no terminal watch window exists yet; the base class activates the
            // window returned here.
            return WatchTerminalsPresenter.CreateWindowAndPresenter(service, m_windowManager);
        }
    }
}
