using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.Properties;

namespace Agilent.Vee.Ide.ToolWindows
{
	// Base class for all nodes on the ProgramExplorer's tree view, for enabling storage of data
	// with each tree node
	abstract class ProgramExplorerTreeNode : TreeNode
	{
		/// <summary>
		/// TreeNode(string) sets only Text. Name is the key that ContainsKey, IndexOfKey and Find
		/// match on, so key lookups on these nodes depend on Name being set to the same string
		/// here.
		/// </summary>
		internal ProgramExplorerTreeNode(string name):base(name)
		{
			this.Name = name;
		}
		
		// For sorting according to a given rank. Default is 0
		internal virtual int Rank
		{
			get
			{
				return 0;
			}
		}
	}
	
	// A ProgramExplorerTreeNode that has to be seaarchable. This class treats all these seaarchable
	// items as a general case, and provides some generic search operations.
	abstract class ProgramExplorerSearchableTreeNode : ProgramExplorerTreeNode
	{
		internal ProgramExplorerSearchableTreeNode(string name) : base(name){}
	}

	/// <summary>
	/// The searches over Program Explorer nodes, called on a node collection or a node.
	/// </summary>
	static class ProgramExplorerTreeNodeSearch
	{
		// Locates a particular VeeObject in the Program Explorer, by recursively searching
		// through the items represented by the Program Explorer's tree nodes	
		internal static ProgramExplorerVeeObjectTreeNode VeeObjectTreeNode(this TreeNodeCollection cltn, IVeeObject veeObj)
		{
			foreach (TreeNode node in cltn)
			{
				ProgramExplorerVeeObjectTreeNode veeObjTreeNode = node as ProgramExplorerVeeObjectTreeNode;
				if ((veeObjTreeNode != null) && (veeObjTreeNode.VeeObject == veeObj))
				{
					// If an event handler, must be an expandable one
					if (veeObjTreeNode is ProgramExplorerEventHandlerTreeNode)
					{
						// An event handler node that is not expandable is passed over even when it
						// wraps the same object. The search then goes on into its children and
						// later siblings.
						if (((ProgramExplorerEventHandlerTreeNode)veeObjTreeNode).IsExpandable)
							return veeObjTreeNode;
					}
					else
						return veeObjTreeNode;
				}

				// Children are searched even under a node that matched but was passed over as a
				// non-expandable event handler.
				ProgramExplorerVeeObjectTreeNode treeNode = VeeObjectTreeNode(node.Nodes, veeObj);
				if (treeNode != null)
					return treeNode;
			}
			return null;
		}

		// Locates a particular Library in the Program Explorer, by recursively searching
		// through the items represented by the Program Explorer's tree nodes
		internal static ProgramExplorerLibraryTreeNode LibraryTreeNode(this TreeNodeCollection cltn, ILibrary library)
		{
			foreach (TreeNode node in cltn)
			{
				ProgramExplorerLibraryTreeNode libTreeNode = node as ProgramExplorerLibraryTreeNode;
				if (libTreeNode != null)
				{
					if (libTreeNode.Library == library)
						return libTreeNode;
				}
				
				// Don't search VeeObjectTreeNodes' children
				ProgramExplorerVeeObjectTreeNode veeObjTreeNode = node as ProgramExplorerVeeObjectTreeNode;
				// The node itself was already checked above; only descent into its children is
				// skipped.
				if (veeObjTreeNode != null)
				{
					continue;
				}

				ProgramExplorerLibraryTreeNode treeNode = LibraryTreeNode(node.Nodes, library);
				if (treeNode != null)
					return treeNode;
			}
			return null;
		}

