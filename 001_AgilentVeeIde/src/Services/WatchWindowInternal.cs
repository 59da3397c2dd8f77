/*
 * Connects watch-window tool windows to callers that name a window by an integer type and a tree
 * node by an IntPtr. An integer type is turned into a tool-window Guid, then into the window
 * manager's WatchWindowPresenter, and finally into its VeeTreeGridView, where nodes are added,
 * changed, found or removed. Nodes cross the boundary as GCHandle pointers. A node is turned into
 * a pointer with GCHandle.Alloc and ToIntPtr, and a pointer is turned back into a node with
 * FromIntPtr(...).Target, so a pointer that a method returns is what later calls pass back in. The
 * class also builds per-window context menus and a lazily cached icon list, and it maps a Guid
 * back to a window type to activate or hide a tab through native methods.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.SharedTypesEng;
using Agilent.Vee.Services;
using Agilent.Vee.ObjectModel;

using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.Ide.Properties;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// This class provides the interface between a .NET world observer and an API between VEE and the .NET world.
    /// This should really be split out into two classes: a non-.NET class that defines the API from the VEE side, and
    /// another .NET class, which defines the API from the .NET side.
    /// </summary>
    class WatchWindowInternal : MarshalByRefObject, SWatchWindowInternal, IWatchWindowInternal
    {
        /// <summary>
        /// Turns the integer window type into its tool-window Guid. A value that matches none of
        /// the four cases leaves Guid.Empty, which GetWatchWindowByType takes to mean that no
        /// window exists.
        /// </summary>
        private System.Guid GetWatchWindowGuid(int windowType)
        {
            System.Guid id = System.Guid.Empty;
            switch ((WatchWindowsEnum)windowType)
            {
                case WatchWindowsEnum.Global :
                    id = ToolWindowId.GlobalWatchWindow;
                    break;

                case WatchWindowsEnum.Local :
                    id = ToolWindowId.LocalWatchWindow;
                    break;

                case WatchWindowsEnum.Terminal :
                    id = ToolWindowId.TerminalWatchWindow;
                    break;

                case WatchWindowsEnum.Variable :
                    id = ToolWindowId.VariableWatchWindow;
                    break;
            }
            return id;
        }

        /// <summary>
        /// Does the reverse of GetWatchWindowGuid. A Guid that is not one of the four watch windows
        /// gives WatchWindowsEnum.None, and ActivateWatchWindow and HideWatchWindow use that value
        /// to skip the native call.
        /// </summary>
        private WatchWindowsEnum GetWatchWindowTypeByGuid(System.Guid id)
        {
            WatchWindowsEnum retVal = WatchWindowsEnum.None;

            if (id == ToolWindowId.GlobalWatchWindow)
                retVal = WatchWindowsEnum.Global;
            else if (id == ToolWindowId.LocalWatchWindow)
                retVal = WatchWindowsEnum.Local;
            else if (id == ToolWindowId.TerminalWatchWindow)
                retVal = WatchWindowsEnum.Terminal;
            else if (id == ToolWindowId.VariableWatchWindow)
                retVal = WatchWindowsEnum.Variable;

            return retVal;
        }
        /// <summary>
        /// Get WatchWindow VeeTreeGridView by window type
        /// </summary>
        /// <param name="windowType"></param>
        /// <returns></returns>
        private VeeTreeGridView GetWatchWindowByType(int windowType)
        {
            // The result is null when the window manager service is missing, when the type maps to
            // Guid.Empty, or when the presenter for the Guid is not a WatchWindowPresenter.
            // Callers that test for null do nothing in those cases.
            Guid windowGuid = GetWatchWindowGuid(windowType);

            IWindowManager windowManager = ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManager;
            if (windowManager != null && windowGuid != Guid.Empty)
            {
                // GetPresenter is reached through the IWindowManagerInternal interface, so the
                // service must also implement that interface for this cast to succeed.
                WatchWindowPresenter presenter = ((IWindowManagerInternal)windowManager).GetPresenter(windowGuid) as WatchWindowPresenter;
                if (presenter != null)
                {
                    return presenter.TreeGridView;
                }
            }
            return null;
        }

        /// <summary>
        /// Create a context menu of the Global and Local watch window
        /// </summary>
        /// <returns></returns>
        internal VeeContextMenu CreateContextMenuForGloalAndLocal()
        {
            // Shared by the Global and Local windows. Items appear in the order they are added.
            // This menu has Reference and ends with AddWatch, and it has no delete entries.
            VeeContextMenu contextMenu = new VeeContextMenu();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Copy);
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.CopyNested);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Locate);
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Reference);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.SelectAll);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.AddWatch);

            return contextMenu;
        }

        internal VeeContextMenu CreateContextMenuForTerminal()
        {
            // The Terminal menu has no Reference item and ends with Delete and DeleteAll instead
            // of AddWatch.
            VeeContextMenu contextMenu = new VeeContextMenu();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Copy);
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.CopyNested);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Locate);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.SelectAll);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Delete);
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.DeleteAll);

            return contextMenu;
        }

        internal VeeContextMenu CreateContextMenuForVariable()
        {
            // Matches the Global and Local menu up to SelectAll, but ends with Delete and
            // DeleteAll instead of AddWatch.
            VeeContextMenu contextMenu = new VeeContextMenu();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Copy);
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.CopyNested);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Locate);
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Reference);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.SelectAll);
            contextMenu.AddSeparator();
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.Delete);
            contextMenu.AddMenuItem(VeeContextMenu.MenuItemIndex.DeleteAll);

            return contextMenu;
        }

        /// <summary>
        /// Built on first use by WatchWindowImageList and then reused, so every caller shares one
        /// ImageList instance.
        /// </summary>
        private ImageList m_imageList;
        internal ImageList WatchWindowImageList
        {
            get
            {
                if (m_imageList == null)
                {
                    m_imageList = new ImageList();
                    // Magenta pixels in the bitmaps are drawn as transparent.
                    m_imageList.TransparentColor = System.Drawing.Color.Magenta;

                    // A node picks its image by position in this list. That position is the index
                    // each trailing comment pairs with an IconType value, so inserting or
                    // reordering an image shifts every icon after it.
                    m_imageList.Images.Add(Resources.bmpGlobal);          // (int)IconType.NodeGlobal
                    m_imageList.Images.Add(Resources.bmpLocalVariable);   // (int)IconType.NodeLocal
                    m_imageList.Images.Add(Resources.bmpInput);           // (int)IconType.NodeInput
                    m_imageList.Images.Add(Resources.bmpOutput);          // (int)IconType.NodeOutput
                    m_imageList.Images.Add(Resources.bmpField);           // (int)IconType.NodeAttribute
                    m_imageList.Images.Add(Resources.bmpStatic);          // (int)IconType.NodeStatic
                    m_imageList.Images.Add(Resources.bmpReadonly);        // (int)IconType.NodeReadonly
                    m_imageList.Images.Add(Resources.bmpViewProperties);  // (int)IconType.NodeProperty
                    m_imageList.Images.Add(Resources.bmpZoom);            // (int)IconType.NodeNormal
                }

                return m_imageList;
            }
        }

        #region "SWatchWindow Implementation"
        /// <summary>
        /// add a node to treegridview
        /// </summary>
        /// <param name="aTreeGridView"></param>
        /// <param name="aParentVeeTreeNode"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        public IntPtr AddToTreeGridView(int aTreeGridView, IntPtr aParentVeeTreeNode, System.String name, System.String value, System.String type, bool readOnly)
        {
            // The window is resolved from the integer type on every call, and no node or window is
            // cached between calls.
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);

            VeeTreeNode parentTreeNode = null;
            if (aParentVeeTreeNode != IntPtr.Zero)
            {
                // A zero parent pointer, or a target that is not a VeeTreeNode, leaves
                // parentTreeNode null, and it is passed to AddNode as null.
                parentTreeNode = GCHandle.FromIntPtr(aParentVeeTreeNode).Target as VeeTreeNode;
            }

            // Nodes added through this method are always Scope containers with the normal icon.
            // AddContainerToTreeGridView lets the caller choose both.
            VeeTreeNode treeNode = watchWindowTreeGridView.AddNode(
                parentTreeNode, name, value, type, readOnly,
                ToolWindows.NodeDataContainerType.Scope, IconType.NodeNormal);

            // Each call allocates a new normal GCHandle. The handle keeps the node reachable until
            // it is freed, and asking for the same node twice gives two different pointers.
            return GCHandle.ToIntPtr(GCHandle.Alloc(treeNode));
        }

        public void DeleteAllValuesFromTreeView(int aTreeGridView)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);
            
            // If no watch window matches the type, nothing is cleared.
            if (watchWindowTreeGridView != null)
                watchWindowTreeGridView.DeleteAllNodes();
        }

        /// <summary>
        /// Expand a node in VeeTreeGridView
        /// </summary>
        /// <param name="aTreeGridView"></param>
        /// <param name="aTreeNode"></param>
        public void ExpandNode(int aTreeGridView, IntPtr aTreeNode)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);
            VeeTreeNode treeNode = null;
            // A zero pointer, or one whose target is not a VeeTreeNode, leaves treeNode null, and
            // the node is then not expanded.
            if (aTreeNode != IntPtr.Zero)
            {
                treeNode = GCHandle.FromIntPtr(aTreeNode).Target as VeeTreeNode;
            }
            if (treeNode != null)
                watchWindowTreeGridView.ExpandNode(treeNode);
        }

        public IntPtr GetOptionalRootNodeNamed(int aTreeGridView, System.String nodeName)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);
            // The root is looked up by name. When no root has that name, the method returns
            // IntPtr.Zero. Otherwise it returns a newly allocated handle.
            VeeTreeNode treeNode = watchWindowTreeGridView.GetOptionalRootNodeName(nodeName);
            if (treeNode != null)
            {               
                return GCHandle.ToIntPtr(GCHandle.Alloc(treeNode));
            }
            return IntPtr.Zero;
        }

        public IntPtr GetOptionalChildNodeNamed(IntPtr aParentTreeNode, System.String nodeName)
        {
            VeeTreeNode parentTreeNode = null;
            if (aParentTreeNode != IntPtr.Zero)
            {
                parentTreeNode = GCHandle.FromIntPtr(aParentTreeNode).Target as VeeTreeNode;
            }
            if (parentTreeNode != null)
            {
                // Find with false searches only the direct children, matching on each node's Name
                // key. When several children share a key, the first one wins.
                TreeNode[] aNode = parentTreeNode.Nodes.Find(nodeName, false);
                if (aNode.Length > 0)
                {
                    VeeTreeNode treeNode = aNode[0] as VeeTreeNode;
                    if (treeNode != null)
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(treeNode));
                    }                    
                }
            }
            // Returns zero when the parent pointer is zero, its target is not a VeeTreeNode, no
            // child matches, or the match is not a VeeTreeNode.
            return IntPtr.Zero;
        }

        public void DeleteRootNodeNamed(int aTreeGridView, System.String nodeName)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);
            // Removes the root whose name matches, through the grid view's own DeleteRootNode.
            watchWindowTreeGridView.DeleteRootNode(nodeName);
        }

        public IntPtr DeleteNodeAndReturnParentNode(IntPtr aTreeNode)
        {
            VeeTreeNode parentNode = null;
            if (aTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aTreeNode);
                VeeTreeNode deleteNode = nodeHandle.Target as VeeTreeNode;
                // The parent and tree view are read before Remove, because a removed TreeNode no
                // longer has a Parent or a TreeView. For a root node, Parent is null and the
                // method returns zero.
                parentNode = deleteNode.Parent as VeeTreeNode;                

                // delete the node and return parent
                VeeTreeView parentTreeViewGrid = deleteNode.TreeView as VeeTreeView;
                // Only the node is detached here. The GCHandle behind aTreeNode is not freed by
                // this method.
                deleteNode.Remove();

                // update selectionCount, as may have deleted one or more selected nodes
                if (parentTreeViewGrid != null)
                {
                    // Remove can take selected descendants with it, so the view's selection
                    // bookkeeping is updated afterwards.
                    parentTreeViewGrid.RemoveDeletedNodeFromSelection();
                }                                
            }

            if (parentNode != null)
            {
                return GCHandle.ToIntPtr(GCHandle.Alloc(parentNode));
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Counts only direct children. A placeholder added by AddFakeChild is a real child node,
        /// so it is counted too. A zero pointer gives 0.
        /// </summary>
        public int GetNumberChildNodes(IntPtr aTreeNode)
        {
            if (aTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aTreeNode);
                VeeTreeNode node = nodeHandle.Target as VeeTreeNode;

                if (node.Nodes != null)
                    return node.Nodes.Count;
            }
            return 0;
        }

        public void ModifyTreeNode(IntPtr aTreeNode, System.String newValue, System.String newType, bool newReadOnly)
        {
            if (aTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aTreeNode);
                VeeTreeNode node = nodeHandle.Target as VeeTreeNode;

                // Name and label are not touched. ModifyTreeNodeName changes those.
                node.Value = newValue;
                node.Type = newType;
                node.ReadOnly = newReadOnly;
            }
        }

        public void ModifyChildNodeValueByIndex(IntPtr aTreeNode, System.String newValue, int index)
        {
            if (aTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aTreeNode);
                VeeTreeNode node = nodeHandle.Target as VeeTreeNode;

                // Out-of-range indexes are ignored without error. For example, with 3 children
                // only indexes 0 to 2 are updated, and -1 or 3 change nothing.
                if (node.Nodes != null && index > -1 && index < node.Nodes.Count)
                {
                    VeeTreeNode childNode = node.Nodes[index] as VeeTreeNode;
                    childNode.Value = newValue;
                }
            }
        }

        public void ModifyTreeNodeName(IntPtr aTreeNode, System.String newName)
        {
            if (aTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aTreeNode);
                VeeTreeNode node = nodeHandle.Target as VeeTreeNode;
                // Only the label changes, through NameAndText. The value, type and read-only state
                // stay as they were.
                node.NameAndText = newName;
            }
        }

        public void TreeGridViewRefresh(int aTreeGridView)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);

            // Undoes DisableWhenRunning. The grid is re-enabled before Refresh so that the repaint
            // shows it enabled.
            if (!watchWindowTreeGridView.Enabled)
            {
                watchWindowTreeGridView.Enabled = true;
            }

            watchWindowTreeGridView.Refresh();
        }

        public void DeleteNodesByNames(int aTreeGridView, System.String rootNodeName, System.String childNodeName)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);
            // Does nothing when no root has that name.
            VeeTreeNode treeNode = watchWindowTreeGridView.GetOptionalRootNodeName(rootNodeName);
            if (treeNode == null)
                return;

            watchWindowTreeGridView.DeleteChildNode(treeNode, childNodeName);
            // The root goes away together with its last child. For example, if a root has one
            // child, deleting it leaves Count 0 and the root is removed. With two children, the
            // root stays with one.
            if (treeNode.Nodes.Count == 0)
            {
                watchWindowTreeGridView.DeleteRootNode(rootNodeName);
            }
        }

        public void DeleteChildNodes(IntPtr aExistingNodeGCHandle)
        {
            // Unlike most handle methods here, there is no zero test, so the pointer must refer to
            // a live VeeTreeNode.
            GCHandle nodeHandle = GCHandle.FromIntPtr(aExistingNodeGCHandle);
            VeeTreeNode existNode = nodeHandle.Target as VeeTreeNode;
            // don't delete the tree if the node is expanded, just collapse it. It will be recoded as deleted
            // and don't need to update it.
            if (existNode.IsExpanded)
            {
                // Collapse(true) collapses this node while leaving its children's own expanded
                // state alone. The children are cleared right after.
                existNode.Collapse(true);
            }
             
            existNode.Nodes.Clear();

            // update selection count as child nodes may have selected items that have been removed
            VeeTreeView treeView = existNode.TreeView as VeeTreeView;
            if (treeView != null)
                treeView.RemoveDeletedNodeFromSelection();
        }

        public bool SetValueLimitsOfEnum(System.String[] fieldNames, int aTreeGridView)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);
            if (watchWindowTreeGridView != null)
            {
                // The names go to the tree view's list box. The return value only reports whether
                // a window was found for the type.
                watchWindowTreeGridView.VeeTreeView.SetListBoxContent(fieldNames);
                return true;
            }
            return false;
        }

        public IntPtr AddContainerToTreeGridView(int aTreeGridView, IntPtr aParentVeeTreeNode, System.String aName, System.String aValue, System.String aType,
            bool readOnly, int dataType, int icontype)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);

            VeeTreeNode parentTreeNode = null;
            if (aParentVeeTreeNode != IntPtr.Zero)
            {
                parentTreeNode = GCHandle.FromIntPtr(aParentVeeTreeNode).Target as VeeTreeNode;
            }

            // The same as AddToTreeGridView, except that the caller chooses the container type and
            // icon. An int outside an enum's defined values is cast without error, because C# enum
            // casts do not check range.
            VeeTreeNode treeNode = watchWindowTreeGridView.AddNode(
                parentTreeNode, aName, aValue, aType, readOnly, (NodeDataContainerType)dataType, (IconType)icontype);

            return GCHandle.ToIntPtr(GCHandle.Alloc(treeNode));
        }

        public bool NeedUpdateChildNode(IntPtr aParentVeeTreeNode)
        {
            if (aParentVeeTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aParentVeeTreeNode);
                VeeTreeNode node = nodeHandle.Target as VeeTreeNode;
                // Reports whether the node's parent is expanded, so a node under a collapsed
                // parent reports false. A zero pointer or a root node, which has no parent,
                // reports true.
                TreeNode parentNode = node.Parent;
                if (parentNode != null)
                {
                    return parentNode.IsExpanded;
                }
            }
            return true;
        }

        public void SetNeedUpdateChildNodeFlag(IntPtr aParentVeeTreeNode, bool flag)
        {
            if (aParentVeeTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aParentVeeTreeNode);
                VeeTreeNode node = nodeHandle.Target as VeeTreeNode;
                // Sets the node's NeedUpdateChildren flag. AddFakeChild and AddChildOfArray also
                // set this flag to true.
                node.NeedUpdateChildren = flag;
            }
        }

        public void HighLightItem(int aTreeGridView, System.String rootNodeName, System.String childNodeName)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);
            if (watchWindowTreeGridView != null)
            {
                VeeTreeView veeTreeView = watchWindowTreeGridView.VeeTreeView;
                // Nothing happens unless the window, the root and a direct child with a matching
                // key all exist.
                VeeTreeNode rootNode = watchWindowTreeGridView.GetOptionalRootNodeName(rootNodeName);
                if (rootNode != null)
                {
                    TreeNode[] aNode = rootNode.Nodes.Find(childNodeName, false);
                    if (aNode.Length > 0)
                    {
                        // The root is expanded first so the child row is visible. All nodes are
                        // then deselected so the child ends up as the only selected node and as
                        // SelectedNode.
                        rootNode.Expand();
                        VeeTreeNode treeNode = aNode[0] as VeeTreeNode;
                        veeTreeView.DeselectAll();
                        veeTreeView.SelectNode(treeNode);
                        veeTreeView.SelectedNode = treeNode;
                    }
                }
            }
        }

        /// <summary>
        /// Set icon type of aExistingNodeGCHandle
        /// </summary>
        /// <param name="aExistingNodeGCHandle">GCHanle of VeeTreeNode</param>
        /// <param name="iconType">VeeTreeNode.IconType</param>
        public void SetNodeIconType(IntPtr aExistingNodeGCHandle, int iconType)
        {
            if (aExistingNodeGCHandle != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aExistingNodeGCHandle);
                VeeTreeNode node = nodeHandle.Target as VeeTreeNode;
                // The int is cast to IconType without a range check.
                node.IconIndex = (IconType)iconType;
            }
        }

        /// <summary>
        /// Set data type of aExistingNodeGCHandle
        /// </summary>
        /// <param name="aExistingNodeGCHandle"></param>
        /// <param name="dataType">NodeDataContainerType type</param>
        
        public void SetNodeDataType(IntPtr aExistingNodeGCHandle, int dataType)
        {
            if (aExistingNodeGCHandle != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aExistingNodeGCHandle);
                VeeTreeNode node = nodeHandle.Target as VeeTreeNode;
                // The int is cast to NodeDataContainerType without a range check.
                node.NodeDataType = (NodeDataContainerType)dataType;
            }
        }

        /// <summary>
        /// Add a node to treegridview and set hasFakeChild flag as TRUE
        /// The parent node need update child nodes
        /// </summary>
        /// <param name="aTreeGridView"></param>
        /// <param name="parentNodeGCHandle"></param>
        /// <param name="numChildNodes"></param>
        public void AddFakeChild(int aTreeGridView, IntPtr parentNodeGCHandle, int numChildNodes)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);

            if (parentNodeGCHandle != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(parentNodeGCHandle);
                VeeTreeNode parentTreeNode = nodeHandle.Target as VeeTreeNode;

                // The placeholder's name is the child count. For example, 5 gives a read-only
                // Simple child named "5" with an empty value and type. A zero parent pointer adds
                // nothing.
                VeeTreeNode fakeChild = watchWindowTreeGridView.AddNode(
                    parentTreeNode, numChildNodes.ToString(), "", "", true, NodeDataContainerType.Simple, IconType.NodeNormal);
                // The flags are set on the parent, not on the placeholder. HasFakeChild reads the
                // first flag, and ClearFakeChildFlag resets it without removing the placeholder
                // node.
                parentTreeNode.HasFakeChild = true;
                parentTreeNode.NeedUpdateChildren = true;
            }
        }

        /// <summary>
        /// Return whether a node has a fake child(with number of child nodes, don't have actual child node)
        /// </summary>
        /// <param name="parentNodeGCHandle"></param>
        /// <returns></returns>
        public bool HasFakeChild(IntPtr parentNodeGCHandle)
        {
            if (parentNodeGCHandle != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(parentNodeGCHandle);
                VeeTreeNode parentTreeNode = nodeHandle.Target as VeeTreeNode;
                // Returns the flag set by AddFakeChild. It does not check whether a placeholder
                // child is really present.
                return parentTreeNode.HasFakeChild;
            }
            return false;
        }

        /// <summary>
        /// Clear FakeChild flag as false
        /// </summary>
        /// <param name="parentNodeGCHandle"></param>
        public void ClearFakeChildFlag(IntPtr parentNodeGCHandle)
        {
            if (parentNodeGCHandle != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(parentNodeGCHandle);
                VeeTreeNode parentTreeNode = nodeHandle.Target as VeeTreeNode;
                // Only the flag is reset. The placeholder child, if any, stays in Nodes until it
                // is removed.
                parentTreeNode.HasFakeChild = false;
            }
        }

        /// <summary>
        /// Add a .Net object to treegridview, return the GCHandle for the new added node
        /// </summary>
        /// <param name="aTreeGridView"></param>
        /// <param name="aParentVeeTreeNode"></param>
        /// <param name="nameString"></param>
        /// <param name="infoList"></param>
        /// <param name="iconType"></param>
        /// <returns></returns>
        public IntPtr AddDotNetObject(int aTreeGridView, IntPtr aParentVeeTreeNode, System.String nameString, ArrayList infoList, int iconType)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);

            // add rootNode
            VeeTreeNode parentTreeNode = null;
            if (aParentVeeTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aParentVeeTreeNode);
                parentTreeNode = nodeHandle.Target as VeeTreeNode;
            }

            // Entry 0 describes the object itself and the remaining entries describe its members,
            // so infoList must hold at least one entry. The root's name comes from nameString, not
            // from entry 0.
            WatchWindowDotNetItemInfo rootNode = infoList[0] as WatchWindowDotNetItemInfo;
            VeeTreeNode treeNode = watchWindowTreeGridView.AddNode(
                    parentTreeNode, nameString, rootNode.NodeValue, rootNode.NodeType, rootNode.ReadOnly,
                    ToolWindows.NodeDataContainerType.Collection, (IconType)iconType);

            // add child nodes
            for (int i = 1; i < infoList.Count; i++)
            {
                WatchWindowDotNetItemInfo subNode = infoList[i] as WatchWindowDotNetItemInfo;
                watchWindowTreeGridView.AddNode(
                    treeNode, subNode.NodeName, subNode.NodeValue, subNode.NodeType, subNode.ReadOnly, NodeDataContainerType.Simple,
                    subNode.IsField ? IconType.NodeAttribute : IconType.NodeProperty);
            }

            // Only the object node gets a handle. Its member children are reachable through
            // GetOptionalChildNodeNamed.
            return GCHandle.ToIntPtr(GCHandle.Alloc(treeNode));
        }

        public void ModifyDotNetObject(int aTreeGridView, IntPtr aExistingVeeTreeNode, ArrayList infoList)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(aTreeGridView);

            VeeTreeNode existNode = null;
            if (aExistingVeeTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aExistingVeeTreeNode);
                existNode = nodeHandle.Target as VeeTreeNode;
            }

            bool bCreateNewNode = false;

            // modify rootNode
            WatchWindowDotNetItemInfo rootNode = infoList[0] as WatchWindowDotNetItemInfo;
            // This branch runs when the type changed or when the list holds only the root entry.
            // In it, the value, type and read-only state are replaced outright.
            if (existNode.Type.CompareTo(rootNode.NodeType) != 0 || infoList.Count == 1)
            {
                // need update child node while type or value changed
                if (infoList.Count != (1 + existNode.Nodes.Count) || existNode.Type.CompareTo(rootNode.NodeType) != 0)
                {
                    bCreateNewNode = true;
                }

                existNode.Type = rootNode.NodeType;
                existNode.Value = rootNode.NodeValue;
                existNode.ReadOnly = rootNode.ReadOnly;
            }
            else
            {
                // modify root node
                if (existNode.Value != rootNode.NodeValue)
                {
                    existNode.Value = rootNode.NodeValue;
                }

                // modify child nodes
                for (int i = 1; i < infoList.Count; i++)
                {
                    WatchWindowDotNetItemInfo subInfoNode = infoList[i] as WatchWindowDotNetItemInfo;
                    // The string indexer finds a child by its Name key and returns null when none
                    // matches. Existing children that have no entry in the list are left in place
                    // in this branch.
                    VeeTreeNode existSubNode = existNode.Nodes[subInfoNode.NodeName] as VeeTreeNode;
                    if (existSubNode != null)
                    {
                        existSubNode.Value = subInfoNode.NodeValue;
                        existSubNode.Type = subInfoNode.NodeType;
                        existSubNode.ReadOnly = subInfoNode.ReadOnly;
                    }
                    else
                    {
                        // The first member name with no matching child stops the in-place update
                        // and forces a full rebuild. Children updated before it are discarded by
                        // that rebuild.
                        bCreateNewNode = true;
                        break;
                    }
                }
            }

            // need create a new node
            if (bCreateNewNode)
            {
                // A rebuild collapses and empties the node, marks it as a Collection, and re-adds
                // every member as a Simple child with the NodeAttribute icon.
                existNode.Collapse();
                existNode.Nodes.Clear();
                existNode.NodeDataType = NodeDataContainerType.Collection;

                for (int i = 1; i < infoList.Count; i++)
                {
                    WatchWindowDotNetItemInfo subInfoNode = infoList[i] as WatchWindowDotNetItemInfo;
                    watchWindowTreeGridView.AddNode(
                        existNode, subInfoNode.NodeName, subInfoNode.NodeValue, subInfoNode.NodeType, subInfoNode.ReadOnly,
                        NodeDataContainerType.Simple, IconType.NodeAttribute);
                }
                
                // update Selected node in VeeTreeView, because some selected node may be deleted
                watchWindowTreeGridView.VeeTreeView.RemoveDeletedNodeFromSelection();
            } 
        }

        public void AddChildOfArray(IntPtr aParentVeeTreeNode, System.String typeString, int arraySize, int[] dimList, int dimension, bool readOnly, int dataType)
        {
            // The parent pointer must resolve to a VeeTreeNode, because its TreeView and Nodes are
            // used below without a null test.
            VeeTreeNode parentTreeNode = null;
            if (aParentVeeTreeNode != IntPtr.Zero)
            {
                GCHandle nodeHandle = GCHandle.FromIntPtr(aParentVeeTreeNode);
                parentTreeNode = nodeHandle.Target as VeeTreeNode;
            }

            // Builds a composite format string with one placeholder per dimension. For example,
            // dimension 3 gives "[{0},{1},{2}]" and dimension 1 gives "[{0}]". The dimension must
            // be at least 1.
            StringBuilder sLabelDimIndex = new StringBuilder("[");
            int dim = 0;
            for (; dim < dimension - 1; dim++)
                sLabelDimIndex.Append("{" + String.Format("{0}", dim) + "},");
            sLabelDimIndex.Append("{" + String.Format("{0}", dim) + "}]");

            // aDimIndexes counts like an odometer with the last dimension moving fastest.
            // aObjectList holds the same indexes boxed as objects for string.Format.
            int[] aDimIndexes = new int[dimension];
            VeeTreeNode[] nodeList = new VeeTreeNode[arraySize];

            object[] aObjectList = new object[dimension];
   
            VeeTreeView aTreeView = parentTreeNode.TreeView as VeeTreeView;
            for (int i = 0; i < dimension; i++)
            {
                aObjectList[i] = aDimIndexes[i] = 0;
            }
            for (int i = 0; i < arraySize; i++)
            {
                if (dimension > 1)
                {
                    // Carries over when a digit reaches its size in dimList. For example, with
                    // dimList {2,3} and arraySize 6, the names are [0,0] [0,1] [0,2] [1,0] [1,1]
                    // [1,2]. dimList[0] is never read, because arraySize alone stops the count.
                    for (int j = dimension - 1; j > 0; --j)
                    {
                        if (aDimIndexes[j] >= dimList[j])
                        {
                            aDimIndexes[j] = 0;
                            ++aDimIndexes[j - 1];
                            aObjectList[j] = aDimIndexes[j];
                            aObjectList[j - 1] = aDimIndexes[j - 1];
                        }
                        else
                        {
                            aObjectList[j] = aDimIndexes[j];
                            break;
                        }
                    }
                }
                else // 1D array
                {
                    // In one dimension the element name is just the loop index, so dimList is not
                    // used.
                    aObjectList[0] = i;
                }
                // create display node name
                string nodeName = string.Format(sLabelDimIndex.ToString(), aObjectList);
                // Each element node is created with only a name, type, read-only state and
                // container type, and no value is supplied here.
                nodeList[i] = new VeeTreeNode(nodeName, typeString, readOnly, (NodeDataContainerType)dataType, true);

                // The last index is advanced after naming, and the carry is applied at the top of
                // the next pass.
                ++aDimIndexes[dimension - 1];
            }

            // add the array of nodes
            parentTreeNode.Nodes.AddRange(nodeList);
            // Marks the parent as needing its children updated, the same flag that AddFakeChild
            // sets.
            parentTreeNode.NeedUpdateChildren = true;
        }

        #endregion

        public void DisableWhenRunning(int windowType)
        {
            VeeTreeGridView watchWindowTreeGridView = GetWatchWindowByType(windowType);
            if (watchWindowTreeGridView != null)
            {
                // The grid stays disabled until TreeGridViewRefresh enables it again.
                watchWindowTreeGridView.Enabled = false;
            }
        }

        /// <summary>
        /// To find a tab , from which vee gets watch window and send user to watch window
        /// Vee uses activateTab(windowType)
        /// </summary>
        /// <param name="id"></param>
        public void ActivateWatchWindow(System.Guid id)
        {
            // Maps the tool-window Guid back to its integer window type. The tab itself is
            // activated by the native WatchWindowActivateTab call.
            WatchWindowsEnum windowType = GetWatchWindowTypeByGuid(id);
            if (windowType != WatchWindowsEnum.None)
            {
                Agilent.Vee.VeerunInterop.VeerunNativeMethods.WatchWindowActivateTab((int)windowType);
            }
        }

        public void HideWatchWindow(System.Guid id)
        {
            // A Guid that is not a watch window gives None, and the native hide call is skipped.
            WatchWindowsEnum windowType = GetWatchWindowTypeByGuid(id);
            if (windowType != WatchWindowsEnum.None)
            {
                Agilent.Vee.VeerunInterop.VeerunNativeMethods.WatchWindowHideTab((int)windowType);
            }
        }
    }
}
