namespace Agilent.Vee.Ide.Services
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using Agilent.Vee;
    using Agilent.Vee.ObjectModel;
    using Agilent.Vee.VeerunInterop;


    /// <summary>
    /// Holds the object browser's category tree and function list for the editor, forwards user
    /// actions to the native engine, and raises events when the engine reports changes. Lookups and
    /// updates are not locked, so calls are expected to arrive one at a time.
    /// </summary>
    internal class FOBInternal : System.MarshalByRefObject, SFOBInternal, IFOBInternal
    {

        /// <summary>
        /// Update functoin list event  for function list control (Add all)
        /// </summary>
        public event EventHandler FunctionListAddAll;

        /// <summary>
        /// Update functoin list event  for function list control (Add some particular items)
        /// </summary>
        public event EventHandler<CategoryTreeEventArgs> FunctionListAddItems;

        /// <summary>
        /// Update functoin list event  for function list control (Remove some particular items)
        /// </summary>
        public event EventHandler<CategoryTreeEventArgs> FunctionListRemoveItems;

        /// <summary>
        /// Update functoin list event  for function list control (Rename some item in funciton list)
        /// </summary>
        public event EventHandler<CategoryTreeEventArgs> FunctionListRenameItems;

        /// <summary>
        /// To update desription control, must be the same name as S2YUpdateDescription().
        /// </summary>
        public event EventHandler DescriptionUpdated;

        /// <summary>
        /// To update descripition control title, must be the same name as S2YUpdateTitleNameKey().
        /// </summary>
        public event EventHandler TitleUpdated;

        /// <summary>
        /// Enable or disable buttons, must be the same name as S2YSetStatusOfButtons().
        /// </summary>
        public event EventHandler<ButtonStatusEventArgs> ButtonStatusSet;

        /// <summary>
        /// Modify category tree in .NET, must be the same name as S2YEndModifyCategoryTree().
        /// </summary>
        public event EventHandler<CategoryTreeModifyEventArgs> CategoryTreeModified;

        /// <summary>
        /// The event notiy .NET needed data referencing fobDotNetBinding(), not described in S2Y.
        /// </summary>
        public event EventHandler InitializeCompleted;

        /// <summary>
        /// ContextMenu is included in veehostdotnet and Veerun must ask veehostdotnet to activate it.
        /// </summary>
        public event EventHandler ShowContextMenu;

        /// <summary>
        /// Ask .net whether the contextmenu of category tree control has been clicked.
        /// </summary>
        public event EventHandler<BoolEventArgs> GetContextMenuIsClicked;

        /// <summary>
        /// Notify .net whether the browser is in eventing only mode.
        /// </summary>
        public event EventHandler<BoolEventArgs> IsEventOnly;

        /// <summary>
        /// Ask .net whether a  message box is needed to warn user eventing category device 
        /// can not be created without arguments.
        /// </summary>
        public event EventHandler<BoolEventArgs> ShowEventHandlerMessage;

        /// <summary>
        /// Ask .net to output a defn not exist message.
        /// </summary>
        public event EventHandler<StringEventArgs> ShowAlreadyExistsMessage;

        //created in S2YAddItemsToCategoryTree()
        private List<CategoryNode> m_categoryTree = new List<CategoryNode>();

        //created in S2YAddToFunctionList()
        private List<FunctionListItem> m_functionList = new List<FunctionListItem>();

        //created in S2YAddToFunctionList()
        private List<FunctionListItem> m_functionListForUpdate = new List<FunctionListItem>();

        //created in S2YAddItemsToCategoryTree()
        private List<CategoryNode> m_categoryTreeForUpdate = new List<CategoryNode>();

        //created S2YEndUpdateDescription()
        private string m_description;  // description is corresponding to function name that has been selected

        // created S2YEndUpdateDescription()
        private string m_functionString;

        //created in S2YSetTitle().
        private string m_titleName;

        //cleared in Initialize().
        private bool m_onlyFirstTime;

        //set by Activated.
        private bool m_activated;

        /// <summary>
        /// Starts as General in the constructor and is read by Initialize() and
        /// SetStatusOfButtons().
        /// </summary>
        private FobMode m_fobMode;

        //set in BeginModifyCategoryTree().
        private CategoryUpdateMode m_categoryTreeUpdateMode;

        //set in BeginAddAllToFunctionList() and BeginModifyFunctionList().
        private FunctionListUpdateMode m_funcListUpdateMode;

        public FOBInternal()
        {
            // Stays true until the first Initialize() call, so IsFirstTime() can tell the first
            // start apart from later ones.
            this.m_onlyFirstTime = true;
            this.m_fobMode = FobMode.General;
        }


        #region SFOBInternal

        public List<CategoryNode> CategoryTree
        {
            get { return m_categoryTree; }
        }

        public List<FunctionListItem> FunctionList
        {
            get { return m_functionList; }
        }

        public List<FunctionListItem> FunctionListForUpdate
        {
            get { return m_functionListForUpdate; }
        }

        public string Description
        {
            get { return m_description; }
        }

        public string FuncString
        {
            get { return m_functionString; }
        }

        public string TitleName
        {
            get { return m_titleName; }
        }

        public bool OnlyFirstTime
        {
            get { return m_onlyFirstTime; }
        }

        public bool Activated
        {
            set { m_activated = value; }
        }

        public FobMode FobMode
        {
            get { return m_fobMode; }
            set
            {
                m_fobMode = value;
            }
        }

        /// <summary>
        /// Turns the browser mode into two flags for the engine. IsEventOnly goes out before the
        /// native call so handlers know the mode before the engine sends data. InitializeCompleted
        /// is raised only in event-only mode.
        /// </summary>
        public void Initialize()
        {
            bool evtFlg = false;
            bool funcOnlyFlg = false;
            this.m_onlyFirstTime = false;
            // Any mode other than EventOnly or UserFunctionOnly leaves both flags false, the same
            // as General.
            switch (m_fobMode)
            {
                case FobMode.General:
                    break;
                case FobMode.EventOnly:
                    evtFlg = true;
                    break;
                case FobMode.UserFunctionOnly:
                    funcOnlyFlg = true;
                    break;
            }

            EventHandler<BoolEventArgs> handler = IsEventOnly;
            if (handler != null)
            {
                handler(this, new BoolEventArgs(evtFlg));
            }

            VeerunNativeMethods.fobInitialize(evtFlg, funcOnlyFlg);

            // In General and UserFunctionOnly modes this method never raises InitializeCompleted.
            if (evtFlg)
            {
                this.OnInitializeCompleted(new EventArgs());
            }
        }

        #endregion

        #region IFOBInternal

        /// <summary>
        /// Forces General mode before initializing again, so an earlier event-only or function-only
        /// mode does not carry over.
        /// </summary>
        public void RefreshFob()
        {
            this.FobMode = FobMode.General;
            this.Initialize();
        }

        /// <summary>
        /// Update funciton list control, veehostdotnet notify veerun
        /// </summary>
        /// <param name="fullPath">Key of item which is selected in function list with fullpath</param>
        /// <param name="separator">Path separator</param>
        public void UpdateFunctionList(string fullPath, string separator)
        {
            VeerunNativeMethods.fobUpdateFunctionList(fullPath, separator);
        }


        /// <summary>
        /// Upate description control, veehostdotnet notify veerun
        /// </summary>
        /// <param name="fullPathByKey"> full path of category tree control described by keys</param>
        /// <param name="pathSeparator">Path separator</param>
        /// <param name="keyInFunctionList">Key of selceted item in function list control</param>
        public void UpdateDescription(string fullPathByKey, string pathSeparator, string keyInFunctionList)
        {
            VeerunNativeMethods.fobUpdateDescription(fullPathByKey, pathSeparator, keyInFunctionList);
        }



        /// <summary>
        /// "Create Dotnet Builder" button or context menu is clicked
        /// </summary>
        /// <param name="fullPathByKey">Path to the item that user right clicked</param>
        /// <param name="pathSeparator">Separator of pathByKey </param>
        /// <param name="typeName">Type nameof node that selected/called</param>
        public void CallDotNetBuilder(string fullPathByKey, string pathSeparator, string typeName)
        {
            VeerunNativeMethods.fobGotoDotNetBuilder(fullPathByKey, pathSeparator, typeName);
        }


        /// <summary>
        /// "Help" button or context menu "Device Help" clicked
        /// </summary>
        /// <param name="fullPathByKey">Path to the item of category</param>
        /// <param name="pathSeparator">Separator of pathByKey</param>
        /// <param name="keyInFunctionList">Node key of selected/doubleclicked item in function list</param>
        public void CallHelp(string fullPathByKey, string pathSeparator, string keyInFunctionList)
        {
            VeerunNativeMethods.fobHelp(fullPathByKey, pathSeparator, keyInFunctionList);
        }

        public void CallF1Help()
        {
            VeerunNativeMethods.fobF1Help();
        }

        /// <summary>
        /// Add grandchildren to a specified node in category, notify veerun
        /// </summary>
        /// <param name="fullPathByKey">Path to the item of category</param>
        /// <param name="pathSeparator">Separator of pathByKey</param>
        public void AddGrandsonToNodeInCategory(string fullPathByKey, string pathSeparator)
        {
            //Only the category node which should have grandson and have not added yet
            //can do adding grandsons
            CategoryNode node = GetNodeByFullPathOfKey(fullPathByKey, pathSeparator);
            // Skips the native call when the path matches no node, when the node cannot have
            // grandchildren, or when any child already has children. This keeps a second expand
            // from adding the same grandchildren twice.
            if (node != null && node.ShouldHaveGrandson && !node.IsGrandsonAdded())
            {
                // The handle lets native code refer to this managed node while the call runs. It
                // is freed right after the call returns, so the engine must not keep the pointer.
                GCHandle hNode = GCHandle.Alloc(node);
                VeerunNativeMethods.fobAddGrandsonToNodeInCategory(fullPathByKey, pathSeparator, GCHandle.ToIntPtr(hNode));
                hNode.Free();
            }
        }

        /// <summary>
        /// Create a new object, notify veerun
        /// </summary>
        /// <param name="fullPathInCategroy">Path to the item of category</param>
        /// <param name="pathSeparator">Separator of fullPathInCategory</param>
        /// <param name="keyOfSelectedInList">Node key of selected/doubleclicked item in function list</param>
        /// <param name="isSetProp"> Called by SetProperties or CreateDevice. </param>
        public void CreateDevice(string fullPathInCategroy, string pathSeparator, string keyOfSelectedInList, bool isSetProp)
        {
            VeerunNativeMethods.fobCreateDevice(fullPathInCategroy, pathSeparator, keyOfSelectedInList, isSetProp);
        }


        /// <summary>
        /// "Copy To Clipboard" context menu is clicked
        /// </summary>
        /// <param name="fullPathInCategroy">Path to the item of category</param>
        /// <param name="pathSeparator">Separator of fullPathInCategory</param>
        /// <param name="keyOfSelectedInList">Node key of selected item in function list</param>
        /// <param name="isSetProp"> Called by SetProperties or CreateDevice. </param>
        public void CopyToClipboard(string fullPathInCategroy, string pathSeparator, string keyOfSelectedInList, bool isSetProp)
        {
            VeerunNativeMethods.fobCopyToClipBoard(fullPathInCategroy, pathSeparator, keyOfSelectedInList, isSetProp);
        }

        /// <summary>
        /// Add a child to the category tree when Update category tree (used in category general category)
        /// </summary>
        /// <param name="nodeName"> Name of node to be added </param>
        /// <param name="itemKey"> Node key to be added </param>
        /// <param name="imageKey"> Ckey of node image to be added </param>
        /// <param name="shouldHaveGrandson"> Whether node should have grandson </param>
        public void AddRootToCategory(string nodeName, string itemKey, string imageKey, bool shouldHaveGrandson)
        {
            // Roots are added without checking for duplicates. Lookup by name returns the first
            // match.
            m_categoryTree.Add(new CategoryNode(nodeName, itemKey, imageKey, shouldHaveGrandson, null));
        }



        public ICategoryNode GetRootInCategoryByName(string nodeName)
        {
            // The search relies on CategoryNode.Equals, which compares only the display text, so
            // the probe node needs no key or image. Returns null when no root has that name.
            int index = m_categoryTree.IndexOf(new CategoryNode(nodeName, null, null, false, null));
            if (index != -1)
            {
                return m_categoryTree[index];
            }
            return null;
        }



        /// <summary>
        /// Compares keys with ordinal string equality and returns the first match, or null.
        /// </summary>
        public ICategoryNode GetRootInCategoryByKey(string nodeKey)
        {
            foreach (CategoryNode node in m_categoryTree)
            {
                if (node.ItemKey == nodeKey)
                {
                    return node;
                }
            }
            return null;
        }

 

 

        public void AddChildToCategory(ICategoryNode root, string childName, string itemKey, string imageKey, bool shouldHaveGrandson)
        {
            // In AddAll and AddGrandChildren modes, children are attached to the tree right away.
            // In other modes they are collected with their parent set, and EndModifyCategoryTree
            // sends them to the editor; they are not added to the stored tree here.
            if (m_categoryTreeUpdateMode == CategoryUpdateMode.AddAll || m_categoryTreeUpdateMode == CategoryUpdateMode.AddGrandChildren)
            {
                //Add child directly
                ((CategoryNode)root).AddChild(childName, itemKey, imageKey, shouldHaveGrandson);
            }
            else
            {
                //postpone to "EndModifyCategoryTree()"
                m_categoryTreeForUpdate.Add(new CategoryNode(childName, itemKey, imageKey, shouldHaveGrandson, (CategoryNode)root));
            }
        }


        /// <summary>
        /// Removes the child from the stored tree at once and also records it, so
        /// EndModifyCategoryTree can tell the editor which node went away. A missing key changes
        /// nothing.
        /// </summary>
        public void DeleteChildNode(ICategoryNode root, string keyOfChildNode)
        {
            CategoryNode node = ((CategoryNode)root).DeleteChildByKey(keyOfChildNode);
            if (node != null)
            {
                m_categoryTreeForUpdate.Add(node);
            }
        }

        /// <summary>
        /// Searches only the direct children of root and returns null when no child matches.
        /// </summary>
        public ICategoryNode GetChildInCategoryByKey(ICategoryNode root, string childKey)
        {
            return ((CategoryNode)root).GetChildByKey(childKey);
        }

        #endregion


        /// <summary>
        /// Clears the current list so the following AddToFunctionList calls rebuild it from empty.
        /// </summary>
        public void BeginAddAllToFunctionList()
        {
            this.m_funcListUpdateMode = FunctionListUpdateMode.AddAll;
            this.m_functionList.Clear();
        }

        public void AddToFunctionList(string key, string functionName, string imageKey)
        {
            // The mode from the most recent Begin call decides where items go. Before any Begin
            // call, the default mode is used.
            if (m_funcListUpdateMode == FunctionListUpdateMode.AddAll)
            {
                //Add directly
                m_functionList.Add(new FunctionListItem(key, functionName, imageKey));
            }
            else
            {
                //Batch Add/Delete/Rename postponed to "EndModifyFunctionList()"
                m_functionListForUpdate.Add(new FunctionListItem(key, functionName, imageKey));
            }
        }

        /// <summary>
        /// Handlers read the finished list through the FunctionList property; the event carries no
        /// data.
        /// </summary>
        public void EndAddAllToFunctionList()
        {
            this.OnFunctionListAddAll(new EventArgs());
        }


        /// <summary>
        /// Both values are stored before the event fires so handlers can read them through
        /// Description and FuncString.
        /// </summary>
        public void EndUpdateDescription(string funcName, string desc)
        {
            this.m_description = desc;
            this.m_functionString = funcName;
            this.OnDescriptionUpdated(new EventArgs());
        }

        /// <summary>
        /// Bit 7 (0x0080) is the help button. In General mode the mask clears only that bit, so
        /// 0x00FF becomes 0x007F. In other modes the bit is forced on, so 0x0003 becomes 0x0083.
        /// All other bits pass through unchanged.
        /// </summary>
        public void SetStatusOfButtons(ushort controlWord)
        {
            //controlWord: 2^0 -> Copy to Clipboard, 2^1 -> Create a Device, 2^2 -> Device Help
            //.net: help button is disabled in general
            if (this.FobMode == FobMode.General)
            {
                //1111 1111 0111 1111
                controlWord = (ushort)(controlWord & 0xff7f);
            }
            else
            {
                //help button enabled, available in eventing category of event only mode
                controlWord = (ushort)(controlWord | 0x0080);
            }
            // Handlers get the adjusted word, not the value the engine sent.
            this.OnButtonStatusSet(new ButtonStatusEventArgs(controlWord));
        }

        /// <summary>
        /// Changes are gathered in FunctionListForUpdate until one of the End...InFunctionList
        /// calls. The full FunctionList is left as it is.
        /// </summary>
        public void BeginModifyFunctionList()
        {
            this.m_funcListUpdateMode = FunctionListUpdateMode.Modify;
            m_functionListForUpdate.Clear();
        }

        /// <summary>
        /// Only root nodes are searched. A key that matches no root still raises the event, with a
        /// null node.
        /// </summary>
        public void EndAddToFunctionList(string keyOfCategoryNode)
        {
            //No matter whatever the category node is in tree ,veerun must call this to notify .net 
            //of completely ending in modifying the function list.
            CategoryNode node = this.GetRootInCategoryByKey(keyOfCategoryNode) as CategoryNode;
            this.OnFunctionListAddItems(new CategoryTreeEventArgs(node));
        }

        /// <summary>
        /// As with adding, a key that matches no root gives handlers a null node.
        /// </summary>
        public void EndRemoveInFunctionList(string keyOfCategoryNode)
        {
            CategoryNode node = this.GetRootInCategoryByKey(keyOfCategoryNode) as CategoryNode;
            this.OnFunctionListRemoveItems(new CategoryTreeEventArgs(node));
        }

        /// <summary>
        /// As with adding, a key that matches no root gives handlers a null node.
        /// </summary>
        public void EndRenameInFunctionList(string keyOfCategoryNode)
        {
            CategoryNode node = this.GetRootInCategoryByKey(keyOfCategoryNode) as CategoryNode;
            this.OnFunctionListRenameItems(new CategoryTreeEventArgs(node));
        }

        /// <summary>
        /// The int must match a CategoryUpdateMode value; the cast does not check it. AddAll clears
        /// the whole tree, and every other mode clears only the list of pending changes.
        /// </summary>
        public void BeginModifyCategoryTree(int modifyType)
        {
            m_categoryTreeUpdateMode = (CategoryUpdateMode)modifyType;
            if (m_categoryTreeUpdateMode == CategoryUpdateMode.AddAll)
            {
                m_categoryTree.Clear();
            }
            else
            {
                m_categoryTreeForUpdate.Clear();
            }
        }


        /// <summary>
        /// AddAll passes the live tree itself, not a copy. Other modes pass the list of pending
        /// changes. Either list is cleared by the next BeginModifyCategoryTree.
        /// </summary>
        public void EndModifyCategoryTree(ICategoryNode root)
        {
            CategoryNode node = root as CategoryNode;
            CategoryTreeModifyEventArgs arg = null;
            if (m_categoryTreeUpdateMode == CategoryUpdateMode.AddAll)
            {
                arg = new CategoryTreeModifyEventArgs(node, m_categoryTreeUpdateMode, m_categoryTree);
            }
            else
            {
                arg = new CategoryTreeModifyEventArgs(node, m_categoryTreeUpdateMode, m_categoryTreeForUpdate);
            }
            this.OnCategoryTreeModified(arg);
        }

        public void SetTitle(string titleName)
        {
            this.m_titleName = titleName;
            OnTitleUpdated(new EventArgs());
        }

        public bool IsActivated()
        {
            return this.m_activated;
        }

        public void RaiseContextMenuEvent()
        {
            EventHandler handler = this.ShowContextMenu;
            if (handler != null)
            {
                System.EventArgs empty = new EventArgs();
                handler(this, empty);
            }
        }

        /// <summary>
        /// Handlers answer by setting the flag on the args. With no subscriber, or if no handler
        /// sets it, the result is false.
        /// </summary>
        public bool RaiseContextMenuIsClicked()
        {
            EventHandler<BoolEventArgs> handler = this.GetContextMenuIsClicked;
            if (handler != null)
            {
                BoolEventArgs info = new BoolEventArgs(false);
                handler(this, info);
                return info.IsTrue;
            }
            return false;
        }

        /// <summary>
        /// Returns the flag set by handlers, or false when there is no subscriber.
        /// </summary>
        public bool ShowEventHandlerMessageEvent()
        {
            EventHandler<BoolEventArgs> handler = this.ShowEventHandlerMessage;
            if (handler != null)
            {
                BoolEventArgs info = new BoolEventArgs(false);
                handler(this, info);
                return info.IsTrue;
            }
            return false;
        }

        public void ShowAlreadyExistsMessageEvent(string name)
        {
            EventHandler<StringEventArgs> handler = this.ShowAlreadyExistsMessage;
            if (handler != null)
            {
                handler(this, new StringEventArgs(name));
            }
        }

        public bool IsFirstTime()
        {
            return this.m_onlyFirstTime;
        }

        #region OnXxx() methods

        private void OnCategoryTreeModified(CategoryTreeModifyEventArgs e)
        {
            EventHandler<CategoryTreeModifyEventArgs> handler = this.CategoryTreeModified;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnFunctionListAddAll(EventArgs e)
        {
            EventHandler handler = this.FunctionListAddAll;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnFunctionListAddItems(CategoryTreeEventArgs e)
        {
            EventHandler<CategoryTreeEventArgs> handler = this.FunctionListAddItems;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnFunctionListRemoveItems(CategoryTreeEventArgs e)
        {
            EventHandler<CategoryTreeEventArgs> handler = this.FunctionListRemoveItems;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnFunctionListRenameItems(CategoryTreeEventArgs e)
        {
            EventHandler<CategoryTreeEventArgs> handler = this.FunctionListRenameItems;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnDescriptionUpdated(EventArgs e)
        {
            EventHandler handler = this.DescriptionUpdated;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnButtonStatusSet(ButtonStatusEventArgs e)
        {
            EventHandler<ButtonStatusEventArgs> handler = this.ButtonStatusSet;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnTitleUpdated(EventArgs e)
        {
            EventHandler handler = this.TitleUpdated;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnInitializeCompleted(EventArgs e)
        {
            EventHandler handler = this.InitializeCompleted;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion


        /// <summary>
        /// The path is root key, then child keys, joined by the separator. For example, "A|B|C"
        /// with "|" finds root A, then child B, then grandchild C. Returns null when any part is
        /// missing. The separator must not be empty, because IndexOf would then return 0.
        /// </summary>
        private CategoryNode GetNodeByFullPathOfKey(string fullPathbyKey, string pathSeparator)
        {
            int idx = fullPathbyKey.IndexOf(pathSeparator);
            string keyOfRoot = null;
            if (idx == -1)
            {
                keyOfRoot = fullPathbyKey;
            }
            else
            {
                keyOfRoot = fullPathbyKey.Substring(0, idx);
            }

            CategoryNode rootNode = null;
            foreach (CategoryNode node in m_categoryTree)
            {
                if (node.ItemKey == keyOfRoot)
                {
                    rootNode = node;
                    break;
                }
            }

            // The walk continues below the root only when the path has more parts and the root was
            // found.
            if (idx != -1 && rootNode != null)
            {
                string keyOfChild = fullPathbyKey.Substring(idx + pathSeparator.Length);
                rootNode = GetChildNodeByFullPath(keyOfChild, pathSeparator, rootNode);
            }
            return rootNode;
        }

        /// <summary>
        /// Matches one key per level among direct children only, so one wrong key anywhere gives
        /// null.
        /// </summary>
        private CategoryNode GetChildNodeByFullPath(string fullPathbyKey, string pathSeparator, CategoryNode rootNode)
        {
            CategoryNode node = null;
            string remainingKey = null;
            string keyOfChild = null;
            int idx = fullPathbyKey.IndexOf(pathSeparator);
            if (idx != -1)
            {
                remainingKey = fullPathbyKey.Substring(idx + pathSeparator.Length);
                keyOfChild = fullPathbyKey.Substring(0, idx);
            }
            else
            {
                keyOfChild = fullPathbyKey;
            }

            for (int i = 0; i < rootNode.ChildNodeNumber(); i++)
            {
                CategoryNode child = rootNode.GetChildAt(i);
                if (child.ItemKey == keyOfChild)
                {
                    node = child;
                    break;
                }
            }

            if (idx != -1 && node != null)
            {
                node = GetChildNodeByFullPath(remainingKey, pathSeparator, node);
            }

            return node;
        }
    }

    /// <summary>
    /// Carries the root node for a function-list update. The node can be null when no root had the
    /// key.
    /// </summary>
    internal sealed class CategoryTreeEventArgs : EventArgs
    {
        private CategoryNode m_node;
        internal CategoryTreeEventArgs(CategoryNode node)
        {
            m_node = node;
        }

        internal CategoryNode Node
        {
            get { return m_node; }
        }
    }

    /// <summary>
    /// DataForModifyCategoryTree is a live list owned by FOBInternal, not a copy. Handlers should
    /// read it during the event and not keep it.
    /// </summary>
    internal sealed class CategoryTreeModifyEventArgs : EventArgs
    {
        private CategoryNode m_node;
        private CategoryUpdateMode m_modifyType;
        private List<CategoryNode> m_dataForModifyCategoryTree;

        internal CategoryTreeModifyEventArgs(CategoryNode node, CategoryUpdateMode modifyType, List<CategoryNode> dataForModifyCategoryTree)
        {
            m_node = node;
            m_modifyType = modifyType;
            m_dataForModifyCategoryTree = dataForModifyCategoryTree;
        }

        internal CategoryNode Node
        {
            get { return m_node; }
        }

        internal CategoryUpdateMode ModifyType
        {
            get { return m_modifyType; }
        }

        internal List<CategoryNode> DataForModifyCategoryTree
        {
            get { return m_dataForModifyCategoryTree; }
        }
    }

    /// <summary>
    /// Carries the button bits after SetStatusOfButtons has adjusted them.
    /// </summary>
    internal sealed class ButtonStatusEventArgs : EventArgs
    {
        private ushort m_status;
        internal ButtonStatusEventArgs(ushort status)
        {
            m_status = status;
        }

        internal ushort Status
        {
            get { return m_status; }
        }
    }

    /// <summary>
    /// Equality and ordering use only the display text, while lookups use the key. Two nodes with
    /// the same text but different keys count as equal.
    /// </summary>
    internal class CategoryNode : IComparable<CategoryNode>, IEquatable<CategoryNode>, ICategoryNode
    {

        //Just store data of category nodes search by function keys.

        private readonly string m_text;
        private readonly string m_key;
        private readonly string m_imageKey;
        private readonly bool m_shouldHaveGrandson;

        /// <summary>
        /// Created on the first added child. A null list means no children, and every method treats
        /// it that way.
        /// </summary>
        private List<CategoryNode> m_list;
        private CategoryNode m_parentNode = null;

        public CategoryNode(string text, string itemKey, string imageKey, bool shouldHaveGrandson, CategoryNode parentNode)
        {
            this.m_text = text;
            this.m_key = itemKey;
            this.m_imageKey = imageKey;
            this.m_shouldHaveGrandson = shouldHaveGrandson;
            this.m_parentNode = parentNode;
        }

        public string ItemText
        {
            get { return m_text; }
        }

        public string ItemKey
        {
            get { return m_key; }
        }

        public string ImageKey
        {
            get { return m_imageKey; }
        }

        public bool ShouldHaveGrandson
        {
            get { return m_shouldHaveGrandson; }
        }

        public int ChildNodeNumber()
        {
            if (m_list == null)
            {
                return 0;
            }
            return m_list.Count;
        }

        /// <summary>
        /// Indexes past the end throw. Returns null only when the node has never had a child.
        /// </summary>
        public CategoryNode GetChildAt(int index)
        {
            if (m_list != null)
            {
                return m_list[index];
            }
            return null;
        }

        public CategoryNode GetChildByKey(string key)
        {
            if (m_list == null)
            {
                return null;
            }
            foreach (CategoryNode node in m_list)
            {
                if (node.m_key == key)
                {
                    return node;
                }
            }
            return null;
        }

        public void AddItem(CategoryNode node)
        {
            if (m_list == null)
            {
                m_list = new List<CategoryNode>();
            }

            m_list.Add(node);
        }

        public CategoryNode ParentNode
        {
            set 
            {
                m_parentNode = value;
            }
            get 
            {
                return m_parentNode;
            }
        }

        /// <summary>
        /// True if any child has at least one child of its own. An empty child list counts the same
        /// as none.
        /// </summary>
        public bool IsGrandsonAdded()
        {
            if (m_list == null)
            {
                return false;
            }
            foreach (CategoryNode node in m_list)
            {
                if (node.m_list != null && node.m_list.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }


        #region IEquatable<CategoryNode> and IComparable<CategoryNode> members

        public bool Equals(CategoryNode obj)
        {
            if (obj == null)
            {
                return false;
            }
            return m_text == obj.m_text;
        }

        public int CompareTo(CategoryNode obj)
        {
            // Uses culture-sensitive string comparison and throws if obj is null.
            return this.m_text.CompareTo(obj.m_text);
        }

        #endregion

        #region ICategoryNode

        /// <summary>
        /// Moves the node under this one by resetting its parent. It does not remove the node from
        /// any list it was in before.
        /// </summary>
        public void AddChild(CategoryNode node)
        {
            node.ParentNode = this;
            this.AddItem(node);
        }

        public void AddChild(string text, string itemKey, string imageKey, bool shouldHaveGrandson)
        {
            CategoryNode node = new CategoryNode(text, itemKey, imageKey, shouldHaveGrandson, this);
            this.AddItem(node);
        }

        /// <summary>
        /// Removes only the first child with that key. Returns null when there is none, so callers
        /// can skip recording it.
        /// </summary>
        public CategoryNode DeleteChildByKey(string keyOfChild)
        {
            CategoryNode node = null;
            if (m_list != null)
            {
                for (int i = 0; i < m_list.Count; i++)
                {
                    if (m_list[i].ItemKey == keyOfChild)
                    {
                        node = m_list[i];
                        m_list.RemoveAt(i);
                        break;
                    }
                }
            }
            
            return node;
        }
        #endregion

        public void DeleteAllChildren()
        {
            if (m_list != null)
            {
                m_list.Clear();
            }
        }

    }

    /// <summary>
    /// Equality needs both text and key to match, but ordering uses only the text.
    /// </summary>
    internal class FunctionListItem : IComparable<FunctionListItem>, IEquatable<FunctionListItem>
    {

        //Just store data of function list items search by function keys.

        private readonly string m_key;
        private readonly string m_itemText;
        private readonly string m_imageKey;

        public FunctionListItem(string key, string itemText, string imageKey)
        {
            this.m_key = key;
            this.m_itemText = itemText;
            this.m_imageKey = imageKey;
        }

        public string Key
        {
            get { return m_key; }
        }

        public string ItemText
        {
            get { return m_itemText; }
        }

        public string ImageKey
        {
            get { return m_imageKey; }
        }

        public bool Equals(FunctionListItem item)
        {
            if (item == null)
            {
                return false;
            }
            return (this.m_itemText == item.m_itemText && this.m_key == item.m_key);
        }

        public int CompareTo(FunctionListItem obj)
        {
            return m_itemText.CompareTo(obj.m_itemText);
        }

    }

}
