using System;
using System.Diagnostics;
using Agilent.Vee.ObjectModel;

using aUI = ActiproSoftware.UIStudio;
using aBar = ActiproSoftware.UIStudio.Bar;
using ActiproSoftware.Drawing;

using Msg = Agilent.Vee.Ide.Properties.Resources;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Implements a <see cref='ICommandBarManager'/> using Actipro's BarManager.
    /// </summary>
    internal class CommandBarManager : SCommandBarManager, ICommandBarManager
    {
        /// <summary>
        /// Every wrapper below shares this one BarManager, so its Commands, MenuBar,
        /// DockableToolBars and PopupMenus collections must already exist when the constructor
        /// runs.
        /// </summary>
        private aBar.BarManager m_barManager;
        private CommandBarMenuBar m_mainMenuBar;
        private CommandCollection m_commands;
        private CommandBarToolBarCollection m_toolbars;
        private ICommandContextMenuCollection m_contextMenus;
        private BarCustomizeForm m_customizeForm;

        /// <summary>
        /// Initializes a new instance of the CommandBarManager class.
        /// </summary>
        /// <param name="barManager">Actipro BarManger</param>
        internal CommandBarManager(aBar.BarManager barManager)
        {
            m_barManager = barManager;
            // The renderer is fixed here, so any renderer set on the BarManager before this
            // constructor is replaced.
            m_barManager.Renderer = new aBar.Office2003BarRenderer(WindowsColorSchemeType.Office2003Blue);
            // The command wrapper is built first because the menu bar, toolbar and context menu
            // wrappers all take it and resolve their links through it.
            m_commands = new CommandCollection(m_barManager.Commands);
            m_mainMenuBar = new CommandBarMenuBar(m_barManager.MenuBar, m_commands);
            // The menu bar key is passed in so the toolbar lookup can refuse to hand out the main
            // menu as a toolbar.
            m_toolbars = new CommandBarToolBarCollection(m_barManager.DockableToolBars, m_barManager.MenuBar.Key, m_commands);
            m_contextMenus = new CommandContextMenuCollection(m_barManager, m_barManager.PopupMenus, m_commands);

            // One CommandUpdate event refreshes every command, not only the link that raised it;
            // see CommandUpdateHandler.
            m_barManager.CommandUpdate += new aBar.BarCommandLinkEventHandler(CommandUpdateHandler);

            // The built-in dialog is turned off so that entering customize mode opens
            // BarCustomizeForm through CustomizeModeChanged instead.
            m_barManager.BuiltInCustomizeDialogEnabled = false;            
            m_barManager.CustomizeModeChanged += new EventHandler(m_barManager_CustomizeModeChanged);
            m_barManager.CustomizeSelectedCommandLinkChanged += new aBar.BarCommandLinkEventHandler(m_barManager_CustomizeSelectedCommandLinkChanged);
        }

        /// <summary>
        /// Forwards the link selected during customization to the open dialog; when no dialog
        /// exists the change is ignored.
        /// </summary>
        void m_barManager_CustomizeSelectedCommandLinkChanged(object sender, aBar.BarCommandLinkEventArgs e)
        {
            if (m_customizeForm != null)
            {
                m_customizeForm.UpdateSelectedCommandLink(e.CommandLink);
            }
        }

        /// <summary>
        /// Entering default customize mode shows the dialog, creating it once and reusing it while
        /// the mode lasts. Any other mode drops the reference, so the next entry builds a new form.
        /// </summary>
        void m_barManager_CustomizeModeChanged(object sender, EventArgs e)
        {
            if (m_barManager.CustomizeMode == aBar.BarCustomizeMode.Default)
            {
                if (m_customizeForm == null)
                {
                    m_customizeForm = new BarCustomizeForm(m_barManager);
                    // The owner keeps the dialog above the main form and ties it to the main
                    // form's lifetime.
                    m_customizeForm.Owner = AppController.Controller.MainForm;
                }
                m_customizeForm.Show();
            }
            else
            {
                // Only the reference is cleared here; the form is neither closed nor disposed in
                // this handler.
                m_customizeForm = null;
            }
        }

        /// <summary>
        /// Calls UpdateState on every command that implements ICommand and skips plain Actipro
        /// commands. The cost grows with the size of the command collection on every update event.
        /// </summary>
        private void CommandUpdateHandler(object sender, aBar.BarCommandLinkEventArgs e)
        {
            foreach (aBar.BarCommand actiproCommand in m_barManager.Commands)
            {
                ICommand command = actiproCommand as ICommand;
                if (command != null)
                {
                    command.UpdateState();
                }
            }
        }

        /// <summary>
        /// Gets the main menu bar.
        /// </summary>
        public ICommandBarMenuBar MainMenuBar
        {
            get { return m_mainMenuBar; }
        }

        /// <summary>
        /// Gets the commands contained in the CommandBarManager.
        /// </summary>
        public ICommandCollection Commands
        {
            get { return m_commands; }
        }

        /// <summary>
        /// Gets the command bars contained in the CommandBarManager.
        /// </summary>
        public ICommandBarToolBarCollection Toolbars
        {
            get { return m_toolbars; }
        }

        /// <summary>
        /// Gets and sets whether command bars are allowed to be customized
        /// at run time.
        /// </summary>
        public bool CustomizeEnabled
        {
            get
            {
                return m_barManager.CustomizeEnabled;
            }
            set
            {
                // Writes only on a real change, so the component does no work when the value is
                // unchanged.
                if (m_barManager.CustomizeEnabled != value)
                {
                    m_barManager.CustomizeEnabled = value;
                }
            }
        }

        /// <summary>
        /// Raises the command associated with the given full name.  Useful for submenu links.
        /// </summary>
        /// <param name="fullName">Governs the full name as registered by the provider.</param>
        public void RaiseCommand(string fullName)
        {
            // An unknown name is traced and ignored rather than thrown, so callers can raise
            // optional submenu commands without checking first.
            if (!m_barManager.Commands.Contains(fullName))
            {
                Trace.WriteLine("Commands collection doesn't contain a command named: " + fullName);
                return;
            }

            aBar.BarCommand command = m_barManager.Commands[fullName];
            // A disabled command is dropped silently, so its handlers never run.
            if (command.Enabled)
            {
                m_barManager.RaiseCommand(command);
            }
        }

        /// <summary>
        /// Gets the context menus contained in the CommandBarManager.
        /// </summary>
        public ICommandContextMenuCollection ContextMenus
        {
            get { return m_contextMenus; }
        }
    }
}
