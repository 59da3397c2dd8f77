using System.Windows.Forms;

using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// Class derived from AppControllerBase for the run-only flavor: a main form that only hosts
    /// the display-driver site, no menus, toolbars or tool windows (WindowManagerRuntime).
    /// </summary>
    internal class AppControllerRuntime : AppControllerBase
    {
        /// <summary>
        /// Singleton instance of this class.
        /// </summary>
        private static readonly AppControllerRuntime m_instance = new AppControllerRuntime();

        /// <summary>
        /// Private constructor for singleton pattern.
        /// </summary>
        private AppControllerRuntime()
        {
        }

        /// <summary>
        /// Singleton instance of the derived AppController class.
        /// </summary>
        public static new AppControllerBase Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Initialize the main form of the app: the display-driver site fills it.
        /// </summary>
        /// <param name="dispDriverSite">The main window dispatch driver.</param>
        /// <param name="flavor">The flavor to ship.</param>
        protected override Form InitMainForm(DispDriverSite dispDriverSite, int flavor)
        {
            Form mainForm = new Form();
            dispDriverSite.Dock = DockStyle.Fill;
            mainForm.Controls.Add(dispDriverSite);
            mainForm.Text = ProductInfo.GetFullProductName(flavor);
            mainForm.Icon = Properties.Resources.iconVeeRuntime;
            return mainForm;
        }

        /// <summary>
        /// Custom init function for the app.
        /// </summary>
        protected override void CustomInitApp(DispDriverSite dispDriverSite, string[] args)
        {
            // Licensing is checked first, before any service is set up.
            VeerunNativeMethods.veeCheckLicensing();

            InitializeBaseServices();

            IDebugger debugger = (IDebugger)m_serviceContainer.GetService(typeof(SDebugger));
            debugger.RunStateChanged += HandleRunStateChanged;

            // The engine's Instrument Manager calls reach the runtime presenter's dialogs through the
            // same service as the IDE's tool window.
            m_serviceContainer.AddService(typeof(SInstrumentManagerInternal), new InstrumentManagerInternal());
            InstrumentManagerPresenter.InitializeRuntimeInstrumentManagerPresenter();

            bool runInBackground;
            string extraArg = PreprocessCommandLineArgs(args, out runInBackground);
            VeerunNativeMethods.veerunInitialize(dispDriverSite.Handle, extraArg, runInBackground);
        }

        /// <summary>
        /// The run-only flavor has no tool windows: the window manager creates none.
        /// </summary>
        protected override IWindowManager InitWindowManager()
        {
            return new WindowManagerRuntime(MainForm);
        }
    }
}
