using System;
using System.Collections.Generic;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The function and object browser as FOBWindowPresenter sees it: a category tree, a function
	/// list, a description and the buttons that act on the chosen function. Tree nodes are handed
	/// out as objects.
	/// </summary>
	internal interface IFOBWindowView
	{
		/// <summary>
		/// Raised when a category is selected.
		/// </summary>
		event EventHandler<CategrotyTreeEventArgs> CategrotyTreeAfterSelect;

		/// <summary>
		/// Raised when a function is selected.
		/// </summary>
		event EventHandler<FunctionListItemArgs> FunctionListItemSelected;

		/// <summary>
		/// Raised when a category is expanded.
		/// </summary>
		event EventHandler<CategrotyTreeEventArgs> CategoryNodeExpanded;

		/// <summary>
		/// Raised by Create Formula.
		/// </summary>
		event EventHandler<FunctionListItemArgs> CreateFormula;

		/// <summary>
		/// Raised by Get Formula.
		/// </summary>
		event EventHandler<FunctionListItemArgs> CreateGetFormula;

		/// <summary>
		/// Raised by Set Formula.
		/// </summary>
		event EventHandler<FunctionListItemArgs> CreateSetFormula;

		/// <summary>
		/// Raised by Call.
		/// </summary>
		event EventHandler<FunctionListItemArgs> CreateCall;

		/// <summary>
		/// Raised by Select.
		/// </summary>
		event EventHandler<FunctionListItemArgs> CreateSelect;

		/// <summary>
		/// Raised by Event.
		/// </summary>
		event EventHandler<FunctionListItemArgs> CreateEvent;

		/// <summary>
		/// Raised by the .NET operation builder button.
		/// </summary>
		event EventHandler<CategrotyTreeEventArgs> CallDotNetBuilder;

		/// <summary>
		/// Raised by Copy.
		/// </summary>
		event EventHandler<FunctionListItemArgs> CopyToClipboard;

		/// <summary>
		/// Raised by Help.
		/// </summary>
		event EventHandler<FunctionListItemArgs> CallHelp;

		/// <summary>
		/// Raised by F1.
		/// </summary>
		event EventHandler CallF1Help;

		/// <summary>
		/// Whether the browser offers events only.
		/// </summary>
		bool EventOnly { set; }

		/// <summary>
		/// Adds a top-level category and returns its node.
		/// </summary>
		object AddRootToCategory(string nodeKey, string rootNodeText, string imageKey);

		/// <summary>
		/// Adds a category under a node and returns the new node.
		/// </summary>
		object AddChildinCategory(object rootNodeInView, string nodeKey, string childNodeText, string imageKey);

		/// <summary>
		/// Removes the child of a node that has the given key.
		/// </summary>
		void DeleteChildInCategoryByKey(object rootNodeInView, string childNodeKey);

		/// <summary>
		/// Removes every child of a node.
		/// </summary>
		void DeleteAllChildren(object rootNodeInView);

		/// <summary>
		/// Adds a function to the list.
		/// </summary>
		void AddToFunctionList(string key, string itemText, string imageKey);

		/// <summary>
		/// Removes a function from the list.
		/// </summary>
		void RemoveInFunctionList(string itemText);

		/// <summary>
		/// Renames a function in the list.
		/// </summary>
		void RenameInFunctionList(string key, string newItemText, string imageKey);

		/// <summary>
		/// Removes every category.
		/// </summary>
		void ClearCategoryTree();

		/// <summary>
		/// Removes every function.
		/// </summary>
		void ClearFunctionList();

		/// <summary>
		/// Shows a function's signature and description.
		/// </summary>
		void UpdateDescription(string funcString, string desc);

		/// <summary>
		/// Finds a node by the keys on its path from the root.
		/// </summary>
		object GetNodeByKeyList(List<string> keylist);

		/// <summary>
		/// Finds the child of a node that has the given name.
		/// </summary>
		object GetChildNodeNamed(object rootNodeInView, string childNodeName);

		/// <summary>
		/// Enables the buttons whose bits are set.
		/// </summary>
		void SetStatusOfButtons(ushort controlWord);

		/// <summary>
		/// Selects a function by its index.
		/// </summary>
		void SelectItemInFunctionList(int index);

		/// <summary>
		/// Selects a top-level category by its index.
		/// </summary>
		void SelectItemInRootOfCategoryTree(int index);

		/// <summary>
		/// Shows a title above the function list.
		/// </summary>
		void UpdateTitle(string titleName);

		/// <summary>
		/// Whether the selected node is the top-level category with the given key.
		/// </summary>
		bool isRootNodeSelected(string rootNodeKey);

		/// <summary>
		/// Expands every category.
		/// </summary>
		void ExpandAllCategoryTree();

		/// <summary>
		/// Shows the get/set context menu.
		/// </summary>
		void ShowContextMenu();

		/// <summary>
		/// Whether an item of the context menu was clicked.
		/// </summary>
		bool GetContextMenuIsClicked();

		/// <summary>
		/// Asks the user to confirm adding an event handler when a double-click asked for it; false
		/// when the user cancels.
		/// </summary>
		bool ShowEventHandlerMessage();

		/// <summary>
		/// Tells the user that a function of that name exists already.
		/// </summary>
		void ShowAlreadyExistsMessage(string functionName);
	}
}
