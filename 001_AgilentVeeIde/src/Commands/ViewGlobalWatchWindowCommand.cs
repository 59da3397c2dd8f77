using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Commands
{
    /// <summary>
    /// Command for Showing the global watch window
    /// </summary>
    internal class ViewGlobalWatchWindowCommand : ViewWatchWindowCommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="windowManager"></param>
        internal ViewGlobalWatchWindowCommand(IWindowManager windowManager)
            : base(windowManager, "View.WatchWindow.Global", ToolWindowId.GlobalWatchWindow)
        {
            // Tooltip text and image are the only per-window settings; the command name and window
            // id go to the base constructor.
            m_toolTipText = Agilent.Vee.Ide.Properties.Resources.GlobalWatchWindowCmd_ToolTipText;
            // The bitmap is looked up by resource name, so renaming the resource breaks the button
            // image.
            m_image = AppController.GetBitmapResourceByName("bmpGlobal");
        }


        /// <summary>
        /// Activate global watch window presenter and view
        /// </summary>
        /// <returns></returns>
        protected override IToolWindow CreateWindowAndPresenter(Agilent.Vee.Ide.Services.WatchWindowInternal service)
        {
            // Called only when no global watch window exists yet; the base class then activates
            // the window returned here.
            return WatchGlobalsPresenter.CreateWindowAndPresenter(service, m_windowManager);
        }
    }
}
