/*
 * Adapts Actipro's popup menu collection to the IDE's ICommandContextMenuCollection. New menus are
 * CommandContextMenu objects built with the bar manager and the shared CommandCollection, so their
 * links resolve the same commands as the menu bar and toolbars. Each one is added to the Actipro
 * collection and returned as the interface. Lookup by name and enumeration both see only popups
 * that implement ICommandContextMenu, so other popup menus in the same Actipro collection stay
 * hidden. An unknown name raises an error instead of returning null.
 */
using System;
using System.Collections.Generic;
using Agilent.Vee.ObjectModel;

using aUI = ActiproSoftware.UIStudio;
using aBar = ActiproSoftware.UIStudio.Bar;
using Msg = Agilent.Vee.Ide.Properties.Resources;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Gets and sets a collection of <see cref='ICommandContextMenu'/> 
    /// </summary>
	internal class CommandContextMenuCollection : ICommandContextMenuCollection, IEnumerable<ICommandContextMenu>
	{
        private aBar.PopupMenuCollection m_actiproPopupMenus;
        private CommandCollection m_commands;
        /// <summary>
        /// Kept because the PopupMenu base constructor of each new CommandContextMenu needs the
        /// owning bar manager.
        /// </summary>
        private aBar.BarManager m_actiProBarManager;

        /// <summary>
        /// Initializes a new instance of the CommandContextMenuCollection class.
        /// </summary>
        /// <param name="actiproPopupMenus">Actipro's PopupMenu collection.</param>
        internal CommandContextMenuCollection(aBar.BarManager actiProBarManager, aBar.PopupMenuCollection actiproPopupMenus, CommandCollection commands)
        {
            m_actiProBarManager = actiProBarManager;
            m_actiproPopupMenus = actiproPopupMenus;
            m_commands = commands;
        }

        /// <summary>
        /// Gets the ContextMenu with the given name.  Accessing a context menu that doesn't exist throws an ArgumentException.
        /// </summary>
        ICommandContextMenu ICommandContextMenuCollection.this[string name]
        {
            get
            {
                // Contains is tested before the name indexer, and a popup that exists but is not
                // an ICommandContextMenu is reported the same way as a missing one.
                if (!(m_actiproPopupMenus.Contains(name) && (m_actiproPopupMenus[name] is ICommandContextMenu)))
                {
                    string msg = string.Format(Msg.CmdBar_ContextMenuDoesntExistFmt1, name);
                    throw new ArgumentException(msg, "name");
                }

                // At this point the cast cannot fail, because the condition above already checked
                // the type.
                return (ICommandContextMenu)m_actiproPopupMenus[name];
            }
        }

        ICommandContextMenu ICommandContextMenuCollection.AddContextMenu(string name, ICommandBarManager commandBarManager)
        {
            CommandContextMenu contextMenu = new CommandContextMenu(m_actiProBarManager, name, m_commands);
            // The menu is registered under its name, which is the key the indexer and Actipro use
            // to find it later.
            m_actiproPopupMenus.Add(contextMenu);
            return contextMenu;
        }

        #region IEnumerable<ICommandContextMenu> Members

        /// <summary>
        /// Filtering happens lazily while the caller iterates, and no separate copy of the menus is
        /// made.
        /// </summary>
        IEnumerator<ICommandContextMenu> IEnumerable<ICommandContextMenu>.GetEnumerator()
        {
            foreach (aBar.PopupMenu popupMenu in m_actiproPopupMenus)
            {
                ICommandContextMenu cmdContextMenu = popupMenu as ICommandContextMenu;
                if (cmdContextMenu == null)
                {
                    continue;
                }
                yield return cmdContextMenu;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator reuses the filtered generic one, so both give the same
            // items.
            return ((IEnumerable<ICommandContextMenu>)this).GetEnumerator();
        }

        #endregion
    }
}