		// Locates a particular Function within a treeNode in the Program Explorer, by recursively searching
		// through the items represented by the Program Explorer's tree nodes
		internal static ProgramExplorerFunctionTreeNode FunctionTreeNode(this TreeNodeCollection cltn, IFunction function)
		{
			// A user function is one of the program explorer's vee objects, and
			// is handled during search for tree nodes representing vee objects,
			// so don't search for it here
			if (function is IUserFunction)
				return null;

			foreach (TreeNode node in cltn)
			{
				ProgramExplorerFunctionTreeNode funcTreeNode = node as ProgramExplorerFunctionTreeNode;
				if (funcTreeNode != null)
				{
					if (funcTreeNode.Function == function)
						return funcTreeNode;
				}
				
				// Don't search VeeObjectTreeNodes' children
				ProgramExplorerVeeObjectTreeNode veeObjTreeNode = node as ProgramExplorerVeeObjectTreeNode;
				if (veeObjTreeNode != null)
				{
					continue;
				}

				ProgramExplorerFunctionTreeNode treeNode = FunctionTreeNode(node.Nodes, function);
				if (treeNode != null)
					return treeNode;
			}
			return null;
		}

		// Locates a particular Context ( UserFunction / UserObject ) in the Program Explorer,
		// by recursively searching through the items represented by the Program Explorer's tree nodes
		internal static ProgramExplorerContextTreeNode ContextTreeNode(this TreeNodeCollection cltn, IContext context)
		{
			if (context == null)
				return null;
				
			// A context node is found through the vee object search, so the event handler
			// expandability rule applies here too. The result is null if the matching node is not
			// a context node.
			ProgramExplorerVeeObjectTreeNode treeNode = VeeObjectTreeNode(cltn, context);
			return treeNode as ProgramExplorerContextTreeNode;
		}

		// Find tree nodes recursively, (not just the immediate children ), whose key
		// matches the given text
		internal static TreeNode[] VariableTreeNodes(this TreeNodeCollection cltn, string variableName)
		{
			// Find with searchAllChildren set to true matches the Name key across the whole
			// subtree. It returns an empty array, not null, when nothing matches.
			return cltn.Find(variableName, true);
		}

		// Locates the event handler tree node among the immediate children of the given
		// node, and returns it
		internal static ProgramExplorerTreeNode EventHandlerTreeNode(this ProgramExplorerTreeNode parent)
		{
			if (parent == null)
				return null;
			// ContainsKey is checked first because IndexOfKey returns -1 when the key is absent.
			// The cast throws if the child with that key is not a ProgramExplorerTreeNode.
			if (parent.Nodes.ContainsKey(Resources.ProgramExplorer_EventHandler))
				return (ProgramExplorerTreeNode)parent.Nodes[parent.Nodes.IndexOfKey(Resources.ProgramExplorer_EventHandler)];
			else
				return null;
		}

	}

	// Document Node. Stores Structure of a Vee Solution as a tree for enabling user interaction
	// from the Program Explorer 
	class ProgramExplorerDocumentTreeNode : ProgramExplorerTreeNode
	{
		private bool m_isSecured;
		internal ProgramExplorerDocumentTreeNode(string name, bool isSecured):base(name)
		{
			m_isSecured = isSecured;
		}
		
		public bool IsSecured
		{
			get
			{
				return m_isSecured;
			}
		}
	}

	// Folder Node. 
	class ProgramExplorerFolderTreeNode : ProgramExplorerTreeNode
	{
		internal ProgramExplorerFolderTreeNode(string name)
			: base(name)
		{
		}

		// Return rank as 1 for variables folder and 2 for functions folder
		internal override int Rank
		{
			get
			{
				// Rank is judged only from the first child. An empty folder ranks 2, the same as a
				// functions folder, and a variables folder ranks 1 only while its first child is a
				// variable node. Because of this, a folder's position can change as children are
				// added or removed.
				if(Nodes.Count > 0 && Nodes[0] is ProgramExplorerVariableTreeNode)
					return 1;
				return 2;
			}
		}
	}

	// VeeObject Node.
	class ProgramExplorerVeeObjectTreeNode : ProgramExplorerSearchableTreeNode
	{
		// Stores the VeeObject in the Solution File
		protected IVeeObject m_veeObject;
		public ProgramExplorerVeeObjectTreeNode(IVeeObject veeObj, string name)
			:base(name)
		{
			m_veeObject = veeObj;
		}
		
		public IVeeObject VeeObject
		{
			get
			{
				return m_veeObject;
			}
		}
	}

