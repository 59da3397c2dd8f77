/*
 * Adapts the Actipro menu bar to the IDE's ICommandBarMenuBar contract. Its links go through a
 * CommandLinkCollection that resolves against the CommandCollection shared with the toolbars and
 * context menus. Visibility is the Actipro Active flag.
 */
using Agilent.Vee.ObjectModel;

using aUI = ActiproSoftware.UIStudio;
using aBar = ActiproSoftware.UIStudio.Bar;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Implements a <see cref='ICommandBarMenuBar'/> using Actipro's MenuBar.
    /// </summary>
    internal class CommandBarMenuBar : ICommandBarMenuBar, ICommandBar
    {
        private aBar.MenuBar m_menuBar;
        private CommandLinkCollection m_commandLinks;

        /// <summary>
        /// Initializes a new instance of the CommandBarMenuBar.
        /// </summary>
        /// <param name="menuBar">Actipro menu bar.</param>
        internal CommandBarMenuBar(aBar.MenuBar menuBar, CommandCollection commands)
        {
            m_menuBar = menuBar;
            // Wrapping the Actipro link collection with the shared commands lets links added here
            // refer to commands registered through CommandBarManager.Commands.
            m_commandLinks = new CommandLinkCollection(m_menuBar.CommandLinks, commands);
        }

        public string Name
        {
            get { return m_menuBar.Key; }
        }

        public ICommandLinkCollection CommandLinks
        {
            get { return m_commandLinks; }
        }

        public bool Visible
        {
            get { return m_menuBar.Active; }
            set
            {
                // Active is written only when it changes, so setting the current value does
                // nothing.
                if (m_menuBar.Active != value)
                {
                    m_menuBar.Active = value;
                }
            }
        }

        void ICommandBar.UpdateLayout()
        {
            // Marks the bar for a new measure pass so that added, removed or hidden links are laid
            // out again.
            m_menuBar.Invalidate(ActiproSoftware.WinUICore.InvalidationLevels.Measure, ActiproSoftware.WinUICore.InvalidationTypes.All);
        }
    }
}
