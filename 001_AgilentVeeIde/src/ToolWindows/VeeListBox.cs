/*
 * Serves as a drop-down list editor for a single tree node's value. When the list box loses focus
 * it hides itself, and hiding writes its Text to BoundTreeNode if the value changed. It then
 * repaints the node and drops the binding. Double-click, Return and Tab move focus back to the
 * tree view, which sets off that same commit.
 */
using System;
using System.Windows.Forms;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
		internal class VeeListBox : ListBox
	{
		#region Constructor
		public VeeListBox()
		{
			KeyDown += new KeyEventHandler(VeeListBox_KeyDown);
		}
		#endregion
		
		#region Private Data Member
		private VeeTreeNode m_boundTreeNode = null;
		private VeeTreeView m_parentTreeView = null;
		#endregion

		#region Public Methods
		public VeeTreeNode BoundTreeNode
		{
			set { m_boundTreeNode = value; }
			get { return m_boundTreeNode; }
		}
		public VeeTreeView parentTreeView
		{
			set { m_parentTreeView = value; }
			get { return m_parentTreeView; }
		}
		#endregion

		#region Message Functions
		protected override void OnLostFocus(EventArgs e)
		{
			Visible = false;
			base.OnLostFocus(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Only an edit that is still bound commits. Clearing BoundTreeNode afterwards keeps
			// later hide events from writing again. parentTreeView has to be set while a node is
			// bound.
			if (BoundTreeNode != null && !Visible)
			{
				// The tree is updated only if the text changed, but the node is repainted either
				// way.
				if (BoundTreeNode.Value != Text)
					parentTreeView.ParentVeeTreeGridView.SetContentOnNode(BoundTreeNode, 
						Text, VeeTextBox.ContentType.Value);
				parentTreeView.InvalidateNode(BoundTreeNode);
				BoundTreeNode = null;
			}
			
			base.OnVisibleChanged(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			if (BoundTreeNode != null)
			{
				m_parentTreeView.Focus();
				m_parentTreeView.Refresh();
			}
			base.OnDoubleClick(e);
		}

		private void VeeListBox_KeyDown(object sender, KeyEventArgs k)
		{
			// Return or Tab ends the edit by giving focus back to the tree, which takes the
			// LostFocus route that hides the box and commits.
			if (k.KeyCode == Keys.Return || k.KeyCode == Keys.Tab)
			{
				m_parentTreeView.Focus();
				m_parentTreeView.Refresh();
			}
		}
		#endregion
	} // end class VeeListBox
}
