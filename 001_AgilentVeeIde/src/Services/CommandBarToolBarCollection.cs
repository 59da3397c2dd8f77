using System.Collections.Generic;
using Agilent.Vee.ObjectModel;

using aUI = ActiproSoftware.UIStudio;
using aBar = ActiproSoftware.UIStudio.Bar;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Gets and sets a collection of <see cref='ICommandBarToolBar'/> 
    /// </summary>
	internal class CommandBarToolBarCollection : ICommandBarToolBarCollection, IEnumerable<ICommandBarToolBar>
	{
        /// <summary>
        /// Holds the BarManager's live toolbar collection, which also contains the bar whose key
        /// equals m_mainMenuKey.
        /// </summary>
        private aBar.BarManagerDockableToolBarCollection m_actiproToolbars;
        private string m_mainMenuKey;
        private CommandCollection m_commands;

        /// <summary>
        /// Initializes a new instance of the CommandBarCollection class.
        /// </summary>
        /// <param name="actiproToolbars">Actipro's DockableToolBar collection.</param>
        internal CommandBarToolBarCollection(aBar.BarManagerDockableToolBarCollection actiproToolbars, string mainMenuKey, CommandCollection commands)
        {
            m_actiproToolbars = actiproToolbars;
            m_mainMenuKey = mainMenuKey;
            m_commands = commands;
        }

        /// <summary>
        /// Gets the command bar with the given name.  Accessing a command bar that doesn't exist will return null.  The name can't be the name of the menu.
        /// </summary>
        ICommandBarToolBar ICommandBarToolBarCollection.this[string name]
        {
            get
            {
                // A missing name gives null rather than throwing. The main menu bar and bars not
                // created by this wrapper also give null.
                aBar.DockableToolBar toolBar = m_actiproToolbars[name];
                if (toolBar != null && toolBar.Key != m_mainMenuKey)
                {
                    if (toolBar is ICommandBarToolBar) return (ICommandBarToolBar)toolBar;
                }

                return null;
            }
        }

        /// <summary>
        /// Adds a command bar with the given name.
        /// </summary>
        /// <param name="name">Name of the command bar.</param>
        /// <returns>A reference to the newly added <see cref='ICommandBarToolBar'/></returns>
        ICommandBarToolBar ICommandBarToolBarCollection.AddToolBar(string name)
        {
            // The new toolbar shares the manager's command collection, so its links resolve
            // against the same commands. Nothing here checks whether the name is already in use.
            CommandBarToolBar toolBar = new CommandBarToolBar(name, m_commands);
            m_actiproToolbars.Add(toolBar);
            return toolBar;
        }

        /// <summary>
        /// Removes a command bar with the given name.  Removing a command bar that doesn't exist will return null.
        /// </summary>
        /// <param name="name">Name of the command bar.</param>
        /// <returns>A reference to the newly removed <see cref='ICommandBarToolBar'/>.</returns>
        ICommandBarToolBar ICommandBarToolBarCollection.RemoveToolBar(string name)
        {
            // The indexer gives null for an unknown name, the main menu and bars not created by
            // this wrapper, so none of those is removed.
            ICommandBarToolBar toolBar = ((ICommandBarToolBarCollection)this)[name];
            if (toolBar == null)
            {
                return null;
            }

            m_actiproToolbars.Remove((aBar.DockableToolBar)toolBar);
            return toolBar;
        }

        #region IEnumerable<ICommandBarToolBar> Members

        /// <summary>
        /// Yields only bars that implement ICommandBarToolBar, so the main menu and any foreign
        /// bars are skipped.
        /// </summary>
        IEnumerator<ICommandBarToolBar> IEnumerable<ICommandBarToolBar>.GetEnumerator()
        {
            foreach (aBar.DockableToolBar tlBar in m_actiproToolbars)
            {
                ICommandBarToolBar cmdTlBar = tlBar as ICommandBarToolBar;
                if (cmdTlBar == null)
                {
                    continue;
                }
                yield return cmdTlBar;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ICommandBarToolBar>)this).GetEnumerator();
        }

        #endregion
    }
}
