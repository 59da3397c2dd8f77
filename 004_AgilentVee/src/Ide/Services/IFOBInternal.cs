using System;
using System.Collections.Generic;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Native function object browser code drives the managed browser through this contract.
    /// </summary>
    public interface IFOBInternal
    {
        #region Fob Control API
        /// <summary>
        /// Qirstion the if the Function Object Browser 
        /// is activated (ie has the focus)
        /// </summary>
        /// <returns></returns>
        bool IsActivated();

        /// <summary>
        /// Adds a root node and its child to the control
        /// </summary>
        /// <param name="nodeName">category to add to</param>
        /// <param name="itemKey">key to store the child.</param>
        /// <param name="imageKey">id of image for child</param>
        /// <param name="shouldHaveGrandson">
        /// true if childhood det includes grandson.
        /// This is for Function Defs that have not UDFs</param>
        void AddRootToCategory(string nodeName, string itemKey, string imageKey, bool shouldHaveGrandson);

        /// <summary>
        /// Gets the root node for a specific category without create one 
        /// if the requested root don't exist.
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        ICategoryNode GetRootInCategoryByName(string nodeName);

        /// <summary>
        /// Gets the root node for a specific category without creating one if
        /// the requested root isn't exist by the key of the category show in 
        /// the Shortcut Bar List.
        /// </summary>
        /// <param name="nodeKey"></param>
        /// <returns></returns>
        ICategoryNode GetRootInCategoryByKey(string nodeKey);

        /// <summary>
        /// this function is called when a function object
        /// is place in the solution area kind of a dragging operation.
        /// </summary>
        /// <param name="root">the item where the child belongs to</param>
        /// <param name="childName">the name of child</param>
        /// <param name="itemKey">the key of child to store in</param>
        /// <param name="imageKey">the ID of child</param>
        /// <param name="shouldHaveGrandson">
        /// true if childhood det includes grandson.
        /// This is For Function Defs that have not UDFs</param>
        void AddChildToCategory(ICategoryNode root, string childName, string itemKey, string imageKey, bool shouldHaveGrandson);

        /// <summary>
        /// Delete the child node for a specific root node.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="keyOfChildNode"></param>
        void DeleteChildNode(ICategoryNode root, string keyOfChildNode);

        /// <summary>
        /// Get the child node for a specific root node.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="childKey"></param>
        ICategoryNode GetChildInCategoryByKey(ICategoryNode root, string childKey);

        /// <summary>
        /// Begin to modify the category tree.
        /// </summary>
        void BeginModifyCategoryTree(int modifyType);

        /// <summary>
        /// End to modify the category tree, and update the list box later.
        /// </summary>
        /// <param name="root"></param>
        void EndModifyCategoryTree(ICategoryNode root);

        /// <summary>
        /// Adds an entry to the function list for the currently selected node. Only gets called for 
        /// an already expanded node.
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="key"></param>
        void AddToFunctionList(string key, string functionName, string imageKey);

        /// <summary>
        /// Begin to add function objects to function list window.
        /// </summary>
        void BeginAddAllToFunctionList();

        /// <summary>
        /// End adding function objects to function list window.
        /// </summary>
        void EndAddAllToFunctionList();

        /// <summary>
        /// Do the update operation.
        /// The parameter funName is not used for adding new descriptions.
        /// It is needed for the updating when the user is doing update,
        /// this is because of the focus doesn't change at all. The previous
        /// one will recieve the description's update message. Since the other
        /// one doesn't recieve this message, so the contents can't be updated
        /// after return to the select case. So we need the funName as the view's
        /// name to display the description name after the update operation.
        /// </summary>
        /// <param name="funcName"></param>
        /// <param name="desc"></param>
        void EndUpdateDescription(string funcName, string desc);

        /// <summary>
        /// The control word is a 16-bit set of bits that gives the enabled state of the buttons.
        /// </summary>
        void SetStatusOfButtons(UInt16 controlWord);

        /// <summary>
        /// Begin to modify the selected node's list after finishing everything.
        /// This function checks whether it is called in the FOB and only then it changes the function list.
        /// </summary>
        void BeginModifyFunctionList();

        /// <summary>
        /// End adding a new element to function list window.
        /// </summary>
        /// <param name="keyOfCategoryNode">the key of selected node in the CategoryTreeView.</param>
        void EndAddToFunctionList(string keyOfCategoryNode);


        /// <summary>
        /// End removing an element in function list window.s
        /// </summary>
        /// <param name="keyOfCategoryNode">the key of selected node in the CategoryTreeView.</param>
        void EndRemoveInFunctionList(string keyOfCategoryNode);

        /// <summary>
        /// End renaming an element in function list window.
        /// </summary>
        /// <param name="keyOfCategoryNode">the key of selected node in the CategoryTreeView.</param>
        void EndRenameInFunctionList(string keyOfCategoryNode);

        /// <summary>
        /// Sets the title of the window
        /// </summary>
        /// <param name="titleName">new window title</param>
        void SetTitle(string titleName);

        /// <summary>
        /// Asks the browser to show its context menu; the next method reports whether an item was
        /// then clicked.
        /// </summary>
        void RaiseContextMenuEvent();

        bool RaiseContextMenuIsClicked();

        bool ShowEventHandlerMessageEvent();

        void ShowAlreadyExistsMessageEvent(string name);

        /// <summary>
        /// Reports whether this is the first use of the browser, so callers can do one-time setup.
        /// </summary>
        bool IsFirstTime();

        void RefreshFob();
        #endregion


    }

}
