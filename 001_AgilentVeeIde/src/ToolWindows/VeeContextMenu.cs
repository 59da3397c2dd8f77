/*
 * Builds a tree-view context menu from a fixed set of commands. AddMenuItem creates each command's
 * MenuItem the first time it is asked for and keeps it in allMenuItems, so EnableMenuItem can
 * later find it by the same enum value. Each click handler hands the attached VeeTreeView to a
 * static VeeTreeGridView operation, or selects its expanded nodes. Set parentTreeView before the
 * menu is used: until then every handler returns without doing anything.
 */
using System;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// Callers choose which commands appear and in what order by calling AddMenuItem and
	/// AddSeparator in sequence.
	/// </summary>
	public class VeeContextMenu : ContextMenu
	{
        //the ContextMenu class does not provide a way to get MenuItems
        //This is annoying but we have to record all menu items here
        //I tried to get context menu from parent, but parent's property context menu

        //is the link menu. And only the node has information about the grid view 

        #region public enums
        public enum MenuItemIndex
        {
            /// <summary>
            /// Each value is both the command's id and its slot in allMenuItems, so the hard-coded
            /// indexes in AddMenuItem must stay equal to these values.
            /// </summary>
            Copy = 0,
            CopyNested,
            Delete,
            DeleteAll,
            SelectAll,
            AddWatch,
			Locate,
            Reference,
            /// <summary>
            /// Not a command but the slot count: with Copy at 0 it comes out as 8, the length of
            /// allMenuItems.
            /// </summary>
            ItemSize,
        }
        #endregion // public enums

        //constructor
        public VeeContextMenu(): base()
        {
            // Every slot starts null; a command that was never added stays null, and
            // EnableMenuItem then ignores it.
            allMenuItems = new MenuItem[(int)MenuItemIndex.ItemSize];
        }
        #region private data members
        /// <summary>
        /// The tree every command works on; it stays null until the property is set.
        /// </summary>
        private VeeTreeView m_parentTreeView;
        private MenuItem[] allMenuItems;
        #endregion // private data members
        #region public members
        public VeeTreeView parentTreeView
        {
            set { m_parentTreeView = value; }
            get { return m_parentTreeView; }
        }

        #endregion // public members

        #region public actions
        /// <summary>
        /// Deletes the tree's selected nodes through VeeTreeGridView.
        /// </summary>
        private void menuItemDelete_onClick(object sender, EventArgs e)
        {
            if(m_parentTreeView == null)
                return;
            VeeTreeGridView.DeleteSelectedTreeNodes(m_parentTreeView);
        }

        private void menuItemDeleteAll_onClick(object sender, EventArgs e)
        {
            if (m_parentTreeView == null)
                return;
            VeeTreeGridView.DeleteAllTreeNodes(m_parentTreeView);
        }

		private void menuItemLocate_onClick(object sender, EventArgs e)
		{
			if (m_parentTreeView == null)
				return;
			VeeTreeGridView.LocateDevice(m_parentTreeView);
		}

        private void menuItemCopy_onClick(object sender, EventArgs e)
        {
            if (m_parentTreeView == null)
                return;
            VeeTreeGridView.CopySelectedToClipBoard(m_parentTreeView);
        }

        private void menuItemCopyNested_onClick(object sender, EventArgs e)
        {
            if (m_parentTreeView == null)
                return;
            VeeTreeGridView.CopyNestedToClipBoard(m_parentTreeView);
        }

        private void menuItemSelectAll_onClick(object sender, EventArgs e)
        {
            if (m_parentTreeView == null)
                return;
            // Selection alone does not repaint, so Refresh follows to show the newly selected
            // nodes.
            m_parentTreeView.SelectAllExpanedNodes();
            m_parentTreeView.Refresh();
        }

        private void menuItemAddWatch_onClick(object sender, EventArgs e)
        {
            if (m_parentTreeView == null)
                return;
            VeeTreeGridView.AddSelectedNodeToWatch(m_parentTreeView);
        }
        /// <summary>
        /// Despite its name, this backs the Reference item: it opens find results for the selected
        /// node.
        /// </summary>
        private void menuItemAddWatch_onReference(object sender, EventArgs e)
        {
            if (m_parentTreeView == null)
                return;
            VeeTreeGridView.LaunchFindResultBySelectedNode(m_parentTreeView);
        }

        #endregion // public actions
        #region public members for handling context menu
        
        /// <summary>
        /// The item is created only when its slot is empty, so asking again reuses the same
        /// MenuItem object and keeps its handler and Enabled state. A value with no case, such as
        /// ItemSize, adds nothing.
        /// </summary>
        public void AddMenuItem(MenuItemIndex index)
        {
            //add the MenuItem 
            //and also record it to the allMenuItems array
            switch(index)
            {
                case MenuItemIndex.Copy:
                    // Slot 0 holds Copy, which also gets Ctrl+C as its shortcut; Delete uses Del
                    // and Select All uses Ctrl+A.
                    if(allMenuItems[0] == null)
                        allMenuItems[0] = new MenuItem("Copy",
                            new System.EventHandler(this.menuItemCopy_onClick), Shortcut.CtrlC);
                    MenuItems.Add(allMenuItems[0]);
                    break;
                case MenuItemIndex.CopyNested:
                    if(allMenuItems[1] == null)
                        allMenuItems[1] = new MenuItem("Copy Nested",
                            new System.EventHandler(this.menuItemCopyNested_onClick));
                    MenuItems.Add(allMenuItems[1]);
                    break;
                case MenuItemIndex.Delete:
                    if(allMenuItems[2] == null)
                        allMenuItems[2] = new MenuItem("Delete",
                            new System.EventHandler(this.menuItemDelete_onClick), Shortcut.Del);
                    MenuItems.Add(allMenuItems[2]);
                    break;
                case MenuItemIndex.DeleteAll:
                    if(allMenuItems[3] == null)
                        allMenuItems[3] = new MenuItem("Delete All",
                            new System.EventHandler(this.menuItemDeleteAll_onClick));
                    MenuItems.Add(allMenuItems[3]);
                    break;
				// Locate sits out of order in the switch, but its slot 6 still matches its enum
				// value.
				case MenuItemIndex.Locate:
					if (allMenuItems[6] == null)
						allMenuItems[6] = new MenuItem("Locate",
							new System.EventHandler(this.menuItemLocate_onClick));
					MenuItems.Add(allMenuItems[6]);
					break;
                case MenuItemIndex.SelectAll:
                    if(allMenuItems[4] == null)
                        allMenuItems[4] = new MenuItem("Select All",
                            new System.EventHandler(this.menuItemSelectAll_onClick), Shortcut.CtrlA);
                    MenuItems.Add(allMenuItems[4]);
                    break;
                case MenuItemIndex.AddWatch:
                    if(allMenuItems[5] == null)
                        allMenuItems[5] = new MenuItem("Add Watch",
                            new System.EventHandler(this.menuItemAddWatch_onClick));
                    MenuItems.Add(allMenuItems[5]);
                    break;
                case MenuItemIndex.Reference:
                    if (allMenuItems[7] == null)
                        allMenuItems[7] = new MenuItem("Reference",
                            new System.EventHandler(this.menuItemAddWatch_onReference));
                    MenuItems.Add(allMenuItems[7]);
                    break;
            }
        }

        //enable or disable a menu by its index
        public void EnableMenuItem(MenuItemIndex index, bool status)
        {
            // Enabling or disabling a command that was never added does nothing, because its slot
            // is still null.
            if(allMenuItems[(int)index] != null)
                allMenuItems[(int)index].Enabled = status;
        }

        //add a separator into the context menu
        public void AddSeparator()
        {
            // A "-" caption makes a separator line. It is created fresh each time and not
            // recorded, so it can't be enabled or disabled later.
            MenuItem tmpMenuItem = new MenuItem("-");
            MenuItems.Add(tmpMenuItem);
        }

        #endregion // public members
    }


}
