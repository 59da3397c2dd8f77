using System.Windows.Forms;

using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// Class derived from AppControllerBase for the run-only flavor: a main form that only hosts
    /// the display-driver site, no menus, toolbars or tool windows (WindowManagerRuntime), and
    /// the Instrument Manager as a dialog.
    /// </summary>
    internal class AppControllerRuntime : AppControllerBase
    {
        /// <summary>
        /// Singleton instance of this class.
        /// </summary>
        private static readonly AppControllerRuntime m_instance = new AppControllerRuntime();

        /// <summary>
        /// The presenter of the runtime Instrument Manager dialog.
        /// </summary>
        InstrumentManagerPresenter m_instrumentManagerPresenter;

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

            // The runtime Instrument Manager talks to the engine through the same service as the
            // IDE's tool window, but shows as a dialog.
            m_serviceContainer.AddService(typeof(SInstrumentManagerInternal), new InstrumentManagerInternal());
            m_instrumentManagerPresenter = InstrumentManagerPresenter.InitializeRuntimeInstrumentManagerPresenter();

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

        /// <summary>
        /// Shows the runtime Instrument Manager dialog over the main form, for the engine's
        /// "Init, Read and Write" request; returns how it was closed.
        /// </summary>
        internal DialogResult ShowInstrumentManagerDialog()
        {
            Form dialog = m_instrumentManagerPresenter.CreateRuntimeInstrumentManagerDialog();
            DialogResult result = dialog.ShowDialog(MainForm);
            // The Instrument Manager control outlives the dialog, for the next one.
            dialog.Controls.Clear();
            dialog.Dispose();
            return result;
        }
    }
}
