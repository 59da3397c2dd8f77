using System.Windows.Forms;
using ActiproSoftware.UIStudio.Bar;
using ActiproSoftware.UIStudio.Dock;
using StatusBar = ActiproSoftware.UIStudio.Bar.StatusBar;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// The main window of the IDE. It hosts the display-driver site, in which the engine draws
    /// the program, and owns the bar manager (the menu bar keyed "MainMenu" and the toolbars),
    /// the dock manager of the tool windows and the status bar.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Initializes the main window around the site that the engine draws into.
        /// </summary>
        /// <param name="dispDriverSite">The display-driver site, filling the client area.</param>
        public MainForm(DispDriverSite dispDriverSite)
        {
            m_dispDriverSite = dispDriverSite;
            InitializeComponent();
        }

        /// <summary>
        /// Gets the bar manager of the menu bar and the toolbars.
        /// </summary>
        public BarManager BarManager
        {
            get { return m_barManager; }
        }

        /// <summary>
        /// Gets the dock manager of the tool windows.
        /// </summary>
        public DockManager DockManager
        {
            get { return m_dockManager; }
        }

        /// <summary>
        /// Gets the status bar along the bottom of the window.
        /// </summary>
        public StatusBar StatusBar
        {
            get { return m_statusBar; }
        }
    }
}
