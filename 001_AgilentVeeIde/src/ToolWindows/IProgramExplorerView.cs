using System;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The Program Explorer as ProgramExplorerPresenter sees it: a tree of the solution's program,
	/// libraries, functions and variables that follows the code model.
	/// </summary>
	internal interface IProgramExplorerView
	{
		/// <summary>
		/// Raised when a node is right-clicked.
		/// </summary>
		event EventHandler<ProgramExplorerTreeNodeMouseClickEventArgs> TreeViewNodeMouseClick;

		/// <summary>
		/// Raised when a node is double-clicked.
		/// </summary>
		event EventHandler<ProgramExplorerTreeNodeMouseClickEventArgs> TreeViewNodeMouseDoubleClick;

		/// <summary>
		/// Raised when a key is pressed on a node.
		/// </summary>
		event EventHandler<ProgramExplorerTreeNodeKeyDownEventArgs> TreeViewNodeKeyDownEvent;

		/// <summary>
		/// The selected node; null when none is.
		/// </summary>
		ProgramExplorerTreeNode SelectedNode { get; }

		/// <summary>
		/// Empties the tree.
		/// </summary>
		void OnSolutionClosed();

		/// <summary>
		/// Builds the tree of the opened solution and its context menus.
		/// </summary>
		void OnSolutionOpened(ApplicationSolutionOpenedEventArgs ea, ICommandBarManager commandBarManager);

		/// <summary>
		/// Opens or locates the object of a double-clicked node.
		/// </summary>
		void OnTreeViewNodeMouseDoubleClick(ProgramExplorerTreeNodeMouseClickEventArgs args);

		/// <summary>
		/// Shows the context menu of a right-clicked node.
		/// </summary>
		void OnTreeViewNodeMouseClick(ProgramExplorerTreeNodeMouseClickEventArgs args, ICommandBarManager commandBarManager);

		/// <summary>
		/// Deletes the object of a node on Delete.
		/// </summary>
		void OnTreeViewNodeKeyDownEvent(ProgramExplorerTreeNodeKeyDownEventArgs ea, ICommandBarManager commandBarManager);

		/// <summary>
		/// Changes a node's icon as its object gains or loses a description.
		/// </summary>
		void OnDescriptionChanged(ProgramExplorerVeeObjectEventArgs ea);

		/// <summary>
		/// Draws the tree to an image file and hands its path back.
		/// </summary>
		void OnSolutionPrintRequested(SolutionPrintEventArgs ea);

		/// <summary>
		/// Adds a loaded library.
		/// </summary>
		void OnLibraryLoaded(LibraryEventArgs ea);

		/// <summary>
		/// Removes a deleted library.
		/// </summary>
		void OnLibraryDeleted(LibraryEventArgs ea);

		/// <summary>
		/// Adds a user function to the local library.
		/// </summary>
		void OnLocalLibraryUserFunctionAdded(UserFunctionEventArgs ea);

		/// <summary>
		/// Removes a user function from the local library.
		/// </summary>
		void OnLocalLibraryUserFunctionDeleted(UserFunctionEventArgs ea);

		/// <summary>
		/// Lists an event handler under a node.
		/// </summary>
		void InsertEventHandler(IUserFunction uf, ProgramExplorerTreeNode targetNode);

		/// <summary>
		/// Adds a variable.
		/// </summary>
		void OnVariableAdded(VariableEventArgs ea);

		/// <summary>
		/// Removes a variable.
		/// </summary>
		void OnVariableDeleted(VariableEventArgs ea);

		/// <summary>
		/// Adds a user object.
		/// </summary>
		void OnContextVeeObjectAdded(VeeObjectEventArgs ea);

		/// <summary>
		/// Removes an object.
		/// </summary>
		void OnContextVeeObjectDeleted(VeeObjectEventArgs ea);

		/// <summary>
		/// Shows an object's new title.
		/// </summary>
		void OnVeeObjectRenamed(VeeObjectEventArgs ea);

		/// <summary>
		/// Lists again as user functions the handlers of a variable that are no longer handlers.
		/// </summary>
		void RefreshLocalUserFunction(string variableName);

		/// <summary>
		/// Shows the program's new file name.
		/// </summary>
		void OnSourceFileChanged(string newName);

		/// <summary>
		/// Selects the node of an object the engine highlights.
		/// </summary>
		void OnNPortDeviceHighlighted(ProgramExplorerVeeObjectEventArgs ea);
	}
}
