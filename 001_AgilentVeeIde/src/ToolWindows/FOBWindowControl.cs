/*
 * Builds a browser panel from a category tree, a function list and a read-only description box,
 * topped by a row of action buttons whose context menu mirrors them. The control keeps no model of
 * its own: callers fill the tree and list through the public methods, which hand tree nodes back
 * as plain objects to pass in on later calls. User actions become events that carry the selected
 * node's key path, the tree's path separator and the selected item's key. Which buttons are
 * enabled is set by one 16-bit control word, and the context menu copies that state each time it
 * opens. Two flags link a user action to a later call: a drag in detail view marks that the
 * get/set menu is wanted, and a double-click in event-only mode arms a one-time confirmation
 * dialog.
 */
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Summary description for FOBWindowControl.
    /// </summary>
    public class FOBWindowControl : UserControl, IFOBWindowView
    {
        /// <summary>
        /// only the FOB and Help buttons are enabled
        /// </summary>
        private const ushort FOB_BTN_DISABLE = 0xC0;

        #region Fields

        /// <summary>
        /// Set to true when a drag starts in detail view and cleared by ShowContextMenu.
        /// GetContextMenuIsClicked reads it so the caller can tell whether that drag asked for the
        /// get/set menu.
        /// </summary>
        private bool m_isContextMenuOpened;
        /// <summary>
        /// Written only through the EventOnly setter and read only by the double-click handler,
        /// where it decides whether a confirmation should be armed.
        /// </summary>
        private bool m_eventOnly;
        /// <summary>
        /// A one-shot flag: a double-click sets it while m_eventOnly is true, and
        /// ShowEventHandlerMessage clears it after showing the dialog once.
        /// </summary>
        private bool m_isShowEventHandlerMessage;

        /// <summary>
        /// Owns the components built with a container argument in InitializeComponent (the context
        /// menus, the function image list and the tooltip), and Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView m_categoryTree;
        private System.Windows.Forms.RichTextBox m_functionInfo;
        private System.Windows.Forms.ImageList m_imageList;
        /// <summary>
        /// Treated as a ListView throughout: its SelectedItems is a
        /// ListView.SelectedListViewItemCollection, and its items carry Name keys.
        /// </summary>
        private IconListBox m_functionList;
        private System.Windows.Forms.ColumnHeader functionName;
        private System.Windows.Forms.SplitContainer m_splitContainerVer;
        private System.Windows.Forms.SplitContainer m_splitContainerHor;
        private System.Windows.Forms.ContextMenuStrip m_contextMenuStripFunction;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemCreateFormula;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemGet;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSet;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemCall;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSelect;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemEvent;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemDotNetBuilder;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemCopy;
        private System.Windows.Forms.ToolStripSeparator m_menuItemSeparator1;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFob;
        private System.Windows.Forms.ToolStripSeparator m_menuItemSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelp;
        private System.Windows.Forms.ContextMenuStrip m_contextMenuStripGetSet;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemGetFormula;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSetFormula;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;
        private System.Windows.Forms.Button m_buttonCreateFormula;
        private System.Windows.Forms.Button m_buttonGet;
        private System.Windows.Forms.Button m_buttonHelp;
        private System.Windows.Forms.Button m_buttonSet;
        private System.Windows.Forms.Button m_buttonCall;
        private System.Windows.Forms.Button m_buttonSelect;
        private System.Windows.Forms.Button m_buttonEvent;
        private System.Windows.Forms.Button m_buttonDotNetBuilder;
        private System.Windows.Forms.Button m_buttonCopy;
        private System.Windows.Forms.Button m_buttonFob;
        private System.Windows.Forms.PictureBox m_separator1;
        private System.Windows.Forms.PictureBox m_separator2;

        #endregion

        #region Events

        /// <summary>
        /// Raised after a tree selection changes. The arguments hold the key path and separator of
        /// the newly selected node.
        /// </summary>
        public event EventHandler<CategrotyTreeEventArgs> CategrotyTreeAfterSelect;

        /// <summary>
        /// Raised once per selected function-list item when the list selection changes, and only
        /// while a tree node is selected.
        /// </summary>
        public event EventHandler<FunctionListItemArgs> FunctionListItemSelected;

        /// <summary>
        /// Raised after a tree node expands. It reports the expanded node, which need not be the
        /// selected one.
        /// </summary>
        public event EventHandler<CategrotyTreeEventArgs> CategoryNodeExpanded;

        /// <summary>
        /// Raised by the Create Formula button and menu item, by a double-click, and by a drag when
        /// Get and Set are not both enabled.
        /// </summary>
        public event EventHandler<FunctionListItemArgs> CreateFormula;

        public event EventHandler<FunctionListItemArgs> CreateGetFormula;

        public event EventHandler<FunctionListItemArgs> CreateSetFormula;

        public event EventHandler<FunctionListItemArgs> CreateCall;

        public event EventHandler<FunctionListItemArgs> CreateSelect;

        public event EventHandler<FunctionListItemArgs> CreateEvent;

        /// <summary>
        /// The only action event that takes tree arguments. It is raised even when no function-list
        /// item is selected.
        /// </summary>
        public event EventHandler<CategrotyTreeEventArgs> CallDotNetBuilder;

        public event EventHandler<FunctionListItemArgs> CopyToClipboard;

        /// <summary>
        /// Raised once per selected item when help is asked for while a function-list item is
        /// selected.
        /// </summary>
        public event EventHandler<FunctionListItemArgs> CallHelp;

        /// <summary>
        /// Raised instead of CallHelp when a tree node is selected but no function-list item is.
        /// </summary>
        public event EventHandler CallF1Help;

        #endregion

        /// <summary>
        /// Builds the designer controls, wires every handler, loads the icon lists and finally sets
        /// the starting button state.
        /// </summary>
        public FOBWindowControl()
        {
            // Must run first, because every control field is null until it has run and all the
            // wiring below dereferences them.
            InitializeComponent();

            // add function handlers
            this.m_categoryTree.AfterSelect +=
                new TreeViewEventHandler(this.m_categoryTree_AfterSelect);
            // The list runs with MultiSelect off (see InitializeComponent), so the per-item loops
            // in the handlers raise at most one event per action.
            this.m_functionList.SelectedIndexChanged +=
                new EventHandler(this.m_functionList_SelectedIndexChanged);
            this.m_categoryTree.AfterExpand +=
                new TreeViewEventHandler(this.m_categoryTree_AfterExpand);

            // add button handlers
            this.m_buttonCreateFormula.Click +=
                new EventHandler(this.m_buttonCreateFormula_Click);
            this.m_buttonGet.Click +=
                new EventHandler(this.m_buttonGet_Click);
            this.m_buttonSet.Click +=
                new EventHandler(this.m_buttonSet_Click);
            this.m_buttonCall.Click +=
                new EventHandler(this.m_buttonCall_Click);
            this.m_buttonSelect.Click +=
                new EventHandler(this.m_buttonSelect_Click);
            this.m_buttonEvent.Click +=
                new EventHandler(this.m_buttonEvent_Click);
            this.m_buttonDotNetBuilder.Click +=
                new EventHandler(this.m_buttonDotNetBuilder_Click);
            this.m_buttonCopy.Click +=
                new EventHandler(this.m_buttonCopy_Click);
            this.m_buttonFob.Click +=
                new EventHandler(this.m_buttonFob_Click);
            this.m_buttonHelp.Click +=
                new EventHandler(this.m_buttonHelp_Click);
            // A double-click goes through the same HandleButtonClick path as Create Formula, after
            // the event-only check in its handler.
            this.m_functionList.DoubleClick +=
                new EventHandler(this.m_functionList_DoubleClick);

            // add mouse hover handlers
            this.m_buttonCreateFormula.MouseEnter +=
                new EventHandler(this.m_buttonCreateFormula_MouseEnter);
            this.m_buttonGet.MouseEnter +=
                new EventHandler(this.m_buttonGet_MouseEnter);
            this.m_buttonSet.MouseEnter +=
                new EventHandler(this.m_buttonSet_MouseEnter);
            this.m_buttonCall.MouseEnter +=
                new EventHandler(this.m_buttonCall_MouseEnter);
            this.m_buttonSelect.MouseEnter +=
                new EventHandler(this.m_buttonSelect_MouseEnter);
            this.m_buttonEvent.MouseEnter +=
                new EventHandler(this.m_buttonEvent_MouseEnter);
            this.m_buttonDotNetBuilder.MouseEnter +=
                new EventHandler(this.m_buttonDotNetBuilder_MouseEnter);
            this.m_buttonCopy.MouseEnter +=
                new EventHandler(this.m_buttonCopy_MouseEnter);
            this.m_buttonFob.MouseEnter +=
                new EventHandler(this.m_buttonFob_MouseEnter);
            this.m_buttonHelp.MouseEnter +=
                new EventHandler(this.m_buttonHelp_MouseEnter);

            // The tree gets its own new image list rather than m_imageList. The keys added here
            // are the imageKey values that AddRootToCategory and AddChildinCategory expect.
            // Magenta pixels in the bitmaps are drawn transparent.
            this.m_categoryTree.ImageList = new ImageList();
            this.m_categoryTree.ImageList.ImageSize = new Size(16, 16);
            this.m_categoryTree.ImageList.TransparentColor = Color.Magenta;

            this.m_categoryTree.ImageList.Images.Add("bmpCategory",
                Resources.bmpFolderClosed);
            this.m_categoryTree.ImageList.Images.Add("bmpAssembly",
                Resources.bmpAssembly);
            this.m_categoryTree.ImageList.Images.Add("bmpClass",
                Resources.bmpClass);
            this.m_categoryTree.ImageList.Images.Add("bmpEnum",
                Resources.bmpEnum);
            this.m_categoryTree.ImageList.Images.Add("bmpInterface",
                Resources.bmpInterface);
            this.m_categoryTree.ImageList.Images.Add("bmpNamespace",
                Resources.bmpNamespace);
            this.m_categoryTree.ImageList.Images.Add("bmpObject",
                Resources.bmpObject);
            this.m_categoryTree.ImageList.Images.Add("bmpStruct",
                Resources.bmpStruct);
            this.m_categoryTree.ImageList.Images.Add("bmpInstrument",
                Resources.bmpInstrument);
            this.m_categoryTree.ImageList.Images.Add("bmpDeviceInterface",
                Resources.bmpDeviceInterface);

            // Runs after InitializeComponent set TransparentColor to Transparent, so Magenta is
            // the value that stays. AddToFunctionList looks these keys up by name.
            this.m_imageList.TransparentColor = Color.Magenta;
            this.m_imageList.ImageSize = new Size(16, 16);

            this.m_imageList.Images.Add("bmpConst",
                Resources.bmpConst);
            this.m_imageList.Images.Add("bmpDmethod",
                Resources.bmpDmethod);
            this.m_imageList.Images.Add("bmpEnum",
                Resources.bmpEnum);
            this.m_imageList.Images.Add("bmpEvent",
                Resources.bmpEvent);
            this.m_imageList.Images.Add("bmpEventhnd",
                Resources.bmpEventhnd);
            this.m_imageList.Images.Add("bmpField",
                Resources.bmpField);
            this.m_imageList.Images.Add("bmpMethod",
                Resources.bmpMethod);
            this.m_imageList.Images.Add("bmpOledprop",
                Resources.bmpOledprop);
            this.m_imageList.Images.Add("bmpOleprop",
                Resources.bmpOleprop);
            this.m_imageList.Images.Add("bmpOlesprop",
                Resources.bmpOlesprop);
            this.m_imageList.Images.Add("bmpSfield",
                Resources.bmpSfield);
            this.m_imageList.Images.Add("bmpSmethod",
                Resources.bmpSmethod);
            this.m_imageList.Images.Add("bmpFunction",
                Resources.bmpFunction);
            this.m_imageList.Images.Add("bmpUserFunction",
                Resources.bmpUserFunction);

            // add context menu handlers
            this.m_contextMenuStripFunction.Opening += new CancelEventHandler(this.m_contextMenuStripFunction_Opening);
            // Each menu item calls the same helper as its matching button, so a button and its
            // menu item always raise the same event with the same arguments.
            this.m_menuItemCreateFormula.Click += new EventHandler(this.m_menuItemCreateFormula_Click);
            this.m_menuItemGet.Click += new EventHandler(this.m_menuItemGet_Click);
            this.m_menuItemSet.Click += new EventHandler(this.m_menuItemSet_Click);
            this.m_menuItemCall.Click += new EventHandler(this.m_menuItemCall_Click);
            this.m_menuItemSelect.Click += new EventHandler(this.m_menuItemSelect_Click);
            this.m_menuItemEvent.Click += new EventHandler(this.m_menuItemEvent_Click);
            this.m_menuItemDotNetBuilder.Click += new EventHandler(this.m_menuItemDotNetBuilder_Click);
            this.m_menuItemCopy.Click += new EventHandler(this.m_menuItemCopy_Click);
            this.m_menuItemFob.Click += new EventHandler(this.m_menuItemFob_Click);
            this.m_menuItemHelp.Click += new EventHandler(this.m_menuItemHelp_Click);

            // add context menu handlers of get set
            this.m_menuItemGetFormula.Click += new EventHandler(this.m_menuItemGetFormula_Click);
            // These two items belong to the separate get/set menu that ShowContextMenu opens after
            // a drag, not to the list's right-click menu.
            this.m_menuItemSetFormula.Click += new EventHandler(this.m_menuItemSetFormula_Click);

            //Init 
            m_isContextMenuOpened = false;
            // Both flags begin cleared, so no confirmation is pending until EventOnly is set and a
            // double-click happens.
            m_eventOnly = false;
            m_isShowEventHandlerMessage = false;
            //userDef drag Event
            this.m_functionList.ItemDrag += new ItemDragEventHandler(this.m_functionList_ItemDrag);

            //F1 Keydown event
            m_categoryTree.KeyDown += new KeyEventHandler(fobHelp_KeyDown);
            // F1 is caught on all three content panes, so help works whichever of them has focus.
            m_functionList.KeyDown += new KeyEventHandler(fobHelp_KeyDown);
            m_functionInfo.KeyDown += new KeyEventHandler(fobHelp_KeyDown);

            // 0xC0 sets only bits 0x0080 and 0x0040, which SetStatusOfButtons maps to the FOB and
            // Help buttons. All eight action buttons therefore start disabled until the caller
            // sends a new control word.
            SetStatusOfButtons(FOB_BTN_DISABLE);
        }

        /// <summary>
        /// whether to show only event handlers
        /// </summary>
        public bool EventOnly
        {
            // Write-only: the flag is read inside the control and has no getter.
            set
            {
                this.m_eventOnly = value;
            }
        }

        private void m_functionList_DoubleClick(object sender, EventArgs e)
        {
            // Returns without arming the confirmation when there is no selection collection to act
            // on.
            if (m_functionList.SelectedItems == null)
            {
                return;
            }

            if (m_eventOnly)
            {
                // Only arms the dialog here. The caller later runs ShowEventHandlerMessage to show
                // it, and that call clears the flag.
                m_isShowEventHandlerMessage = true;
            }

            HandleButtonClick(sender, CreateFormula);
        }

        private void m_categoryTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            HandleTreeViewEvent(sender, e, CategrotyTreeAfterSelect);
        }

        private void m_functionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call does not cause a null call.
            EventHandler<FunctionListItemArgs> handler = FunctionListItemSelected;
            if (handler != null && m_categoryTree.SelectedNode != null)
            {
                ListView.SelectedListViewItemCollection temp = m_functionList.SelectedItems;

                foreach (ListViewItem item in temp)
                {
                    // A null item gives an empty name here, whereas the help handlers pass null in
                    // the same case.
                    string itemName = item == null ? "" : item.Name;

                    // The path is built from node Name keys, not display text. For keys A, B, C
                    // nested under one another it is "A\B\C" under the default separator.
                    handler(sender,
                        new FunctionListItemArgs(
                            GetFullPathFromName(m_categoryTree.SelectedNode),
                            m_categoryTree.PathSeparator,
                            itemName));
                }
            }
        }

        private void m_categoryTree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            HandleTreeViewEvent(sender, e, CategoryNodeExpanded);
        }

        /// <summary>
        /// create formula
        /// </summary>
        /// <param name="sender">the instance containing the event data</param>
        /// <param name="e">an Object containing the data used to calling the event</param>
        private void m_buttonCreateFormula_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateFormula);
        }

        private void m_buttonGet_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateGetFormula);
        }

        private void m_buttonSet_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateSetFormula);
        }

        private void m_buttonCall_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateCall);
        }

        private void m_buttonSelect_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateSelect);
        }

        private void m_buttonEvent_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateEvent);
        }

        private void m_buttonDotNetBuilder_Click(object sender, EventArgs e)
        {
            // Unlike HandleButtonClick, this needs no function-list selection. It sends the
            // selected node's key path, separator and display text, and does nothing when no node
            // is selected.
            EventHandler<CategrotyTreeEventArgs> handler = CallDotNetBuilder;
            if (handler != null)
            {
                TreeNode node = m_categoryTree.SelectedNode;
                if (node != null)
                {
                    // node.TreeView is non-null here because the node came from SelectedNode, so
                    // it is attached to m_categoryTree.
                    handler(sender, new CategrotyTreeEventArgs(GetFullPathFromName(node), node.TreeView.PathSeparator, node.Text));
                }
            }
        }

        private void m_buttonCopy_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CopyToClipboard);
        }

        private void m_buttonFob_Click(object sender, EventArgs e)
        {
            // The button does not act on the window itself. It raises the named command through
            // the command bar service, so the command's own handler decides what happens.
            ICommandBarManager cbManger = ServiceManager.Instance.GetService(typeof(SCommandBarManager)) as ICommandBarManager;
            //close FOB window
            cbManger.RaiseCommand("Device.FunctionObjectBrowser");
        }

        private void m_buttonHelp_Click(object sender, EventArgs e)
        {
            //Bug Fix#64166 - if selected tree node is null, do not throw exception.
            if (m_categoryTree.SelectedNode == null)
            {
                return;
            }

            // Computed once and shared by every CallHelp raised in the loop below.
            string categoryTreePath = GetFullPathFromName(m_categoryTree.SelectedNode);

            ListView.SelectedListViewItemCollection itemList = m_functionList.SelectedItems;
            // With an item selected, CallHelp goes out per item. With none, the request falls back
            // to CallF1Help. If no tree node is selected, neither event is raised.
            if (itemList.Count > 0)
            {
                foreach (ListViewItem selectItem in itemList)
                {
                    string fullItemPath = selectItem == null ? null : selectItem.Name;

                    if (CallHelp != null)
                    {
                        CallHelp(sender,
                            new FunctionListItemArgs(
                                categoryTreePath,
                                m_categoryTree.PathSeparator,
                                fullItemPath));
                    }
                }
            }

            else if (CallF1Help != null)
            {
                CallF1Help(sender, new System.EventArgs());
            }
        }

        /// <summary>
        /// Repeats the help button's logic for F1. The key is not marked handled, so the focused
        /// control still gets it afterward.
        /// </summary>
        private void fobHelp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                if (m_categoryTree.SelectedNode == null)
                {
                    return;
                }

                string categoryTreePath = GetFullPathFromName(m_categoryTree.SelectedNode);

                ListView.SelectedListViewItemCollection itemList = m_functionList.SelectedItems;
                if (itemList.Count > 0)
                {
                    foreach (ListViewItem selectItem in itemList)
                    {
                        string fullItemPath = selectItem == null ? null : selectItem.Name;

                        if (CallHelp != null)
                        {
                            CallHelp(sender,
                                new FunctionListItemArgs(
                                    categoryTreePath,
                                    m_categoryTree.PathSeparator,
                                    fullItemPath));
                        }
                    }
                }
                else if (CallF1Help != null)
                {
                    CallF1Help(sender, new System.EventArgs());
                }
            }
        }

        //--------------------------context menu in function list----------------------
        /// <summary>
        /// generate the context menu
        /// </summary>
        /// <param name="sender">the instance containing the event data</param>
        /// <param name="e">an Object containing the data used to calling the event</param>
        private void m_contextMenuStripFunction_Opening(object sender, CancelEventArgs e)
        {
            this.m_menuItemCreateFormula.Enabled = this.m_buttonCreateFormula.Enabled;
            this.m_menuItemGet.Enabled = this.m_buttonGet.Enabled;
            this.m_menuItemSet.Enabled = this.m_buttonSet.Enabled;
            this.m_menuItemCall.Enabled = this.m_buttonCall.Enabled;
            this.m_menuItemSelect.Enabled = this.m_buttonSelect.Enabled;
            this.m_menuItemEvent.Enabled = this.m_buttonEvent.Enabled;
            this.m_menuItemDotNetBuilder.Enabled = this.m_buttonDotNetBuilder.Enabled;
            this.m_menuItemCopy.Enabled = this.m_buttonCopy.Enabled;
            this.m_menuItemFob.Enabled = this.m_buttonFob.Enabled;
            this.m_menuItemHelp.Enabled = this.m_buttonHelp.Enabled;
        }

        private void m_menuItemCreateFormula_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateFormula);
        }

        private void m_menuItemGet_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateGetFormula);
        }

        private void m_menuItemSet_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateSetFormula);
        }

        private void m_menuItemCall_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateCall);
        }

        private void m_menuItemSelect_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateSelect);
        }

        private void m_menuItemEvent_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateEvent);
        }

        private void m_menuItemDotNetBuilder_Click(object sender, EventArgs e)
        {
            // Same logic as the .NET Builder button: raised only with a selected tree node, and it
            // does not look at the function list.
            EventHandler<CategrotyTreeEventArgs> handler = CallDotNetBuilder;
            if (handler != null)
            {
                TreeNode node = m_categoryTree.SelectedNode;
                if (node != null)
                {
                    handler(sender, new CategrotyTreeEventArgs(GetFullPathFromName(node), node.TreeView.PathSeparator, node.Text));
                }
            }
        }

        private void m_menuItemCopy_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CopyToClipboard);
        }

        private void m_menuItemFob_Click(object sender, EventArgs e)
        {
            // Same command path as the FOB button, so the menu item and the button behave alike.
            ICommandBarManager cbManger = ServiceManager.Instance.GetService(typeof(SCommandBarManager)) as ICommandBarManager;
            //close FOB window
            cbManger.RaiseCommand("Device.FunctionObjectBrowser");
        }

        private void m_menuItemHelp_Click(object sender, EventArgs e)
        {
            //Bug Fix#65017 - if selected tree node is null, do not throw exception.
            if (m_categoryTree.SelectedNode == null)
            {
                return;
            }

            // Same branching as the help button and the F1 key: CallHelp per selected item,
            // otherwise CallF1Help, and nothing without a selected node.
            string categoryTreePath = GetFullPathFromName(m_categoryTree.SelectedNode);

            ListView.SelectedListViewItemCollection itemList = m_functionList.SelectedItems;
            if (itemList.Count > 0)
            {
                foreach (ListViewItem selectItem in itemList)
                {
                    string fullItemPath = selectItem == null ? null : selectItem.Name;

                    if (CallHelp != null)
                    {
                        CallHelp(sender,
                                 new FunctionListItemArgs(
                                 categoryTreePath,
                                 m_categoryTree.PathSeparator,
                                 fullItemPath));
                    }
                }
            }

            else if (CallF1Help != null)
            {
                CallF1Help(sender, new System.EventArgs());
            }

        }

        /// <summary>
        /// create get formula
        /// </summary>
        /// <param name="sender">the instance containing the event data</param>
        /// <param name="e">an Object containing the data used to calling the event</param>
        private void m_menuItemGetFormula_Click(object sender, EventArgs e)
        {
            // Reached from the get/set menu shown after a drag. The function-list selection still
            // decides which item the event names.
            HandleButtonClick(sender, CreateGetFormula);
        }

        private void m_menuItemSetFormula_Click(object sender, EventArgs e)
        {
            HandleButtonClick(sender, CreateSetFormula);
        }

        //----user drag and drop functionality
        private void m_functionList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Both Get and Set being enabled is what separates this case: the drag is handed to
            // the native side and may lead to the get/set menu. Any other state turns the drag
            // straight into a Create Formula request. If both are enabled but detail view is off,
            // the drag does nothing.
            if (m_buttonGet.Enabled && m_buttonSet.Enabled)
            {
                if (VeerunNativeMethods.isDetailView())
                {
                    // Set before the native drag begins, so the caller can see through
                    // GetContextMenuIsClicked that a choice is pending. ShowContextMenu clears it
                    // again.
                    m_isContextMenuOpened = true;
                    VeerunNativeMethods.echoBoxDoDragDrop();
                }
            }
            else
            {
                HandleButtonClick(sender, CreateFormula);
            }
        }

        //-----------------public interface--------------------------------

        public object AddRootToCategory(string nodeKey, string rootNodeText, string imageKey)
        {
            // Returns the TreeNode typed as object. Callers keep it as a handle for later calls. A
            // root whose key already exists is returned as it is, and its text and image stay
            // unchanged.
            return AddNode(m_categoryTree.Nodes, nodeKey, rootNodeText, imageKey);
        }

        public object AddChildinCategory(object rootNodeInView, string nodeKey, string childNodeText, string imageKey)
        {
            // The handle must be a TreeNode returned by an earlier add or lookup. It is
            // dereferenced without a null check.
            TreeNode rootNode = rootNodeInView as TreeNode;
            return AddNode(rootNode.Nodes, nodeKey, childNodeText, imageKey);
        }

        public void DeleteChildInCategoryByKey(object rootNodeInView, string childNodeKey)
        {
            TreeNode rootNode = rootNodeInView as TreeNode;
            if (rootNode != null)
            {
                // Removes only a direct child. A handle that is not a TreeNode is ignored.
                rootNode.Nodes.RemoveByKey(childNodeKey);
            }
        }

        public void DeleteAllChildren(object rootNodeInView)
        {
            // If the current selection lies anywhere under this root, it moves up to the root
            // before the children are cleared. Otherwise the tree would keep a removed node as its
            // selection. The walk starts at the selected node's parent, so a selected root leaves
            // the selection as it is.
            TreeNode rootNode = rootNodeInView as TreeNode;
            //QAR 60975, fix a null reference exception.
            if (m_categoryTree.SelectedNode != null)
            {
                //check if the selected node is a child of the root node to delete
                TreeNode currentNode = m_categoryTree.SelectedNode.Parent;
                while (currentNode != null)
                {
                    if (currentNode == rootNode) //children selected
                    {
                        // Setting SelectedNode raises AfterSelect, so listeners get
                        // CategrotyTreeAfterSelect for the root before its children go.
                        m_categoryTree.SelectedNode = rootNode;
                        break;
                    }
                    else
                    {
                        currentNode = currentNode.Parent;
                    }
                }
            }

            if (rootNode != null)
            {
                // Collapsing before Clear leaves the now-childless node closed, so it can be
                // expanded again once children are added back.
                if (rootNode.IsExpanded)
                {
                    rootNode.Collapse();
                }
                rootNode.Nodes.Clear();
            }
        }

        public void AddToFunctionList(string key, string itemText, string imageKey)
        {
            // The key becomes the item's Name, which the removal, help and action paths all use.
            // An imageKey not in m_imageList gives index -1, and the item shows no icon.
            this.m_functionList.Items.Add(key, itemText, m_imageList.Images.IndexOfKey(imageKey));
        }

        public void RemoveInFunctionList(string itemText)
        {
            // Matches on the item's Name, the key given to AddToFunctionList, not on its display
            // text.
            for (int i = 0; i < this.m_functionList.Items.Count; i++)
            {
                string itemName = this.m_functionList.Items[i].Name;
                if (itemName == itemText)
                {
                    this.m_functionList.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// remove the key, add newItemText with its imageKey to the end
        /// </summary>
        /// <param name="key"></param>
        /// <param name="newItemText"></param>
        public void RenameInFunctionList(string key, string newItemText, string imageKey)
        {
            // The item is removed by its old key and added again with the new text as both key and
            // text. This moves it to the end of the list and changes its key.
            RemoveInFunctionList(key);
            AddToFunctionList(newItemText, newItemText, imageKey);
        }

        public void ClearCategoryTree()
        {
            m_categoryTree.Nodes.Clear();
        }

        public void ClearFunctionList()
        {
            m_functionList.Items.Clear();
        }

        public void UpdateDescription(string funcString, string desc)
        {
            // The signature and the description are separated by one blank line. For "f(x)" and
            // "Returns y" the box shows "f(x)", an empty line, then "Returns y".
            m_functionInfo.Text = funcString + "\n\n" + desc;
        }

        /// <summary>
        /// Walks down one level per key, searching only direct children at each level and taking
        /// the first match. For ["A","B"] it finds root A, then A's child B. It returns null as
        /// soon as a level has no match, and the list must hold at least one key.
        /// </summary>
        public object GetNodeByKeyList(List<string> keylist)
        {
            // Don't search deeply because Microsoft claim that this basic find does not find
            // deeply nested nodes.
            TreeNode[] nodeList = m_categoryTree.Nodes.Find(keylist[0], false);
            if (nodeList.Length == 0)
            {
                return null;
            }

            for (int i = 1; i < keylist.Count; i++)
            {
                // Only nodeList[0] is followed, so when keys repeat among siblings the first one
                // found wins.
                nodeList = nodeList[0].Nodes.Find(keylist[i], false);
                if (nodeList.Length == 0)
                {
                    return null;
                }
            }

            return nodeList[0];
        }

        /// <summary>
        /// Despite the method name, Find matches the node key (Name), not the displayed text. Only
        /// direct children are searched, and the first match is returned.
        /// </summary>
        public object GetChildNodeNamed(object rootNodeInView, string childNodeName)
        {
            TreeNode rootNode = rootNodeInView as TreeNode;
	        // Don't search deeply because Microsoft claim that this basic find does not find
        	// deeply nested nodes.
            TreeNode[] nodeList = rootNode.Nodes.Find(childNodeName, false);
            if (nodeList.Length == 0)
            {
                return null;
            }
            return nodeList[0];
        }

        /// <summary>
        /// set the enabled of buttons
        /// </summary>
        /// <param name="controlWord">a 16-bit binary number, 1 for enabled, 0 for disabled.
        /// From the up to down, the 10 bits represent the states of the 10 buttons, Create Formula,
        /// Get, Set, Call, Select, Event, .Net Builder, Copy, FOB, and Help respectively.</param>
        public void SetStatusOfButtons(ushort controlWord)
        {
            // Bits run from 0x8000 down to 0x0040, one per button. Convert.ToBoolean gives true
            // for any nonzero result. For example, 0xC0 enables only FOB and Help, and 0xFFC0
            // enables all ten buttons. The low six bits are ignored.
            m_buttonCreateFormula.Enabled = Convert.ToBoolean(controlWord & 0x8000);
            m_buttonGet.Enabled = Convert.ToBoolean(controlWord & 0x4000);
            m_buttonSet.Enabled = Convert.ToBoolean(controlWord & 0x2000);
            m_buttonCall.Enabled = Convert.ToBoolean(controlWord & 0x1000);
            m_buttonSelect.Enabled = Convert.ToBoolean(controlWord & 0x0800);
            m_buttonEvent.Enabled = Convert.ToBoolean(controlWord & 0x0400);
            m_buttonDotNetBuilder.Enabled = Convert.ToBoolean(controlWord & 0x0200);
            m_buttonCopy.Enabled = Convert.ToBoolean(controlWord & 0x0100);
            m_buttonFob.Enabled = Convert.ToBoolean(controlWord & 0x0080);
            m_buttonHelp.Enabled = Convert.ToBoolean(controlWord & 0x0040);
        }

        public void SelectItemInFunctionList(int index)
        {
            // An index outside 0..Count-1 is ignored without an error. An index in range is added
            // to the selection, and the list's own change event then raises
            // FunctionListItemSelected.
            if (index < m_functionList.Items.Count && index >= 0)
            {
                this.m_functionList.SelectedIndices.Add(index);
            }
        }

        public void SelectItemInRootOfCategoryTree(int index)
        {
            if (index < m_categoryTree.Nodes.Count && index >= 0)
            {
                // Setting SelectedNode raises AfterSelect, so a programmatic selection reports
                // CategrotyTreeAfterSelect just as a click does.
                this.m_categoryTree.SelectedNode = m_categoryTree.Nodes[index];
            }
        }

        //--------create tooltipText for each function button-------

        private void m_buttonCreateFormula_MouseEnter(object sender, EventArgs e)
        {
            // RemoveAll clears the tooltip of every control first, so at most one button holds a
            // tooltip after this runs. A disabled button sets no new tooltip on hover.
            if (m_buttonCreateFormula.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonCreateFormula, Resources.ButtonCreateFormula_ToolTipText);
            }
        }

        private void m_buttonGet_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonGet.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonGet, Resources.ButtonGet_ToolTipText);
            }
        }

        private void m_buttonSet_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonSet.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonSet, Resources.ButtonSet_ToolTipText);
            }
        }

        private void m_buttonCall_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonCall.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonCall, Resources.ButtonCall_ToolTipText);
            }
        }

        private void m_buttonSelect_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonSelect.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonSelect, Resources.ButtonSelect_ToolTipText);
            }
        }

        private void m_buttonEvent_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonEvent.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonEvent, Resources.ButtonEvent_ToolTipText);
            }
        }

        private void m_buttonDotNetBuilder_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonDotNetBuilder.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonDotNetBuilder, Resources.ButtonDotNetBuilder_ToolTipText);
            }
        }

        private void m_buttonCopy_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonCopy.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonCopy, Resources.ButtonCopy_ToolTipText);
            }
        }

        private void m_buttonFob_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonFob.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonFob, Resources.ButtonFob_ToolTipText);
            }
        }

        private void m_buttonHelp_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonHelp.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonHelp, Resources.ButtonHelp_ToolTipText);
            }
        }

        public void UpdateTitle(string titleName)
        {
            // The window manager is fetched on each call and the caption is set on the FOB tool
            // window.
            IWindowManager wMgr = ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManager;

            // Only the empty string picks the default title from resources. Null does not equal
            // "", so it is passed on as the caption.
            if (titleName == "")
            {
                wMgr.GetToolWindow(ToolWindowId.FOBWindow).Caption = Resources.FOBWindow_Title;
            }
            else
            {
                wMgr.GetToolWindow(ToolWindowId.FOBWindow).Caption = titleName;
            }
        }

        public bool isRootNodeSelected(string rootNodeKey)
        {
            // Compares the selected node's key with rootNodeKey and ignores depth, so a nested
            // node with the same key also gives true. It is false when nothing is selected.
            return m_categoryTree.SelectedNode != null && m_categoryTree.SelectedNode.Name == rootNodeKey;
        }

        public void ExpandAllCategoryTree()
        {
            // After expanding everything, the selection goes to the last child of the last child
            // of the last root. The tree must have at least one root, or the index cnt - 1 is -1.
            m_categoryTree.ExpandAll();
            int cnt = m_categoryTree.Nodes.Count;
            TreeNode lastSelectNode = m_categoryTree.Nodes[cnt - 1].LastNode;
            if (lastSelectNode != null)
            {
                // If that last child has no children, LastNode is null and the selection is
                // cleared.
                m_categoryTree.SelectedNode = lastSelectNode.LastNode;
            }
        }

        /// <summary>
        /// when m_functionList is dragged, it is hand for it
        /// </summary>
        public void ShowContextMenu()
        {
            // Show returns without waiting for a choice, so the flag is cleared as soon as the
            // menu is on screen. The get/set items then raise their events through their own click
            // handlers.
            m_contextMenuStripGetSet.Show(MousePosition);
            m_isContextMenuOpened = false;
        }

        public bool GetContextMenuIsClicked()
        {
            // True only between a detail-view drag and the next ShowContextMenu call.
            return m_isContextMenuOpened;
        }

        public bool ShowEventHandlerMessage()
        {
            // Returns true at once when no confirmation is armed. Otherwise it shows an OK/Cancel
            // question titled with the parent's text, clears the flag and returns true only for
            // OK.
            bool isOk = false;
            if (m_isShowEventHandlerMessage)
            {
                DialogResult dlgResult = MessageBox.Show(Resources.EventHandlerMessage, this.Parent.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                isOk = (dlgResult == DialogResult.OK);
                m_isShowEventHandlerMessage = false;
            }
            else
            {
                isOk = true;
            }

            return isOk;
        }

        public void ShowAlreadyExistsMessage(string functionName)
        {
            // The warning text is the front resource, the function name and the back resource
            // joined in that order, with the parent control's text as the caption.
            MessageBox.Show(Resources.AlreadyExistMessageFront + functionName + Resources.AlreadyExistMessageBack,
                this.Parent.Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);
        }


        //-----------------private-----------------------
        /// <summary>
        /// add a node to a node collection if it does not already exist
        /// </summary>
        private TreeNode AddNode(TreeNodeCollection collection, string key, string nodeText, string imageKey)
        {
            // Looks up the key first so a duplicate add returns the existing node and adds
            // nothing. An empty imageKey gives index -1 for both the normal and the selected
            // image. A non-empty one sets both images to that key.
            if (collection.IndexOfKey(key) == -1)
            {
                if (imageKey.Length == 0)
                {
                    return collection.Add(key, nodeText, -1, -1);
                }
                else
                {
                    return collection.Add(key, nodeText, imageKey, imageKey);
                }
            }

            return (TreeNode)collection[collection.IndexOfKey(key)];
        }

        /// <summary>
        /// get path of node
        /// </summary>
        /// <param name="node">tree node</param>
        /// <returns>full path of node</returns>
        private string GetFullPathFromName(TreeNode node)
        {
            // Climbs parents and puts each parent's Name and the separator in front. For C under B
            // under A with separator "\", this gives "A\B\C". It uses Name keys where
            // TreeNode.FullPath uses Text, so the key path stays the same even if labels change.
            // The node must be in a tree, because node.TreeView is read.
            string fullpath = node.Name;
            TreeNode parent = node.Parent;
            while (parent != null)
            {
                fullpath = parent.Name + node.TreeView.PathSeparator + fullpath;
                parent = parent.Parent;
            }

            return fullpath;
        }

        /// <summary>
        /// Shared by the action buttons, their menu items, double-click and drag. Nothing is raised
        /// unless a tree node is selected. The tree path is computed once, and one event goes out
        /// per selected list item, carrying that item's Name.
        /// </summary>
        private void HandleButtonClick(object sender, EventHandler<FunctionListItemArgs> eventHandler)
        {
            //CQ#58532 Fix: function is not written into vee when selected function in the functionBox, double clicking the function.
            if (m_categoryTree.SelectedNode == null ||
                m_functionList.SelectedItems == null)
            {
                return;
            }

            EventHandler<FunctionListItemArgs> handler = eventHandler;
            if (handler != null)
            {
                string dotNetName =
                        GetFullPathFromName(m_categoryTree.SelectedNode);

                ListView.SelectedListViewItemCollection temp = m_functionList.SelectedItems;
                foreach (ListViewItem item in temp)
                {
                    handler(sender,
                        new FunctionListItemArgs(
                            dotNetName,
                            m_categoryTree.PathSeparator,
                            item.Name));
                }
            }
        }

        /// <summary>
        /// Reports e.Node rather than SelectedNode, so an expand event names the node that expanded
        /// even when another node is selected. The two-argument constructor leaves out the node
        /// text.
        /// </summary>
        private void HandleTreeViewEvent(object sender, TreeViewEventArgs e, EventHandler<CategrotyTreeEventArgs> eventHandler)
        {
            EventHandler<CategrotyTreeEventArgs> handler = eventHandler;
            if (handler != null)
            {
                handler(sender,
                    new CategrotyTreeEventArgs(
                        GetFullPathFromName(e.Node), e.Node.TreeView.PathSeparator));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed components on the container are released here. Child controls are
            // disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: row 0 of the table holds the button strip, and row 1 holds a vertical
        /// split with the category tree on one side and a horizontal split on the other, with the
        /// function list above the description box. The right-click menu is attached only to the
        /// function list. Layout is suspended while controls are added and resumed at the end, so
        /// the arrangement is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOBWindowControl));
            this.m_categoryTree = new System.Windows.Forms.TreeView();
            this.m_contextMenuStripFunction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_menuItemCreateFormula = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemGet = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSet = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemCall = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemEvent = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemDotNetBuilder = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemFob = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_functionInfo = new System.Windows.Forms.RichTextBox();
            this.m_splitContainerVer = new System.Windows.Forms.SplitContainer();
            this.m_splitContainerHor = new System.Windows.Forms.SplitContainer();
            this.m_functionList = new Agilent.Vee.Ide.ToolWindows.IconListBox();
            this.functionName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_contextMenuStripGetSet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_menuItemGetFormula = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSetFormula = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_buttonCreateFormula = new System.Windows.Forms.Button();
            this.m_buttonGet = new System.Windows.Forms.Button();
            this.m_buttonSet = new System.Windows.Forms.Button();
            this.m_buttonCall = new System.Windows.Forms.Button();
            this.m_buttonSelect = new System.Windows.Forms.Button();
            this.m_buttonEvent = new System.Windows.Forms.Button();
            this.m_buttonDotNetBuilder = new System.Windows.Forms.Button();
            this.m_buttonCopy = new System.Windows.Forms.Button();
            this.m_separator1 = new System.Windows.Forms.PictureBox();
            this.m_buttonFob = new System.Windows.Forms.Button();
            this.m_separator2 = new System.Windows.Forms.PictureBox();
            this.m_buttonHelp = new System.Windows.Forms.Button();
            this.m_contextMenuStripFunction.SuspendLayout();
            this.m_splitContainerVer.Panel1.SuspendLayout();
            this.m_splitContainerVer.Panel2.SuspendLayout();
            this.m_splitContainerVer.SuspendLayout();
            this.m_splitContainerHor.Panel1.SuspendLayout();
            this.m_splitContainerHor.Panel2.SuspendLayout();
            this.m_splitContainerHor.SuspendLayout();
            this.m_contextMenuStripGetSet.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            this.m_flowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator2)).BeginInit();
            this.SuspendLayout();
            // 
            // m_categoryTree
            // 
            resources.ApplyResources(this.m_categoryTree, "m_categoryTree");
            this.m_categoryTree.HideSelection = false;
            this.m_categoryTree.Name = "m_categoryTree";
            this.m_categoryTree.ShowNodeToolTips = true;
            // 
            // m_contextMenuStripFunction
            // 
            this.m_contextMenuStripFunction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemCreateFormula,
            this.m_menuItemGet,
            this.m_menuItemSet,
            this.m_menuItemCall,
            this.m_menuItemSelect,
            this.m_menuItemEvent,
            this.m_menuItemDotNetBuilder,
            this.m_menuItemCopy,
            this.m_menuItemSeparator1,
            this.m_menuItemFob,
            this.m_menuItemSeparator2,
            this.m_menuItemHelp});
            this.m_contextMenuStripFunction.Name = "m_contextMenuStripFunction";
            resources.ApplyResources(this.m_contextMenuStripFunction, "m_contextMenuStripFunction");
            // 
            // m_menuItemCreateFormula
            // 
            this.m_menuItemCreateFormula.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpCreateFormula;
            resources.ApplyResources(this.m_menuItemCreateFormula, "m_menuItemCreateFormula");
            this.m_menuItemCreateFormula.Name = "m_menuItemCreateFormula";
            // 
            // m_menuItemGet
            // 
            this.m_menuItemGet.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpGetFormula;
            resources.ApplyResources(this.m_menuItemGet, "m_menuItemGet");
            this.m_menuItemGet.Name = "m_menuItemGet";
            // 
            // m_menuItemSet
            // 
            this.m_menuItemSet.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpSetFormula;
            resources.ApplyResources(this.m_menuItemSet, "m_menuItemSet");
            this.m_menuItemSet.Name = "m_menuItemSet";
            // 
            // m_menuItemCall
            // 
            this.m_menuItemCall.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpCall;
            resources.ApplyResources(this.m_menuItemCall, "m_menuItemCall");
            this.m_menuItemCall.Name = "m_menuItemCall";
            // 
            // m_menuItemSelect
            // 
            this.m_menuItemSelect.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpRenameCall;
            resources.ApplyResources(this.m_menuItemSelect, "m_menuItemSelect");
            this.m_menuItemSelect.Name = "m_menuItemSelect";
            // 
            // m_menuItemEvent
            // 
            this.m_menuItemEvent.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpAddEvent;
            resources.ApplyResources(this.m_menuItemEvent, "m_menuItemEvent");
            this.m_menuItemEvent.Name = "m_menuItemEvent";
            // 
            // m_menuItemDotNetBuilder
            // 
            this.m_menuItemDotNetBuilder.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpDotNetBuilder;
            resources.ApplyResources(this.m_menuItemDotNetBuilder, "m_menuItemDotNetBuilder");
            this.m_menuItemDotNetBuilder.Name = "m_menuItemDotNetBuilder";
            // 
            // m_menuItemCopy
            // 
            this.m_menuItemCopy.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpEditCopy;
            resources.ApplyResources(this.m_menuItemCopy, "m_menuItemCopy");
            this.m_menuItemCopy.Name = "m_menuItemCopy";
            // 
            // m_menuItemSeparator1
            // 
            this.m_menuItemSeparator1.Name = "m_menuItemSeparator1";
            resources.ApplyResources(this.m_menuItemSeparator1, "m_menuItemSeparator1");
            // 
            // m_menuItemFob
            // 
            this.m_menuItemFob.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpFunction;
            resources.ApplyResources(this.m_menuItemFob, "m_menuItemFob");
            this.m_menuItemFob.Name = "m_menuItemFob";
            // 
            // m_menuItemSeparator2
            // 
            this.m_menuItemSeparator2.Name = "m_menuItemSeparator2";
            resources.ApplyResources(this.m_menuItemSeparator2, "m_menuItemSeparator2");
            // 
            // m_menuItemHelp
            // 
            this.m_menuItemHelp.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpHelpContents;
            resources.ApplyResources(this.m_menuItemHelp, "m_menuItemHelp");
            this.m_menuItemHelp.Name = "m_menuItemHelp";
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_imageList, "m_imageList");
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_functionInfo
            // 
            this.m_functionInfo.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.m_functionInfo, "m_functionInfo");
            this.m_functionInfo.Name = "m_functionInfo";
            this.m_functionInfo.ReadOnly = true;
            // 
            // m_splitContainerVer
            // 
            resources.ApplyResources(this.m_splitContainerVer, "m_splitContainerVer");
            this.m_splitContainerVer.Name = "m_splitContainerVer";
            // 
            // m_splitContainerVer.Panel1
            // 
            this.m_splitContainerVer.Panel1.Controls.Add(this.m_categoryTree);
            // 
            // m_splitContainerVer.Panel2
            // 
            this.m_splitContainerVer.Panel2.Controls.Add(this.m_splitContainerHor);
            // 
            // m_splitContainerHor
            // 
            resources.ApplyResources(this.m_splitContainerHor, "m_splitContainerHor");
            this.m_splitContainerHor.Name = "m_splitContainerHor";
            // 
            // m_splitContainerHor.Panel1
            // 
            this.m_splitContainerHor.Panel1.Controls.Add(this.m_functionList);
            // 
            // m_splitContainerHor.Panel2
            // 
            this.m_splitContainerHor.Panel2.Controls.Add(this.m_functionInfo);
            // 
            // m_functionList
            // 
            this.m_functionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.functionName});
            this.m_functionList.ContextMenuStrip = this.m_contextMenuStripFunction;
            resources.ApplyResources(this.m_functionList, "m_functionList");
            this.m_functionList.FullRowSelect = true;
            this.m_functionList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_functionList.HideSelection = false;
            this.m_functionList.MultiSelect = false;
            this.m_functionList.Name = "m_functionList";
            this.m_functionList.SmallImageList = this.m_imageList;
            this.m_functionList.UseCompatibleStateImageBehavior = false;
            this.m_functionList.View = System.Windows.Forms.View.Details;
            // 
            // functionName
            // 
            resources.ApplyResources(this.functionName, "functionName");
            // 
            // m_contextMenuStripGetSet
            // 
            this.m_contextMenuStripGetSet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemGetFormula,
            this.m_menuItemSetFormula});
            this.m_contextMenuStripGetSet.Name = "m_contextMenuStripGetSet";
            resources.ApplyResources(this.m_contextMenuStripGetSet, "m_contextMenuStripGetSet");
            // 
            // m_menuItemGetFormula
            // 
            this.m_menuItemGetFormula.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpGetFormula;
            resources.ApplyResources(this.m_menuItemGetFormula, "m_menuItemGetFormula");
            this.m_menuItemGetFormula.Name = "m_menuItemGetFormula";
            // 
            // m_menuItemSetFormula
            // 
            this.m_menuItemSetFormula.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpSetFormula;
            resources.ApplyResources(this.m_menuItemSetFormula, "m_menuItemSetFormula");
            this.m_menuItemSetFormula.Name = "m_menuItemSetFormula";
            // 
            // m_tableLayoutPanel
            // 
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.m_splitContainerVer, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutPanel, 0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // 
            // m_flowLayoutPanel
            // 
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonCreateFormula);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonGet);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonSet);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonCall);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonSelect);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonEvent);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonDotNetBuilder);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonCopy);
            this.m_flowLayoutPanel.Controls.Add(this.m_separator1);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonFob);
            this.m_flowLayoutPanel.Controls.Add(this.m_separator2);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonHelp);
            resources.ApplyResources(this.m_flowLayoutPanel, "m_flowLayoutPanel");
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            // 
            // m_buttonCreateFormula
            // 
            this.m_buttonCreateFormula.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonCreateFormula, "m_buttonCreateFormula");
            this.m_buttonCreateFormula.Image = global::Agilent.Vee.Ide.Properties.Resources.pngCreateFormula;
            this.m_buttonCreateFormula.Name = "m_buttonCreateFormula";
            this.m_buttonCreateFormula.UseVisualStyleBackColor = true;
            // 
            // m_buttonGet
            // 
            this.m_buttonGet.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonGet, "m_buttonGet");
            this.m_buttonGet.Image = global::Agilent.Vee.Ide.Properties.Resources.pngGetFormula;
            this.m_buttonGet.Name = "m_buttonGet";
            this.m_buttonGet.UseVisualStyleBackColor = true;
            // 
            // m_buttonSet
            // 
            this.m_buttonSet.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonSet, "m_buttonSet");
            this.m_buttonSet.Image = global::Agilent.Vee.Ide.Properties.Resources.pngSetFormula;
            this.m_buttonSet.Name = "m_buttonSet";
            this.m_buttonSet.UseVisualStyleBackColor = true;
            // 
            // m_buttonCall
            // 
            this.m_buttonCall.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonCall, "m_buttonCall");
            this.m_buttonCall.Image = global::Agilent.Vee.Ide.Properties.Resources.pngCall;
            this.m_buttonCall.Name = "m_buttonCall";
            this.m_buttonCall.UseVisualStyleBackColor = true;
            // 
            // m_buttonSelect
            // 
            this.m_buttonSelect.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonSelect, "m_buttonSelect");
            this.m_buttonSelect.Image = global::Agilent.Vee.Ide.Properties.Resources.pngRenameCall;
            this.m_buttonSelect.Name = "m_buttonSelect";
            this.m_buttonSelect.UseVisualStyleBackColor = true;
            // 
            // m_buttonEvent
            // 
            this.m_buttonEvent.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonEvent, "m_buttonEvent");
            this.m_buttonEvent.Image = global::Agilent.Vee.Ide.Properties.Resources.pngAddEvent;
            this.m_buttonEvent.Name = "m_buttonEvent";
            this.m_buttonEvent.UseVisualStyleBackColor = true;
            // 
            // m_buttonDotNetBuilder
            // 
            this.m_buttonDotNetBuilder.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonDotNetBuilder, "m_buttonDotNetBuilder");
            this.m_buttonDotNetBuilder.Image = global::Agilent.Vee.Ide.Properties.Resources.pngDotNetBuilder;
            this.m_buttonDotNetBuilder.Name = "m_buttonDotNetBuilder";
            this.m_buttonDotNetBuilder.UseVisualStyleBackColor = true;
            // 
            // m_buttonCopy
            // 
            this.m_buttonCopy.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonCopy, "m_buttonCopy");
            this.m_buttonCopy.Image = global::Agilent.Vee.Ide.Properties.Resources.pngEditCopy;
            this.m_buttonCopy.Name = "m_buttonCopy";
            this.m_buttonCopy.UseVisualStyleBackColor = true;
            // 
            // m_separator1
            // 
            this.m_separator1.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpSeparator;
            resources.ApplyResources(this.m_separator1, "m_separator1");
            this.m_separator1.Name = "m_separator1";
            this.m_separator1.TabStop = false;
            // 
            // m_buttonFob
            // 
            this.m_buttonFob.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonFob, "m_buttonFob");
            this.m_buttonFob.Image = global::Agilent.Vee.Ide.Properties.Resources.pngFunction;
            this.m_buttonFob.Name = "m_buttonFob";
            this.m_buttonFob.UseVisualStyleBackColor = true;
            // 
            // m_separator2
            // 
            this.m_separator2.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpSeparator;
            resources.ApplyResources(this.m_separator2, "m_separator2");
            this.m_separator2.Name = "m_separator2";
            this.m_separator2.TabStop = false;
            // 
            // m_buttonHelp
            // 
            this.m_buttonHelp.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonHelp, "m_buttonHelp");
            this.m_buttonHelp.Image = global::Agilent.Vee.Ide.Properties.Resources.pngHelpContents;
            this.m_buttonHelp.Name = "m_buttonHelp";
            this.m_buttonHelp.UseVisualStyleBackColor = true;
            // 
            // FOBWindowControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "FOBWindowControl";
            this.m_contextMenuStripFunction.ResumeLayout(false);
            this.m_splitContainerVer.Panel1.ResumeLayout(false);
            this.m_splitContainerVer.Panel2.ResumeLayout(false);
            this.m_splitContainerVer.ResumeLayout(false);
            this.m_splitContainerHor.Panel1.ResumeLayout(false);
            this.m_splitContainerHor.Panel2.ResumeLayout(false);
            this.m_splitContainerHor.ResumeLayout(false);
            this.m_contextMenuStripGetSet.ResumeLayout(false);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_flowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_separator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
