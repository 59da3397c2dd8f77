using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Commands
{
    /// <summary>
    /// Command for showing the local watch window
    /// </summary>
    internal class ViewLocalWatchWindowCommand : ViewWatchWindowCommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="windowManager"></param>
        internal ViewLocalWatchWindowCommand(IWindowManager windowManager)
            : base(windowManager, "View.WatchWindow.Local", ToolWindowId.LocalWatchWindow)
        {
            // Each watch window command has its own tooltip resource and bitmap name; the rest of
            // the setup comes from the base class.
            m_toolTipText = Agilent.Vee.Ide.Properties.Resources.LocalWatchWindowCmd_ToolTipText;
            // The bitmap is looked up by resource name, so renaming the resource breaks the button
            // image.
            m_image = AppController.GetBitmapResourceByName("bmpLocal");
        }


        /// <summary>
        /// Create local watch window Presenter and View
        /// </summary>
        /// <returns></returns>
        protected override IToolWindow CreateWindowAndPresenter(Agilent.Vee.Ide.Services.WatchWindowInternal service)
        {
            // Called only when no local watch window exists yet; the shared service is passed so
            // all watch windows use one instance.
            return WatchLocalsPresenter.CreateWindowAndPresenter(service, m_windowManager);
        }
    }
}
