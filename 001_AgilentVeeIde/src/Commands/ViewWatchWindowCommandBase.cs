using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.Services;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.Commands
{
    /// <summary>
    /// Base class for ViewWatchWindow commands. For each type of watch window,
    /// there needs to be a (derived) object as all classes related to the command need to be 
    /// created once, regardless of how many times the watch window is actually viewed. 
    /// Also note that for some reason the command cannot be a singleton.
    /// </summary>
    internal abstract class ViewWatchWindowCommandBase : CommandButtonBase
    {

        /// <summary>
        /// We need to cache the windowManager because when invoking there is no
        /// access to it in commandmanager.
        /// </summary>
        protected IWindowManager m_windowManager;
        /// <summary>
        /// Key under which this command's window is looked up in the window manager, so a second
        /// invoke finds the existing window instead of building another.
        /// </summary>
        protected System.Guid m_toolWindowId;


        /// <summary>
        /// Abstract method for creating the view+presenter+model+service for each watch window type.
        /// Each singleton command derived from ViewWatchWidnowCommandBase must implement it.
        /// </summary>
        /// <returns></returns>
        protected abstract IToolWindow CreateWindowAndPresenter(WatchWindowInternal service);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="windowManager"></param>
        /// <param name="commandName"></param>
        internal ViewWatchWindowCommandBase(IWindowManager windowManager,
            string commandName, System.Guid id) : base(commandName)
        {
            // Kept because the window manager cannot be reached through the command manager at
            // invoke time.
            m_windowManager = windowManager;
            // The command starts enabled and with its tooltip shown; derived constructors set only
            // the text and image.
            m_enabled = true;
            m_toolTipEnabled = true;
            m_toolWindowId = id;
        }


        /// <summary>
        /// Execute the command
        /// </summary>
        protected override void ExecuteCore()
        {
            //check whether the target view already exists
            IToolWindow v = (IToolWindow)
                m_windowManager.GetToolWindow(m_toolWindowId);

            // If the window already exists, just bring it into focus.
            if (v != null)
            {
                ServiceManager.Instance.GetService(
                        typeof(Agilent.Vee.Ide.Services.SWatchWindowInternal));
                // An existing window is only activated; no second view, presenter or service is
                // built.
                v.Activate();

                return;
            }


            //get the inter-service, if not existing, it must be the first time
            //creating the watchwindow. Register it if so.
            WatchWindowInternal service = ServiceManager.Instance.GetService(
                typeof(Agilent.Vee.Ide.Services.SWatchWindowInternal))
                as WatchWindowInternal;
            // A null result means no watch window has been created yet in this process; the
            // service created here is then shared by every later watch window type.
            if (service == null)
            {
                service = new WatchWindowInternal();
                // Registered before the window is built so the presenter created next, and any
                // later watch window, get this same instance.
                ServiceManager.Instance.AddService(typeof(Agilent.Vee.Ide.Services.SWatchWindowInternal),
                        service);
            }

            //create watch window
            v = CreateWindowAndPresenter(service);
            // A newly created window is activated the same way as an existing one, so both paths
            // end with it focused.
            v.Activate();
        }
    }
}