	// Context Node ( since both UserFunction and UserObject is a context ).
	abstract class ProgramExplorerContextTreeNode : ProgramExplorerVeeObjectTreeNode
	{
		/// <summary>
		/// Null until assigned from outside. Callers must allow for a context without a variables
		/// folder.
		/// </summary>
		ProgramExplorerFolderTreeNode m_contextVariablesNode = null;
	
		public ProgramExplorerContextTreeNode(IContext context, string name)
			:base(context, name)
		{
		}
	
		public IContext Context
		{
			get
			{
				return m_veeObject as IContext;
			}
		}
		
		public ProgramExplorerFolderTreeNode ContextVariablesNode
		{
			get
			{
				return m_contextVariablesNode;
			}
			set
			{
				m_contextVariablesNode = value;
			}
		}
	}

	// UserFunction Node.
	class ProgramExplorerUserFunctionTreeNode : ProgramExplorerContextTreeNode
	{
		public ProgramExplorerUserFunctionTreeNode(IUserFunction userFunction, string name) : base(userFunction, name)
		{
		}
	
		public IUserFunction UserFunction
		{
			get
			{
				return m_veeObject as IUserFunction;
			}
		}
	}

	// UserObject Node.
	class ProgramExplorerUserObjectTreeNode : ProgramExplorerContextTreeNode
	{
		public ProgramExplorerUserObjectTreeNode(IUserObject userObject, string name) : base(userObject, name)
		{
		}
	
		public IUserObject UserObject
		{
			get
			{
				return m_veeObject as IUserObject;
			}
		}
	}

	// Main User Object Node.
	class ProgramExplorerMainUserObjectTreeNode : ProgramExplorerUserObjectTreeNode
	{
		public ProgramExplorerMainUserObjectTreeNode(IMainUserObject mainUserObject, string name) : base(mainUserObject, name)
		{
		}
	
		public IMainUserObject MainUserObject
		{
			get
			{
				return m_veeObject as IMainUserObject;
			}
		}

		internal override int Rank
		{
			get
			{
				return 4;
			}
		}
	}

	// Function Node
	class ProgramExplorerFunctionTreeNode : ProgramExplorerSearchableTreeNode
	{
		private IFunction m_function;
		public ProgramExplorerFunctionTreeNode(IFunction function, string name) : base(name)
		{
			m_function = function;
		}
	
		public IFunction Function
		{
			get
			{
				return m_function;
			}
		}
	}

	// Library Node
	class ProgramExplorerLibraryTreeNode : ProgramExplorerSearchableTreeNode
	{
		private ILibrary m_library;
		private bool m_isSecured = false;
		ProgramExplorerFolderTreeNode m_libraryVaribalesNode = null;
		
		public ProgramExplorerLibraryTreeNode(ILibrary library, string name) : base(name)
		{
			m_library = library;

			// The secured flag is read once here, so a later change on the library is not
			// reflected by IsSecured. A library that is not a user function library is always
			// reported as not secured.
			IUserFunctionLibrary uflibrary = library as IUserFunctionLibrary;
			if (uflibrary != null)
			{
				m_isSecured = uflibrary.IsSecured;
			} 
			else
			{
				m_isSecured = false;
			}
		}
	
		public ILibrary Library
		{
			get
			{
				return m_library;
			}
		}
		
		public ProgramExplorerFolderTreeNode LibraryVariablesNode
		{
			set
			{
				m_libraryVaribalesNode = value;
			}
			get
			{
				return m_libraryVaribalesNode;
			}
		}

		public bool IsSecured
		{
			get
			{
				return m_isSecured;
			}
		}

		internal override int Rank
		{
			get
			{
				return 3;
			}
		}
	}

	// Variable Node
	class ProgramExplorerVariableTreeNode : ProgramExplorerSearchableTreeNode
	{
		private IVariable m_variable;
		internal ProgramExplorerVariableTreeNode(IVariable variable, string name) : base(name)
		{
			m_variable = variable;
		}
	
		public IVariable Variable
		{
			get
			{
				return m_variable;
			}
		}
	}

