using System;
using System.Diagnostics;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Commands;
using System.Collections.ObjectModel;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// Builds main menu entries and their commands from parsed menu item descriptions.
    /// </summary>
    internal class MenuGenerator
    {
        private ICommandBarManager m_commandBarManager;
        private ICommandCollection m_commands;
        private IVeeObjectFactory m_veeObjectFactory;
        /// <summary>
        /// Prefix stripped from popup names so child commands get the category they have when run
        /// from the main menu.
        /// </summary>
        private readonly string m_mainMenuPrefix = "MainMenu.";

        public MenuGenerator(ICommandBarManager commandBarManager,
            IVeeObjectFactory veeObjectFactory)
        {
            m_commandBarManager = commandBarManager;

            // The command collection must exist before any menu item is added.
            Debug.Assert(null != commandBarManager.Commands);
            m_commands = commandBarManager.Commands;

            m_veeObjectFactory = veeObjectFactory;
        }

        #region Internal Methods
        /// <summary>
        /// Items with an insertion point go into an existing menu at that position; all others are
        /// appended to the main menu bar.
        /// </summary>
        internal void AddMenuItemsToMainMenu(Collection<MenuItemInfo> menuItems)
        {
            ICommandBar commandBar = m_commandBarManager.MainMenuBar;

            foreach (MenuItemInfo menuItemInfo in menuItems)
            {
                if (menuItemInfo.InsertionPoint != null)
                {
                    this.InsertMenuItem(menuItemInfo);
                }
                else
                {
                    AddMenuItem(menuItemInfo, commandBar.CommandLinks, commandBar.Name, false);
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds one item at the end of the given links; an item with children becomes a popup
        /// instead.
        /// </summary>
        private void AddMenuItem(MenuItemInfo menuItemInfo,
            ICommandLinkCollection commandLinks,
            string category,
            bool beginNewGroup)
        {
            if (menuItemInfo.ChildItems.Count > 0)
            {
                this.AddPopupMenuItem(menuItemInfo, commandLinks, category, beginNewGroup);
                return;
            }

            // Create-by-name items are rewritten into a create command whose argument is the
            // serialized object; "UserFunction" uses the user function command instead.
            if (menuItemInfo.IsCreateObjectByName)
            {
                menuItemInfo.ExecSel = MenuParser.CreateObjectLexeme + ":";
                if (menuItemInfo.ExecArg1 == "UserFunction")
                    menuItemInfo.ExecSel = "createUserFunction" + ":";

                // Replaces the object name, so this rewrite must happen only once per item.
                menuItemInfo.ExecArg1 = m_veeObjectFactory.GetSerializedObjectByName(menuItemInfo.ExecArg1);
            }

            ICommandButton commandLinkButton = null;
            // Command links reuse an already registered command found by full name; the cast fails
            // if that name is missing or is not a button.
            if (menuItemInfo.IsCommandLink)
            {
                // commandName should be
                // 1. formatted as xml string from menu.xml
                // 2. derived from FullName
                commandLinkButton = (ICommandButton)m_commands[menuItemInfo.FullName];
                commandLinkButton.Caption = menuItemInfo.Text;
                // A shortcut of zero means none, leaving any existing key binding on the command.
                if (0 != menuItemInfo.Shortcut)
                {
                    commandLinkButton.KeyBinding = menuItemInfo.Shortcut;
                }
            }
            else
            {
                commandLinkButton = new RoutedObjcCommand(category, menuItemInfo);
                // Add the command to our command collections
                // so that we can enable/disable them later.
                m_commands.AddButtonCommand(commandLinkButton);
            }
            ICommandLinkButton commandLink =
               commandLinks.AddButtonCommandLink(commandLinkButton);
            commandLink.BeginGroup = beginNewGroup;
        }

        /// <summary>
        /// Creates a popup command, links it, then adds its children in order.
        /// </summary>
        private void AddPopupMenuItem(MenuItemInfo menuItemInfo,
            ICommandLinkCollection commandLinks,
            string category,
            bool beginNewGroup)
        {
            // Create a new popup button command
            ICommandPopupButton commandLinkPopupButton
                    = m_commands.AddPopupButtonCommand(category
                    , menuItemInfo.Name, menuItemInfo.Text);

            if (0 != menuItemInfo.Shortcut)
            {
                commandLinkPopupButton.KeyBinding = menuItemInfo.Shortcut;
            }

            // Add a (main) popup command as a command link
            ICommandLinkPopupButton popupCommandLink =
                commandLinks.AddPopupButtonCommandLink(commandLinkPopupButton);
            popupCommandLink.BeginGroup = beginNewGroup;

            // Add all child commands to the popup commands created above.
            bool bNewGroup = false;
            // A separator is not added as an item; it only starts a new group at the next real
            // item, and several separators in a row act as one.
            foreach (MenuItemInfo childMenuItemInfo in menuItemInfo.ChildItems)
            {
                if (childMenuItemInfo.IsSeparator)
                {
                    bNewGroup = true;
                }
                else
                {
                    // We need to cut the "MainMenu" part otherwise it won't match
                    // the command if launched from the Main Menu.
                    string tempCategory = commandLinkPopupButton.FullName;
                    // For example "MainMenu.File" becomes "File"; this check is case sensitive.
                    if (tempCategory.StartsWith(m_mainMenuPrefix))
                    {
                        tempCategory = tempCategory.Substring(m_mainMenuPrefix.Length);
                    }

                    this.AddMenuItem(childMenuItemInfo, popupCommandLink.CommandLinks, tempCategory, bNewGroup);
                    bNewGroup = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Same as adding an item, but placed at the position named by its insertion point.
        /// </summary>
        private void InsertMenuItem(MenuItemInfo menuItemInfo)
        {
            if (menuItemInfo.ChildItems.Count > 0)
            {
                this.InsertPopupMenuItem(menuItemInfo);
                return;
            }
            // Check to see if we have to create this object by name.
            if (menuItemInfo.IsCreateObjectByName)
            {
                // Change it to be a CreateObject command.
                menuItemInfo.ExecSel = MenuParser.CreateObjectLexeme + ":";
                // Same rewrite as for appended items; the argument is replaced by the serialized
                // object.
                if (menuItemInfo.ExecArg1 == "UserFunction")
                    menuItemInfo.ExecSel = "createUserFunction" + ":";

                // Serialize it before continuing.
                // At this point, either we are passing this object to CreateObjectDialog to launch the editor,
                // or creating this object immediately by CreateObject/createUserFunction command.
                menuItemInfo.ExecArg1 = m_veeObjectFactory.GetSerializedObjectByName(menuItemInfo.ExecArg1);
            }

            string category;
            int insertIndex;
            ICommandLinkCollection commandLinks;

            this.GetInsertionPoint(menuItemInfo, out insertIndex, out category, out commandLinks);

            ICommandButton commandLinkButton = null;
            if (menuItemInfo.IsCommandLink)
            {
                commandLinkButton = (ICommandButton)m_commands[menuItemInfo.FullName];
                commandLinkButton.Caption = menuItemInfo.Text;
                if (0 != menuItemInfo.Shortcut)
                {
                    commandLinkButton.KeyBinding = menuItemInfo.Shortcut;
                }
            }
            else
            {
                commandLinkButton = new RoutedObjcCommand(category, menuItemInfo);
                // Add the command to our command collections
                // so that we can enable/disable them later.
                m_commands.AddButtonCommand(commandLinkButton);
            }

            // Minus one means the insertion point ends in "END" and the item is appended.
            if (-1 == insertIndex)
            {
                commandLinks.AddButtonCommandLink(commandLinkButton);
            }
            else
            {
                commandLinks.InsertButtonCommandLink(insertIndex, commandLinkButton);
            }
        }

        /// <summary>
        /// Popup version of inserting; children are still appended inside the new popup.
        /// </summary>
        private void InsertPopupMenuItem(MenuItemInfo menuItemInfo)
        {
            string category;
            int insertIndex;
            ICommandLinkCollection commandLinks;

            this.GetInsertionPoint(menuItemInfo, out insertIndex, out category, out commandLinks);

            // Create a new popup button command
            ICommandPopupButton commandLinkPopupButton
                    = m_commands.AddPopupButtonCommand(category 
                    , menuItemInfo.Name, menuItemInfo.Text);

            if (0 != menuItemInfo.Shortcut)
            {
                commandLinkPopupButton.KeyBinding = menuItemInfo.Shortcut;
            }

            // Add a (main) popup command as a command link
            ICommandLinkPopupButton popupCommandLink;
            if (-1 == insertIndex)
            {
                popupCommandLink = commandLinks.AddPopupButtonCommandLink(commandLinkPopupButton);
            }
            else
            {
                popupCommandLink = commandLinks.InsertPopupButtonCommandLink(insertIndex, commandLinkPopupButton);
            }

            // Add all child commands to the popup commands created above.
            bool bBeginNewGroup = false;
            foreach (MenuItemInfo childMenuItemInfo in menuItemInfo.ChildItems)
            {
                if (childMenuItemInfo.IsSeparator)
                {
                    bBeginNewGroup = true;
                }
                else
                {
                    // We need to cut the "MainMenu" part otherwise it won't match
                    // the command if launched from the Main Menu.
                    string tempCategory = popupCommandLink.Command.FullName;
                    // Unlike the append path, the prefix match here ignores case.
                    if (tempCategory.StartsWith(m_mainMenuPrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        tempCategory = tempCategory.Substring(m_mainMenuPrefix.Length);
                    }

                    this.AddMenuItem(childMenuItemInfo, popupCommandLink.CommandLinks, tempCategory, bBeginNewGroup);
                    bBeginNewGroup = false;
                }
            }
        }

        /// <summary>
        /// Walks the dotted insertion point to the link collection that will hold the new item and
        /// finds its index there.
        /// </summary>
        private void GetInsertionPoint(MenuItemInfo menuItemInfo,
            out int insertIndex, out string category,
            out ICommandLinkCollection parentLinkCollection)
        {
            insertIndex = -1;

            // The point must contain a dot; otherwise Substring gets minus one and throws.
            int lastIndexOfDot = menuItemInfo.InsertionPoint.LastIndexOf('.');
            // For example "MainMenu.Edit.Redo" gives category "Edit": the last part is dropped,
            // then the first.
            category = menuItemInfo.InsertionPoint.Substring(0, lastIndexOfDot);
            int indexOfDot = category.IndexOf('.');
            if (indexOfDot != -1)
            {
                category = category.Substring(indexOfDot + 1);
            }

            parentLinkCollection = m_commandBarManager.MainMenuBar.CommandLinks;

            string[] items = menuItemInfo.InsertionPoint.Split('.');
            // Each adjacent pair is looked up as "parent.name", e.g. "MainMenu.Edit", then
            // "Edit.Redo".
            for (int idx = 1; idx < items.Length; ++idx)
            {
                string parentName = items[idx - 1];
                string name = items[idx];

                // The names list could be with a few leading paths,
                // i.e. MainMenu.Edit.-.Redo, we need to ignore them.
                string fullName = String.Format("{0}.{1}", parentName, name);

                if (idx < items.Length - 1)
                {
                    // If this is not the last pair (parentName, name)
                    // then name should be the name of a parent commandlinkpopupbutton

                    ICommandLinkPopupButton linkPopupButton = (ICommandLinkPopupButton)parentLinkCollection[fullName];
                    // Every pair but the last must name an existing popup link; a missing or
                    // non-popup link throws.
                    parentLinkCollection = linkPopupButton.CommandLinks;
                }
                else
                {
                    // A last part of "END", in any case, keeps index minus one so the item is
                    // appended.
                    if (name.ToUpper() != "END")
                    {
                        // Otherwise, we need to find the index in the collection
                        // where this name belongs.
                        string indexName = category + "." + name;
                        // The new item goes before the named one; if that name is not found the
                        // returned index is used as is.
                        insertIndex = parentLinkCollection.IndexOf(indexName);
                    }
                }
            }
        }
    }
}
