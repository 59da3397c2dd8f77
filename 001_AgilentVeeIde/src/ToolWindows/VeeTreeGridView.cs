using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Agilent.Vee.VeerunInterop;


namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Composite control used to create a Grid View
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(VeeTreeGridView))]
    public class VeeTreeGridView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="imageList">ImageList</param>
        public VeeTreeGridView(VeeContextMenu veeContextMenu, int windowtab, ImageList imageList)
        {
            // InitializeComponent must run first because it creates the header and tree that the
            // following lines wire together.
            InitializeComponent();
            this.SizeChanged += new EventHandler(VeeTreeGridView_SizeChanged);
            // The header's boundary fractions are passed on to the tree so rows draw their columns
            // at the same positions.
            veeListHeadCtrl.columWidthChanged += new VeeListHeadCtrl.ColumnWidthChangeEventHandler(veeListHeadCtrl_columWidthChanged);
            m_veeTreeView.ParentVeeTreeGridView = this;
            m_veeTreeView.VeeListHeadCtrl = this.veeListHeadCtrl;
            m_veeTreeView.ImageList = imageList;
            // A null menu leaves the tree's own context menu in place.
            if (veeContextMenu != null) 
            {
                veeContextMenu.parentTreeView = m_veeTreeView;
                m_veeTreeView.ContextMenu = veeContextMenu;
            }
            m_watchWindowTab = windowtab;
        }

        void veeListHeadCtrl_columWidthChanged(object sender, VTLHeaderEventArgs e)
        {
            this.m_veeTreeView.ColumnWidthPercentage = e.ColumnWidthPercentage;
        }

        private void VeeTreeGridView_SizeChanged(object sender, EventArgs e)
        {
            Size size = ((VeeTreeGridView)sender).Size;
            // Width is held to at least 80 px. Setting Size raises SizeChanged again, and that
            // second call lays out with the corrected width, so this one returns.
            if (size.Width < 80)
            {
                size.Width = 80;
                Size = size;
                return;
            }
            // For a 248x269 control with a 23 px header, the header is 242x23 at (1,1) and the
            // tree 242x241 at (1,24).
            int headPixelWidth = size.Width - 6;
            int headPixelHeight = this.veeListHeadCtrl.Height;
            this.veeListHeadCtrl.Size = new Size(headPixelWidth, headPixelHeight);
            this.m_veeTreeView.Size = new Size(size.Width - 6, size.Height - this.veeListHeadCtrl.Height - 5);
            this.veeListHeadCtrl.Bounds = new Rectangle(new Point(1, 1), this.veeListHeadCtrl.Size);
            this.m_veeTreeView.Bounds = new Rectangle(new Point(1, this.veeListHeadCtrl.Height + 1), this.m_veeTreeView.Size);
        }

        VeeTreeView m_veeTreeView;
        VeeListHeadCtrl veeListHeadCtrl;

        /// <summary>
        /// The unique tab page of the WatchWindow which the instance acts as
        /// </summary>
		int m_watchWindowTab;

        /// <summary>
        /// Methods used to separate function of the ProbeLog and general Watch Window
        /// </summary>
        public virtual bool AllowNodesDeletedByUser() 
        {
            // Deletion by the user is refused here. A subclass returns true to allow it.
            return false;
        }

        public int WindowTab
        {
            get { return m_watchWindowTab; }
        }

        /// <summary>
        /// Get the currently selected node
        /// </summary>
        /// <returns>The currently selected node</returns>
        public TreeNode SelectedNode()
        {
            return m_veeTreeView.SelectedNode;
        }

        /// <summary>
        /// Get the VeeTreeView instance from the GridView
        /// </summary>
        /// <returns>VeeTreeView instance</returns>
        public VeeTreeView VeeTreeView
        {
            get { return m_veeTreeView; }
        }

        /// <summary>
        /// Add a node to its parent node list
        /// </summary>
        /// <param name="parentTreeNode">parentTreeNode</param>
        /// <param name="name">name</param>
        /// <param name="value">value</param>
        /// <param name="type">type</param>
        public VeeTreeNode AddNode(VeeTreeNode parentTreeNode, string name, string value, string type, bool readOnly, NodeDataContainerType dataType, IconType iconIndex)
        {
            VeeTreeView v = this.VeeTreeView;
            VeeTreeNode vn = new VeeTreeNode(name, value, type, readOnly, dataType, iconIndex);
            if (parentTreeNode == null)
            {
                AddNodeByAlphabeticOrder(v.Nodes, vn);
            }
            else
            {
                AddNodeByAlphabeticOrder(parentTreeNode.Nodes, vn);
            }
            return vn;
        }

        /// <summary>
        /// Get a optional root node by its name
        /// </summary>
        /// <param name="nodeName">node name</param>
        /// <returns>VeeTreeNode (null if the node does not exsit</returns>
        public VeeTreeNode GetOptionalRootNodeName(string nodeName)
        {
            VeeTreeView v = this.VeeTreeView;
            // Find matches node Name (the key), not Text, searches top-level nodes only, and the
            // first match wins.
            TreeNode[] nodesRtn = v.Nodes.Find(nodeName, false);
            if (nodesRtn.Length > 0)
            {
                return (VeeTreeNode)nodesRtn[0];
            }
            return null;
        }


        /// <summary>
        /// delete all top-level nodes and their children
        /// </summary>
        public void DeleteAllNodes()
        {
            VeeTreeView v = this.VeeTreeView;
            // Selection is cleared before the nodes go, and edit controls are hidden afterwards,
            // so neither keeps a removed node.
            v.DeselectAll();
            v.Nodes.Clear();
            v.HideEditControls();
            if (this.VeeTreeView.CanTypeinName)
            {
                this.VeeTreeView.EnableTypeinName();
            }
        }

        /// <summary>
        /// delete a child node under its parent node
        /// </summary>
        /// <param name="parentNode">parent Node</param>
        /// <param name="childNodeName">child Node name</param>
        public void DeleteChildNode(VeeTreeNode parentNode, string childNodeName)
        {
            if (parentNode.Nodes == null)
            {
                return;
            }
            // IndexOfKey matches Name and returns -1 when absent, so a missing child removes
            // nothing. The selection is still pruned below.
            int index = parentNode.Nodes.IndexOfKey(childNodeName);
            if (index >= 0 && index < parentNode.Nodes.Count)
            {
                TreeNode nodeRemove = parentNode.Nodes[index];
                parentNode.Nodes.RemoveAt(index);
            }

            this.VeeTreeView.RemoveDeletedNodeFromSelection();
        }

        /// <summary>
        /// delete a root node
        /// </summary>
        /// <param name="nodeName">node name</param>
        public void DeleteRootNode(string nodeName)
        {
            VeeTreeView v = this.VeeTreeView;
            int index = v.Nodes.IndexOfKey(nodeName);
            if (index >= 0 && index < v.Nodes.Count)
            {
                TreeNode nodeRemove = (TreeNode)v.Nodes[index];
                v.Nodes.RemoveAt(index);
            }
            this.VeeTreeView.RemoveDeletedNodeFromSelection();
        }

        /// <summary>
        /// Expand a node
        /// </summary>
        /// <param name="node">VeeTreeNode</param>
        public void ExpandNode(VeeTreeNode node)
        {
            node.Expand();
        }

        #region VeeTreeGridView interop with Vee core

        /// <summary>
        /// After user finished in-place editing of the node content, Set the value accordingly
        /// </summary>
        /// <param name="modifiedNode">VeeTreeNode</param>
        /// <param name="newValue">new Value</param>
        /// <param name="contenType">Indicating wether name or value</param>
        internal void SetContentOnNode(VeeTreeNode modifiedNode, string newValue, VeeTextBox.ContentType contenType)
        {
            if (contenType == VeeTextBox.ContentType.Value)
            {
                SetValueOnNode(modifiedNode, newValue);
            }
            else
            {
                SetNameOnNode(modifiedNode, newValue);
            }
        }

        private void SetNameOnNode(VeeTreeNode modifiedNode, string newValue)
        {
            // An unchanged name makes no native call.
            if (modifiedNode.Name.Equals(newValue))
            {
                return;
            }

            // Duplicates are checked only among siblings, or among top-level nodes for a root
            // node.
            TreeNodeCollection twodesNC = this.VeeTreeView.Nodes;
            if (modifiedNode.Parent != null)
            {
                twodesNC = modifiedNode.Parent.Nodes;
            }
            if (string.IsNullOrEmpty(newValue) || twodesNC.Find(newValue, false).Length > 0)
            {
                string more = "'" + newValue + "' has already been watched!";
                if (string.IsNullOrEmpty(newValue))
                {
                    more = "Variable name can not be empty!";
                }
                MessageBox.Show(more, "Invalid name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string orignalVarName = null;
            // The node is not renamed in place. A named node is removed here, while an unnamed one
            // stays and null is passed as the old name.
            if (modifiedNode.Name.Length != 0)
            {
                orignalVarName = modifiedNode.Name.Substring(0);
                twodesNC.Remove(modifiedNode);
            }

            VeerunNativeMethods.WatchVariablesWindowEditvarName(orignalVarName, newValue);
        }

        private void SetValueOnNode(VeeTreeNode modifiedNode, string newValue)
        {
            // An unchanged value skips native validation entirely.
            if (modifiedNode.Value.Equals(newValue))
            {
                return;
            }

            String formattedValue = null;
            string fullPath = modifiedNode.FullPath;
            int valueLength ;
            string separator = modifiedNode.TreeView.PathSeparator;
            // This is a two-step native exchange: validate and report the formatted length, then
            // fill a buffer of that capacity. The node's Value changes only on success; on failure
            // it keeps its old text.
            bool isValid = VeerunNativeMethods.WatchWindowValueChangedGetIsValidAndLength(fullPath, separator, modifiedNode.Name, newValue, out valueLength, WindowTab);
            if (isValid)
            {
                StringBuilder formattedVarVal = new StringBuilder(valueLength);
                VeerunNativeMethods.WatchWindowGetFormattedValue(fullPath, separator, modifiedNode.Name, formattedVarVal, valueLength, WindowTab);
                formattedValue = formattedVarVal.ToString();
                modifiedNode.Value = formattedValue;
            }
            else
            {

                MessageBox.Show("'"+newValue+"' is not a valid value", "Invalid value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                VeerunNativeMethods.WatchWindowSendLeftMouseUpMessageToActiveView();
            }
        }

        internal bool SetNodeValueLimits(VeeTreeNode modifiedNode)
        {
            return VeerunNativeMethods.WatchWindowSetValueLimits(modifiedNode.FullPath, modifiedNode.TreeView.PathSeparator, modifiedNode.Name, WindowTab);
        }

        /// <summary>
        /// Delete items from the TTV
        /// </summary>
        /// <param name="treeView">TreeView</param>
        internal static void DeleteSelectedTreeNodes(VeeTreeView treeView)
        {
            treeView.BeginUpdate();      //lock the update of the TreeView
            // A selected node whose ancestor was removed earlier in this loop has a null TreeView
            // and is skipped, as are nodes with an empty name.
            for (int i = treeView.SelectedNodes.Count - 1; i >= 0; --i)
            {
                VeeTreeNode node = treeView.SelectedNodes[i];
                VeeTreeNode parentNode = node.Parent as VeeTreeNode;
                if (node.TreeView != null && node.Name.Length != 0)
                {     
                    string fullPath = node.FullPath;
                    string separator = node.TreeView.PathSeparator;
                    VeerunNativeMethods.WatchWindowDeleteNode(fullPath, separator, node.Name, treeView.ParentVeeTreeGridView.WindowTab);
                    treeView.Nodes.Remove(node);
                    // A parent emptied by this loop is removed too, unless it is selected itself.
                    // A selected parent is handled by its own iteration.
                    if (parentNode != null && parentNode.Nodes.Count == 0 && parentNode.Selected == false)//means all children are deleted
                    {
                        treeView.Nodes.Remove(parentNode);//the scalar are gone, lets delete it
                    }
                }
            }
            treeView.DeselectAll();
            treeView.EndUpdate();     //re-open the update for TreeView
        }

        /// <summary>
        /// Delete all ele from the TTV
        /// </summary>
        /// <param name="treeView">TreeView</param>
        internal static void DeleteAllTreeNodes(VeeTreeView treeView)
        {
            // Only the native side is told. The tree nodes are not removed here.
            VeerunNativeMethods.WatchWindowDeleteAll(treeView.ParentVeeTreeGridView.WindowTab);
        }

        internal static void LocateDevice(VeeTreeView treeView)
        {
            // The selection must hold at least one node.
            VeeTreeNode node = treeView.SelectedNodes[0];
            string fullPath = node.FullPath;
            string separator = node.TreeView.PathSeparator;
            VeerunNativeMethods.WatchWindowLocateDevice(fullPath, separator, node.Name, treeView.ParentVeeTreeGridView.WindowTab);
        }

        internal static void CopySelectedToClipBoard(VeeTreeView treeView) 
        {
            // With nothing selected, the clipboard is left untouched.
            if (treeView.SelectedNodes.Count <= 0)
            {
                return;
            }
            StringBuilder content = new StringBuilder();
            // Lines come out in reverse selection order, one per node as name, tab, value, tab,
            // type, newline; for example "x\t3\tInt32\n".
            for (int i = treeView.SelectedNodes.Count - 1; i >= 0; --i)
            {
                VeeTreeNode node = treeView.SelectedNodes[i];
                content.Append(node.Name +"\t"+ node.Value +"\t"+node.Type+"\n");
            }
            SetTextToClipBoard(content.ToString());
        }

        internal static void CopyNestedToClipBoard(VeeTreeView treeView) 
        {
            treeView.BeginUpdate();      //lock the update of the TreeView
            
            StringBuilder content = new StringBuilder();
            for (int i = treeView.SelectedNodes.Count - 1; i >= 0; --i)
            {
                VeeTreeNode node = treeView.SelectedNodes[i];
                // A node of non-default container type has its children refreshed only if it
                // already has some. A default-type node refreshes each direct child instead.
                if (node.NodeDataType != default(NodeDataContainerType))
                {
                    if (node.Nodes.Count != 0)
                    { //only update the children
                        treeView.ParentVeeTreeGridView.UpdateVeeTreeNode(node, -1, false);
                    }
                }
                else
                {
                    foreach (VeeTreeNode childNode in node.Nodes)
                    {
                        treeView.ParentVeeTreeGridView.UpdateVeeTreeNode(childNode, -1, false);
                    }
                }
                // Each selected node is copied with its whole subtree, parent before children,
                // depth first and without indentation.
                CopyNestToStringBuilder(node, content);

            }

            SetTextToClipBoard(content.ToString());
            treeView.EndUpdate();     //re-open the update for TreeView
        }

        private static void CopyNestToStringBuilder(VeeTreeNode node, StringBuilder content)
        {
            content.Append(node.Name + "\t" + node.Value + "\t" + node.Type + "\n");
            foreach (VeeTreeNode childNode in node.Nodes)
            {
                CopyNestToStringBuilder(childNode, content);
            }
        }

        private static void SetTextToClipBoard(string content)
        {
            try
            {
                // Only ExternalException, raised when the clipboard cannot be opened, is
                // swallowed. Clipboard.SetText throws for a null or empty string and needs an STA
                // thread.
                Clipboard.SetText(content);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }
        }

        internal static void AddSelectedNodeToWatch(VeeTreeView treeView)
        {
            //check the selected item types to determine what the user intends to do
            foreach(VeeTreeNode node in treeView.SelectedNodes)
            {
                //are we on a builtin scalar, function or function argument?  those are the only scalar types that exist in builtin scope, everything else is a library scope
                TreeNode parent = node.Parent;
                string library = null;
                string nameToAdd = null;
                if (parent != null)
                {
                    // A parent Name starting with the prefix must contain a closing quote after
                    // the library name, or Substring throws. A parent named "Library 'math'" with
                    // node "sqrt" adds "sqrt(math)".
                    int begin = parent.Name.IndexOf("Library '");
                    if (begin == 0)
                    {
                        begin += "Library '".Length;
                        int end = parent.Name.IndexOf("'", begin + 1);
                        library = parent.Name.Substring(begin, end - begin);
                    }
                }
                if (library != null)
                    nameToAdd = node.Name + "(" + library + ")";
                else
                    nameToAdd = node.Name;
                VeerunNativeMethods.WatchVariablesWindowAddVariable(nameToAdd);
            }
        }

        internal static void LaunchFindResultBySelectedNode(VeeTreeView treeView)
        {
            if (treeView.SelectedNode != null)
            {
                // A top-level node is sent with a null module name.
                TreeNode parentNode = treeView.SelectedNode.Parent;
                string moduleName = null;
                if (parentNode != null)
                {
                    moduleName = parentNode.Text;
                }
                VeerunNativeMethods.WatchWindowFindReference(moduleName, treeView.SelectedNode.Text, treeView.ParentVeeTreeGridView.WindowTab);
            }
        }

        internal static bool isRunning()
        {
            return VeerunNativeMethods.dbgGetRunStateIsRunning();
        }

        #endregion

        internal static void AddNodeByAlphabeticOrder(TreeNodeCollection nodes, TreeNode treeNode) 
        {
            int i=0;
            for (i = 0; i < nodes.Count; ++i)
            {
                // The new node goes before the first node whose text sorts equal or later, by
                // culture-aware comparison, or before the first node with empty text. That keeps
                // empty-text nodes after named ones.
                if (treeNode.Text.CompareTo(nodes[i].Text) <= 0||nodes[i].Text.Length == 0)
                {
                    nodes.Insert(i, treeNode);
                    break;
                }
            }
            // An insert makes Count exceed i, so the node is appended only when the loop ran to
            // the end.
            if (i == nodes.Count)
            {
                nodes.Add(treeNode);
            }
        }

        public void UpdateVeeTreeNode(VeeTreeNode treeNode, int recursiveLevel, bool isExpanding) {
            // The handle lets native code reach this managed node through an IntPtr during the
            // call. It is freed right after, so the pointer must not be kept beyond the call.
            System.Runtime.InteropServices.GCHandle h = System.Runtime.InteropServices.GCHandle.Alloc(treeNode);
            // The flag is cleared before the native call, which may fill or mark children again.
            treeNode.NeedUpdateChildren = false;  //reset the non-update status
            VeerunNativeMethods.WatchWindowUpdateTreeNode(treeNode.FullPath, treeNode.TreeView.PathSeparator, treeNode.Name, System.Runtime.InteropServices.GCHandle.ToIntPtr(h), this.WindowTab, recursiveLevel, Convert.ToInt32(isExpanding));
            h.Free();
        }

        public void ShowHelp() {
            VeerunNativeMethods.showHelp("vee8/watchwindow");
        }

        /// <summary>
        /// Overrided dispose method
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.veeListHeadCtrl = new VeeListHeadCtrl();
            this.m_veeTreeView = new VeeTreeView();
            this.SuspendLayout();
            // 
            // veeListHeadCtrl
            // 
            this.veeListHeadCtrl.Location = new System.Drawing.Point(3, 0);
            this.veeListHeadCtrl.Name = "veeListHeadCtrl";
            this.veeListHeadCtrl.Size = new System.Drawing.Size(242, 23);
            this.veeListHeadCtrl.TabIndex = 1;
            this.veeListHeadCtrl.Text = "veeListHeadCtrl1";
            this.veeListHeadCtrl.Xoffset = 0;
            // 
            // m_veeTreeView
            // 
            this.m_veeTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_veeTreeView.ColumnWidth = new int[] {
        80,
        80,
        80};
            this.m_veeTreeView.DrawMode = TreeViewDrawMode.OwnerDrawAll; 
            this.m_veeTreeView.FullRowSelect = true;
            this.m_veeTreeView.HideSelection = false;
            this.m_veeTreeView.LineColor = Color.Brown;
            this.m_veeTreeView.Location = new System.Drawing.Point(3, 29);
            this.m_veeTreeView.Name = "m_veeTreeView";
            this.m_veeTreeView.Size = new System.Drawing.Size(242, 237);
            this.m_veeTreeView.TabIndex = 0;
            this.m_veeTreeView.VeeListHeadCtrl = null;
            this.m_veeTreeView.ParentVeeTreeGridView = null;
            this.m_veeTreeView.Xoffset = 0;
            // 
            // VeeTreeGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.veeListHeadCtrl);
            this.Controls.Add(this.m_veeTreeView);
            this.Name = "VeeTreeGridView";
            this.Size = new System.Drawing.Size(248, 269);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }

    /// <summary>
    /// A simple it of the TreeNode to hold the scalar variable
    /// </summary>
    public class VeeTreeNode : TreeNode 
    {
        string m_value;
        string m_type;
        bool m_readOnly;

        bool m_hasZoomIcon;

        bool m_valueChanged;
        bool m_selected;
        
        NodeDataContainerType m_dataContainerType;
        bool m_needUpdateChildren;

        bool m_createdWithoutValue;

        bool m_hasFakeChilren;

        IconType m_iconIndex = IconType.NodeNormal;
        /// <summary>
        /// Constructor
        /// </summary>
        public VeeTreeNode()
        {
            m_value = null;
            m_type = null;
            // A node built this way is read-only and treated as a scope until told otherwise.
            m_readOnly = true;
            m_dataContainerType = NodeDataContainerType.Scope;
            m_needUpdateChildren = false;
        }

        /// <summary>
        /// Constructor with name value and type
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="value">value</param>
        /// <param name="type">type</param>
        public VeeTreeNode(string name, string value, string type)
        {
            // Name and Text start equal, so key lookups (Find, IndexOfKey) and display or sort
            // order (Text) agree.
            Text = name;
            Name = name;
            m_value = value;
            m_type = type;
            m_readOnly = true;
            m_dataContainerType = NodeDataContainerType.Scope;
        }

        /// <summary>
        /// Constructor with name, value, type and readOnly
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="value">value</param>
        /// <param name="type">type</param>
        /// <param name="readOnly">readOnly</param>
        public VeeTreeNode(string name, string value, string type, bool readOnly)
            : this(name, value, type)
        {
            m_readOnly = readOnly;
        }

        /// <summary>
        /// Constructor with name, value, type readOny and dataType
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="value">value</param>
        /// <param name="type">type</param>
        /// <param name="readOnly">readOnly</param>
        /// <param name="dataContainerType">DataContainerType</param>
        public VeeTreeNode(string name, string value, string type, bool readOnly, NodeDataContainerType dataContainerType, IconType iconIndex)
            : this(name, value, type)
        {
            m_readOnly = readOnly;
            m_dataContainerType = dataContainerType;
            m_iconIndex = iconIndex;
        }

        /// <summary>
        /// Constructor that doesn't need to specify the value in the first place.
        /// May be needed when the value is too large( VeeArray)  
        /// so that in UpdateVeeTreeNode we don't need to change the value,
        /// which will unncessarily updated the value by that flag we set in Value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="readOnly"></param>
        /// <param name="dataContainerType"></param>
        public VeeTreeNode(string name, string type, bool readOnly, NodeDataContainerType dataContainerType, bool withoutValue)
        {
            Text = name;
            Name = name;
            m_type = type;
            m_readOnly = readOnly;
            m_dataContainerType = dataContainerType;
            // The value stays null. The first assignment to Value then clears this flag without
            // marking the node changed.
            m_createdWithoutValue = withoutValue;
        }

        /// <summary>
        /// Get/Set the Value of the node
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set 
            { 
                // ValueChanged reflects only the latest assignment: true when it changed the text,
                // false when the same text was assigned again. Assigning "5" twice leaves it
                // false.
                if(m_value != value ) 
                {
                     m_value = value; 
                     if (m_createdWithoutValue == false)
                     {  m_valueChanged = true; }
                     else
                     { m_createdWithoutValue = false; }
                }
                else { m_valueChanged = false; }
            }
        }

        /// <summary>
        /// Get /set the Type of the node
        /// </summary>
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Get /set the ReadOnly option
        /// </summary>
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        /// <summary>
        /// Get /set the option wether this node supports zooming feature
        /// </summary>
        public bool ZoomEnable
        {
            get { return m_hasZoomIcon; }
            set { m_hasZoomIcon = value; }
        }

        /// <summary>
        /// Get the option indicating wether value was update
        /// </summary>
        public bool ValueChanged
        {
            get { return m_valueChanged; }
        }

        /// <summary>
        /// Get /set the option indicating wether this node was selected
        /// </summary>
        public bool Selected
        {
            // This is a separate flag from TreeNode.IsSelected. Deletion reads it to decide
            // whether an emptied parent goes.
            get { return m_selected; }
            set { m_selected = value; }
        }

        /// <summary>
        /// Get/Set the option indicating wether it needs to update its children, 
        /// to avoid repeated updating if the node is already expanded
        /// </summary>
        public bool NeedUpdateChildren
        {
            get { return m_needUpdateChildren; }
            set { m_needUpdateChildren = value; }
        }

        /// <summary>
        /// Get/Set the data type of the node
        /// </summary>
        public NodeDataContainerType NodeDataType
        {
            get { return m_dataContainerType; }
            set { m_dataContainerType = value; }
        }

        /// <summary>
        /// A pseudo-attribute to the TreeNode, set the Name and Text simultaneously 
        /// </summary>
        public string NameAndText
        {
            // Keeps the lookup key and the displayed text in step.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109")]
            set { Name = value; Text = value; }
        }

        /// <summary>
        /// Get/Set the IconIndex of the node
        /// </summary>
        public IconType IconIndex
        {
            get { return m_iconIndex; }
            set { m_iconIndex = value; }
        }

        /// <summary>
        /// Used to facilitate the rendering of expanding icon
        /// </summary>
        public bool HasFakeChild
        {
            get { return m_hasFakeChilren; }
            set { m_hasFakeChilren = value; }
        }
    }
}