	// Event Handler Node
	class ProgramExplorerEventHandlerTreeNode : ProgramExplorerUserFunctionTreeNode
	{
		private IUserFunction m_eventHandler;
		private bool m_isExpandable;
		/// <summary>
		/// IsExpandable is fixed at construction, and VeeObjectTreeNode depends on it to choose
		/// between nodes for the same handler.
		/// </summary>
		internal ProgramExplorerEventHandlerTreeNode(IUserFunction eventHandler, string name, bool isExpandable):base(eventHandler, name)
		{
			m_eventHandler = eventHandler;
			m_isExpandable = isExpandable;
		}
		
		public IUserFunction EventHandler
		{
			get
			{
				return m_eventHandler;
			}
		}
		
		public bool IsExpandable
		{
			get
			{
				return m_isExpandable;
			}
		}
	}
	
	
	// Stores data about tree node's mouse event, to be sent by the ProgramExplorerPresenter during
	// the program explorer's node mouse event. Its members are internal because it stores data
	// about program explorer nodes
	public sealed class ProgramExplorerTreeNodeMouseClickEventArgs : EventArgs
	{
		private ProgramExplorerTreeNode m_programExplorerTreeNode = null;
		private int m_x = 0;
		private int m_y = 0;
		private MouseButtons m_mouseButton = MouseButtons.None;

		/// <summary>
		/// Only the node, the coordinates and the button are kept. The values are stored as given.
		/// </summary>
		internal ProgramExplorerTreeNodeMouseClickEventArgs(
			ProgramExplorerTreeNode treeNode,
			int x,
			int y,
			MouseButtons mouseButton)
		{
			m_programExplorerTreeNode = treeNode;
			m_x = x;
			m_y = y;
			m_mouseButton = mouseButton;
		}
		
		internal ProgramExplorerTreeNode ProgramExplorerTreeNode
		{
			get
			{
				return m_programExplorerTreeNode;
			}
		}
		
		internal int X
		{
			get
			{
				return m_x;
			}
		}
		
		internal  int Y
		{
			get
			{
				return m_y;
			}
		}

		internal MouseButtons MouseButton
		{
			get
			{
				return m_mouseButton;
			}
		}
	}

	// Stores data about tree node's key-down event, to be sent by the ProgramExplorerPresenter during
	// the program explorer tree view's key-down event. Its members are internal because it stores data
	// about program explorer nodes
	public sealed class ProgramExplorerTreeNodeKeyDownEventArgs : EventArgs
	{
		private ProgramExplorerTreeNode m_programExplorerTreeNode = null;
		private KeyEventArgs m_keyEventArgs;

		internal ProgramExplorerTreeNodeKeyDownEventArgs(
			ProgramExplorerTreeNode treeNode,
			KeyEventArgs keyEventArgs)
		{
			m_programExplorerTreeNode = treeNode;
			m_keyEventArgs = keyEventArgs;
		}
		
		internal ProgramExplorerTreeNode ProgramExplorerTreeNode
		{
			get
			{
				return m_programExplorerTreeNode;
			}
		}
		
		internal KeyEventArgs KeyEventArgs
		{
			get
			{
				return m_keyEventArgs;
			}
		}
	}
	
	// Comparer for sorting the nodes in the Program Explorer by rank (higher first),
	// then by text. Implements IComparer so that the standard Array.Sort() can be used with it
	class ProgramExplorerTreeNodeSorter : IComparer
	{
		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
            ProgramExplorerTreeNode pxTreeNodeX = x as ProgramExplorerTreeNode;
            ProgramExplorerTreeNode pxTreeNodeY = y as ProgramExplorerTreeNode;
            
            // Ranks are small constants (0 to 4), so subtracting them cannot overflow. For
            // example, x of rank 4 against y of rank 1 gives 1 - 4 = -3, which puts x first. Equal
            // ranks fall back to a culture-sensitive text comparison.
            if (pxTreeNodeX.Rank != pxTreeNodeY.Rank)
            	return pxTreeNodeY.Rank - pxTreeNodeX.Rank;
            else
            	return String.Compare(pxTreeNodeX.Text, pxTreeNodeY.Text);
		}

		#endregion
	}
}
