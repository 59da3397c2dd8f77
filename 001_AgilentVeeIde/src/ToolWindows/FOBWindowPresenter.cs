/*
 * Connects a shared FOBInternal service to a tree-and-list view by relaying events both ways. The
 * constructor subscribes to service events that push category tree changes, function list
 * contents, descriptions, titles, button states and prompts into the view. It also subscribes to
 * view events that send selections, expansions and create, copy and help commands back to the
 * service, as a tree path with its separator and a list key. Window manager events flip the
 * service's Activated flag when the FOBWindow tool window is activated or closed. CreateToolWindow
 * is the entry point: it finds or registers the service, reuses or creates the presenter, and
 * hosts the view in a tool window. Some handlers also write into the service's CategoryNode
 * objects and FunctionList, so the model and the view change together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.Properties;

namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Holds no state beyond the two references set in the constructor. Nothing here removes the
    /// subscriptions, so the service, the view and the window manager keep this presenter reachable
    /// through its handlers.
    /// </summary>
    class FOBWindowPresenter
    {
        /// <summary>
        /// Both fields are assigned before any subscription, because every handler dereferences
        /// them. The window manager is looked up under SWindowManager and the result of the as-cast
        /// is used directly, so that service has to be registered before a presenter is built.
        /// </summary>
        public FOBWindowPresenter(FOBInternal fobService, IFOBWindowView fobWindowControl)
        {
            m_fobService = fobService;
            m_fobWindowControl = fobWindowControl;

            m_fobService.CategoryTreeModified += new EventHandler<CategoryTreeModifyEventArgs>(m_fobService_CategoryTreeModified);
            m_fobService.FunctionListAddAll += new EventHandler(m_fobService_FunctionListAddAll);
            m_fobService.DescriptionUpdated += new EventHandler(m_fobService_DescriptionUpdated);
            m_fobService.ButtonStatusSet += new EventHandler<ButtonStatusEventArgs>(m_fobService_ButtonStatusSet);
            m_fobService.FunctionListAddItems += new EventHandler<CategoryTreeEventArgs>(m_fobService_FunctionListAddItems);
            m_fobService.FunctionListRemoveItems += new EventHandler<CategoryTreeEventArgs>(m_fobService_FunctionListRemoveItems);
            m_fobService.TitleUpdated += new EventHandler(m_fobService_TitleUpdated);
            m_fobService.InitializeCompleted += new EventHandler(m_fobService_InitializeCompleted);
            m_fobService.ShowContextMenu += new EventHandler(m_fobService_ShowContextMenu);
            m_fobService.GetContextMenuIsClicked += new EventHandler<BoolEventArgs>(m_fobService_GetContextMenuIsClicked);
            m_fobService.IsEventOnly += new EventHandler<BoolEventArgs>(m_fobService_IsEventOnly);
            m_fobService.ShowEventHandlerMessage += new EventHandler<BoolEventArgs>(m_fobService_ShowEventHandlerMessage);
            m_fobService.ShowAlreadyExistsMessage += new EventHandler<StringEventArgs>(m_fobService_ShowAlreadyExistsMessage);
            m_fobService.FunctionListRenameItems += new EventHandler<CategoryTreeEventArgs>(m_fobService_FunctionListRenameItems);

            m_fobWindowControl.CategrotyTreeAfterSelect += new EventHandler<CategrotyTreeEventArgs>(m_fobWindowControl_CategrotyTreeAfterSelect);
            m_fobWindowControl.FunctionListItemSelected += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_FunctionListItemSelected);
            m_fobWindowControl.CategoryNodeExpanded += new EventHandler<CategrotyTreeEventArgs>(m_fobWindowControl_RootCategoryNodeExpanded);
            m_fobWindowControl.CreateFormula += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_CreateFormula);
            m_fobWindowControl.CreateGetFormula += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_CreateGetFormula);
            m_fobWindowControl.CreateSetFormula += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_CreateSetFormula);
            m_fobWindowControl.CreateCall += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_CreateCall);
            m_fobWindowControl.CreateSelect += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_CreateSelect);
            m_fobWindowControl.CreateEvent += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_CreateEvent);
            m_fobWindowControl.CallDotNetBuilder += new EventHandler<CategrotyTreeEventArgs>(m_fobWindowControl_CallDotNetBuilder);
            m_fobWindowControl.CopyToClipboard += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_CopyToClipboard);
            m_fobWindowControl.CallHelp += new EventHandler<FunctionListItemArgs>(m_fobWindowControl_CallHelp);
            m_fobWindowControl.CallF1Help += new EventHandler(m_fobWindowControl_CallF1Help);

            IWindowManager wm = ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManager;
            wm.ToolWindowActivated += new EventHandler<ToolWindowEventArgs>(windowManager_ToolWindowActivated);
            wm.ToolWindowClosed += new EventHandler<ToolWindowEventArgs>(windowManager_ToolWindowClosed);

        }

        /// <summary>
        /// Expanding here rather than in the constructor ties the expansion to the moment the
        /// service reports its data ready.
        /// </summary>
        private void m_fobService_InitializeCompleted(object sender, EventArgs e)
        {//the event of fob is completely initialized. here is for expansdAll, 
            //since in the load of MainFrame and FOB is loaded earlier, might fail
            m_fobWindowControl.ExpandAllCategoryTree();
        }

        void windowManager_ToolWindowClosed(object sender, ToolWindowEventArgs e)
        {
            if (e.ToolWindowId == ToolWindowId.FOBWindow)
            {
                m_fobService.Activated = false;
            }
        }

        /// <summary>
        /// Activated is set to true before Initialize is called. Initialize runs on every
        /// activation, but only while the service is in SingleKeyMode; in other modes activation
        /// only changes the flag.
        /// </summary>
        void windowManager_ToolWindowActivated(object sender, ToolWindowEventArgs e)
        {
            if (e.ToolWindowId == ToolWindowId.FOBWindow)
            {
                m_fobService.Activated = true;
                if (m_fobService.FobMode == FobMode.SingleKeyMode )   
                {   
                    m_fobService.Initialize();
                }
            }
        }


        /// <summary>
        /// The view-to-service handlers below pass a path as one full string plus its separator,
        /// which leaves splitting the path to the service; none of them change the view themselves.
        /// </summary>
        private void m_fobWindowControl_CategrotyTreeAfterSelect(object sender, CategrotyTreeEventArgs e)
        {
            m_fobService.UpdateFunctionList(e.CategoryNodeFullPath, e.CategoryTreePathSeparator);
        }

        private void m_fobWindowControl_FunctionListItemSelected(object sender, FunctionListItemArgs e)
        {
            m_fobService.UpdateDescription(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList);
        }

        /// <summary>
        /// Despite the handler's name, it is wired to CategoryNodeExpanded, so it runs for any
        /// expanded node and asks the service for the grandchildren of that node.
        /// </summary>
        private void m_fobWindowControl_RootCategoryNodeExpanded(object sender, CategrotyTreeEventArgs e)
        {
            m_fobService.AddGrandsonToNodeInCategory(e.CategoryNodeFullPath, e.CategoryTreePathSeparator);
        }

        /// <summary>
        /// All create handlers pass the same tree path and list key. The last argument is true only
        /// in CreateSetFormula, so formula, get-formula, call, select and event requests are
        /// otherwise identical here.
        /// </summary>
        private void m_fobWindowControl_CreateFormula(object sender, FunctionListItemArgs e)
        {            
            m_fobService.CreateDevice(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList, false);
        }

        private void m_fobWindowControl_CreateGetFormula(object sender, FunctionListItemArgs e)
        {
            m_fobService.CreateDevice(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList, false);
        }

        private void m_fobWindowControl_CreateSetFormula(object sender, FunctionListItemArgs e)
        {
            m_fobService.CreateDevice(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList, true);
        }

        private void m_fobWindowControl_CreateCall(object sender, FunctionListItemArgs e)
        {
            m_fobService.CreateDevice(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList, false);
        }

        private void m_fobWindowControl_CreateSelect(object sender, FunctionListItemArgs e)
        {
            m_fobService.CreateDevice(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList, false);
        }

        private void m_fobWindowControl_CreateEvent(object sender, FunctionListItemArgs e)
        {
            m_fobService.CreateDevice(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList, false);
        }

        /// <summary>
        /// Unlike the list-based commands, this one works on the selected category node and passes
        /// the node's displayed text along with its path.
        /// </summary>
        private void m_fobWindowControl_CallDotNetBuilder(object sender, CategrotyTreeEventArgs e)
        {
            m_fobService.CallDotNetBuilder(e.CategoryNodeFullPath, e.CategoryTreePathSeparator, e.CategoryNodeText);            
        }

        private void m_fobWindowControl_CopyToClipboard(object sender, FunctionListItemArgs e)
        {
            m_fobService.CopyToClipboard(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList, false);
        }

        private void m_fobWindowControl_CallHelp(object sender, FunctionListItemArgs e)
        {
            m_fobService.CallHelp(e.FullPathByKeyOfSelectedInTree, e.PathSeparator, e.KeyOfSelectedInList);
        }

        private void m_fobWindowControl_CallF1Help(object sender, EventArgs e)
        {
            m_fobService.CallF1Help();
        }


        /// <summary>
        /// Dispatches on ModifyType, and a value matching no branch changes nothing. Except for
        /// AddWholeTree, each branch resolves the view node from e.Node's key path first. It then
        /// applies the same change to both the view and the e.Node model, so later path lookups and
        /// child walks see matching trees.
        /// </summary>
        private void m_fobService_CategoryTreeModified(object sender, CategoryTreeModifyEventArgs e)
        {
            if (e.ModifyType == CategoryUpdateMode.AddWholeTree )
            {//display whole tree
                // Clearing first means a full rebuild never leaves stale nodes. Each root is added
                // and then its descendants are added depth-first through AddCategoryNodeToView.
                m_fobWindowControl.ClearCategoryTree();
                List<CategoryNode> categoryNodeList = m_fobService.CategoryTree;
                foreach (CategoryNode rootNode in categoryNodeList )
                {
                    object rootOnboard = m_fobWindowControl.AddRootToCategory(rootNode.ItemKey, rootNode.ItemText, rootNode.ImageKey);
                    for (int i = 0; i < rootNode.ChildNodeNumber(); i++)
                    {
                        AddCategoryNodeToView(rootNode.GetChildAt(i), rootOnboard);
                    }
                }

                // The first root is selected only after every root and all its descendants are in
                // the view.
                m_fobWindowControl.SelectItemInRootOfCategoryTree(0);
            }
            else if (e.ModifyType == CategoryUpdateMode.AddChildren)
            {//add newly got children in the tree
                object modifyNodeOnboard = GetRealTreeNodeInTreeView(e.Node);
                foreach (CategoryNode categoryNode in e.DataForModifyCategoryTree)
                {
                    m_fobWindowControl.AddChildinCategory(modifyNodeOnboard, categoryNode.ItemKey, categoryNode.ItemText, categoryNode.ImageKey);
                    e.Node.AddChild(categoryNode);
                }
            }
            else if (e.ModifyType == CategoryUpdateMode.DeleteChildren)
            {//delete children
                object modifyNodeOnboard = GetRealTreeNodeInTreeView(e.Node);
                foreach (CategoryNode categoryNode in e.DataForModifyCategoryTree)
                {
                    m_fobWindowControl.DeleteChildInCategoryByKey(modifyNodeOnboard, categoryNode.ItemKey);
                    // Children are removed by ItemKey from both sides, so the keys in
                    // DataForModifyCategoryTree must match keys already present under e.Node.
                    e.Node.DeleteChildByKey(categoryNode.ItemKey);
                }
            }
            else if (e.ModifyType == CategoryUpdateMode.ReplaceAllChildren)
            {//delete all children and add new children
                object modifyNodeOnboard = GetRealTreeNodeInTreeView(e.Node);
                // View and model children are both emptied before the new list is added, so
                // afterwards the node holds exactly the entries of DataForModifyCategoryTree, in
                // that order.
                m_fobWindowControl.DeleteAllChildren(modifyNodeOnboard);
                e.Node.DeleteAllChildren();

                foreach (CategoryNode categoryNode in e.DataForModifyCategoryTree)
                {
                    m_fobWindowControl.AddChildinCategory(modifyNodeOnboard, categoryNode.ItemKey, categoryNode.ItemText, categoryNode.ImageKey);
                    e.Node.AddChild(categoryNode);
                }
            }
            else if (e.ModifyType == CategoryUpdateMode.AddGrandChildren)
            {//add grandChildren
                // This branch changes only the view, because e.Node's children already hold their
                // own children in the model. Each child's view node is found by ItemKey under the
                // resolved node. Example: children B with b1, b2 and C with c1 put b1 and b2 under
                // B's view node and c1 under C's.
                object modifyNodeOnboard = GetRealTreeNodeInTreeView(e.Node);

                for (int i = 0; i < e.Node.ChildNodeNumber(); i++)
                {
                    CategoryNode childNode = e.Node.GetChildAt(i);                    
                    object childNodeOnboard = m_fobWindowControl.GetChildNodeNamed(modifyNodeOnboard, childNode.ItemKey);
                    
                    for (int j = 0; j < childNode.ChildNodeNumber(); j++)
                    {
                        CategoryNode grandChildNode = childNode.GetChildAt(j);
                        m_fobWindowControl.AddChildinCategory(childNodeOnboard, grandChildNode.ItemKey, grandChildNode.ItemText, grandChildNode.ImageKey);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the displayed list with the service's full FunctionList.
        /// </summary>
        private void m_fobService_FunctionListAddAll(object sender, EventArgs e)
        {
            m_fobWindowControl.ClearFunctionList();
            List<FunctionListItem> functionList = m_fobService.FunctionList;
            foreach (FunctionListItem funcItem in functionList)
            {
                m_fobWindowControl.AddToFunctionList(funcItem.Key, funcItem.ItemText, funcItem.ImageKey);
            }

            if (functionList.Count > 0)
            {
                m_fobWindowControl.SelectItemInFunctionList( 0);
            }
            else
            {//empty
                // With an empty list there is nothing to select, so the description pane is
                // blanked rather than left showing the previous function.
                m_fobWindowControl.UpdateDescription("", "");
            }            
        }

        private void m_fobService_DescriptionUpdated(object sender, EventArgs e)
        {
            m_fobWindowControl.UpdateDescription(m_fobService.FuncString, m_fobService.Description);
        }

        private void m_fobService_ButtonStatusSet(object sender, ButtonStatusEventArgs e)
        {
            m_fobWindowControl.SetStatusOfButtons(e.Status);
        }

        /// <summary>
        /// Incremental updates apply only when the view reports the node keyed by e.Node.ItemKey as
        /// the selected root; otherwise neither the view nor FunctionList changes. Each item from
        /// FunctionListForUpdate is appended to both the view and FunctionList, which keeps the two
        /// in the same order.
        /// </summary>
        private void m_fobService_FunctionListAddItems(object sender, CategoryTreeEventArgs e)
        {
            if( m_fobWindowControl.isRootNodeSelected( e.Node.ItemKey ) )
            {
                List<FunctionListItem> functionList = m_fobService.FunctionListForUpdate;
                foreach (FunctionListItem funcItem in functionList)
                {
                    m_fobWindowControl.AddToFunctionList(funcItem.Key, funcItem.ItemText, funcItem.ImageKey);
                    m_fobService.FunctionList.Add(funcItem);
                }                
            }
        }

        /// <summary>
        /// The view removes by ItemText, while the model uses List.Remove. That relies on
        /// FunctionListItem equality and removes only the first match, or nothing if there is no
        /// match.
        /// </summary>
        private void m_fobService_FunctionListRemoveItems(object sender, CategoryTreeEventArgs e)
        {
            if (m_fobWindowControl.isRootNodeSelected(e.Node.ItemKey))
            {
                List<FunctionListItem> functionList = m_fobService.FunctionListForUpdate;
                foreach (FunctionListItem funcItem in functionList)
                {
                    m_fobWindowControl.RemoveInFunctionList(funcItem.ItemText);
                    m_fobService.FunctionList.Remove(funcItem);
                }
            }
        }

        //for changing the device name
        private void m_fobService_FunctionListRenameItems(object sender, CategoryTreeEventArgs e)
        {
            if (m_fobWindowControl.isRootNodeSelected(e.Node.ItemKey))
            {
                List<FunctionListItem> functionList = m_fobService.FunctionListForUpdate;
                foreach (FunctionListItem funcItem in functionList)
                {
                    FunctionListItem olditem = new FunctionListItem( funcItem.Key, funcItem.Key, funcItem.ImageKey );

                    m_fobService.FunctionList.Remove(olditem);

                    FunctionListItem newItem = new FunctionListItem(funcItem.ItemText, funcItem.ItemText, funcItem.ImageKey);

                    m_fobService.FunctionList.Add(newItem);

                    // The view is told the old key together with the new text and image, so it can
                    // find the existing entry.
                    m_fobWindowControl.RenameInFunctionList(funcItem.Key, funcItem.ItemText, funcItem.ImageKey);
                }
            }
        }

        private void m_fobService_TitleUpdated(object sender, EventArgs e)
        {
            m_fobWindowControl.UpdateTitle(m_fobService.TitleName);
        }

        private void m_fobService_ShowContextMenu(object sender, EventArgs e)
        {
            m_fobWindowControl.ShowContextMenu();
        }
        /// <summary>
        /// BoolEventArgs carries the answer back to whoever raised the event: the handler fills
        /// IsTrue, which the raiser can read once the event returns.
        /// </summary>
        private void m_fobService_GetContextMenuIsClicked(object sender, BoolEventArgs e)
        {
            e.IsTrue = m_fobWindowControl.GetContextMenuIsClicked();
        }

        /// <summary>
        /// The data flows the other way here: the service supplies IsTrue and the handler copies it
        /// into the view's EventOnly.
        /// </summary>
        private void m_fobService_IsEventOnly(object sender, BoolEventArgs e)
        {
            m_fobWindowControl.EventOnly = e.IsTrue;
        }
        private void m_fobService_ShowEventHandlerMessage(object sender, BoolEventArgs e)
        {
            e.IsTrue = m_fobWindowControl.ShowEventHandlerMessage();
        }

        private void m_fobService_ShowAlreadyExistsMessage(object sender, StringEventArgs e)
        {
            m_fobWindowControl.ShowAlreadyExistsMessage(e.Name);
        }
    
        #region API

        /// <summary>
        /// Looks up the FOBInternal registered under SFOBInternal and creates and registers one
        /// only if it is missing, so repeated calls share one service. A new FOBWindowControl is
        /// built on every call. A presenter already registered for FOBWindow is reused, though, and
        /// stays wired to the view it was first created with.
        /// </summary>
        internal static void CreateToolWindow(IWindowManager windowManager)
        {
            FOBInternal fobService = ServiceManager.Instance.GetService(typeof(SFOBInternal)) as FOBInternal; 

            if (fobService == null)
            {
                fobService = new FOBInternal();
                ServiceManager.Instance.AddService(typeof(SFOBInternal), fobService);   
            }


            IFOBWindowView fobWindowControl = new FOBWindowControl();

            FOBWindowPresenter FOBPresenter = ((IWindowManagerInternal)windowManager).GetPresenter(ToolWindowId.FOBWindow) as FOBWindowPresenter;
            if (FOBPresenter == null)
            {
                FOBPresenter = new FOBWindowPresenter(fobService, fobWindowControl);
                ((IWindowManagerInternal)windowManager).AddPresenter(ToolWindowId.FOBWindow, FOBPresenter);
            }


            IToolWindow fobToolWindow = null;
            
            // The view is cast to Control for hosting, so any IFOBWindowView used here must also
            // derive from Control.
            fobToolWindow = windowManager.CreateToolWindow(
                ToolWindowId.FOBWindow,
                (System.Windows.Forms.Control)fobWindowControl,
                Resources.FOBWindow_Title,
                AppController.GetBitmapResourceByName("bmpFunction") );

            // CreateToolWindow can return null, and IsHiddenWhenRunning is set only on a window
            // that was actually created.
            if (fobToolWindow != null)
            {
                ((IToolWindowInternal)fobToolWindow).IsHiddenWhenRunning = true;
            }
        }

        #endregion
        /// <summary>
        /// Adds the node before its children, so each child can be attached to the view handle just
        /// returned. The recursion follows the model down to its deepest leaf.
        /// </summary>
        private void AddCategoryNodeToView(CategoryNode categoryNode, object parentNode)
        {
            object newOnboard = m_fobWindowControl.AddChildinCategory(parentNode, categoryNode.ItemKey, categoryNode.ItemText, categoryNode.ImageKey);
            
            for (int i = 0; i < categoryNode.ChildNodeNumber(); i++)
            {
                AddCategoryNodeToView(categoryNode.GetChildAt(i), newOnboard);
            }
        }

        /// <summary>
        /// Walks ParentNode links upward and inserts each key at the front, which yields a
        /// root-to-node list. Example: node C under B under root A gives [A, B, C]. The view
        /// resolves that list to its own node object, which the presenter treats as opaque.
        /// </summary>
        private object GetRealTreeNodeInTreeView(CategoryNode node)
        {
            List<string> keyStrList = new List<string>();
            keyStrList.Add(node.ItemKey);

            CategoryNode nextParentNode = node.ParentNode;
            while (nextParentNode != null)
            {
                keyStrList.Insert(0, nextParentNode.ItemKey);
                nextParentNode = nextParentNode.ParentNode;
            }

            return m_fobWindowControl.GetNodeByKeyList(keyStrList);
        }




        /// <summary>
        /// Both fields are set once in the constructor and only read afterwards.
        /// </summary>
        FOBInternal m_fobService = null;
        IFOBWindowView m_fobWindowControl = null;
    }
}
