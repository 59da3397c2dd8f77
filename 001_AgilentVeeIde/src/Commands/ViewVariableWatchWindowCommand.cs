using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Commands
{
    /// <summary>
    /// Command for variable watch window
    /// </summary>
    internal class ViewVariableWatchWindowCommand : ViewWatchWindowCommandBase
    {
       
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="windowManager"></param>
        internal ViewVariableWatchWindowCommand(IWindowManager windowManager)
            : base(windowManager, "View.WatchWindow.Variable",ToolWindowId.VariableWatchWindow)
        {
            // Each watch window command has its own tooltip resource and bitmap name; the rest of
            // the setup comes from the base class.
            m_toolTipText = Agilent.Vee.Ide.Properties.Resources.VariableWatchWindowCmd_ToolTipText;
            // This command uses the general watch window bitmap rather than a type-specific one.
            m_image = AppController.GetBitmapResourceByName("bmpViewWatchWindow");
        }

        
        /// <summary>
        /// Activate variable watch window presenter and view
        /// </summary>
        /// <returns></returns>
        protected override IToolWindow CreateWindowAndPresenter(Agilent.Vee.Ide.Services.WatchWindowInternal service)
        {
            // Called only when no variable watch window exists yet; the shared service is passed
            // so all watch windows use one instance.
            return WatchVariablesPresenter.CreateWindowAndPresenter(service, m_windowManager);
        }
    }
}
