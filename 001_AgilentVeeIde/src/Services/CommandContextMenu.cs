using Agilent.Vee.ObjectModel;
using System.Windows.Forms;
using System.Drawing;

using aUI = ActiproSoftware.UIStudio;
using aBar = ActiproSoftware.UIStudio.Bar;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Implements a <see cref='ICommandContextMenu'/> using Actipro's PopupMenu.
    /// </summary>
    internal class CommandContextMenu : aBar.PopupMenu, ICommandContextMenu
    {
        /// <summary>
        /// Subclasses PopupMenu so the collection can cast popup entries back to
        /// ICommandContextMenu.
        /// </summary>
        private CommandLinkCollection m_commandLinks;

        /// <summary>
        /// Initializes a new instance of the CommandContextMenu class.
        /// </summary>
        /// <param name="actiProBarManager">Actipro BarManager.</param>
        /// <param name="name">Name of the ContextMenu.</param>
        internal CommandContextMenu(aBar.BarManager actiProBarManager, string name, CommandCollection commands)
            : base(actiProBarManager, name)
        {
            // Wraps the base class CommandLinks so links added here appear in this popup.
            m_commandLinks = new CommandLinkCollection(CommandLinks, commands);
        }

        /// <summary>
        /// The context menu name is the Actipro Key given at construction.
        /// </summary>
        string ICommandContextMenu.Name
        {
            get { return Key; }
        }

        ICommandLinkCollection ICommandContextMenu.CommandLinks
        {
            get 
            {
                return m_commandLinks;
            }
        }

        /// <summary>
        /// Explicit members cannot be reached through the class, so this forwards to the inherited
        /// Show.
        /// </summary>
        void ICommandContextMenu.Show(Control ownerControl, Point point)
        {
            base.Show(ownerControl, point);   
        }
    }
}
