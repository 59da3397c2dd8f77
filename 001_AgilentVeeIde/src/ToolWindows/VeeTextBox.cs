using System;
using System.Windows.Forms;

using Agilent.Vee.VeerunInterop;


namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// A modified version of the TextBox, 
    ///  used by Watch Window/Probelog to support in-place editing
    /// </summary>
    class VeeTextBox : TextBox
    {
        /// <summary>
        /// ContentType is used to distinguish in-place editing in VeeTreeNode's 
        ///  name or value field
        /// </summary>
        public enum ContentType
        {
            Name = 0,
            Value= 1,
        }

        VeeTreeView m_parentTreeView;
        VeeTreeNode m_boundTreeNode;
        ContentType m_contentType = ContentType.Value;
        
        
        public VeeTextBox()
        {
            // An empty ContextMenu replaces the standard edit menu of the text box.
            this.ContextMenu = new ContextMenu();
            this.KeyDown += new KeyEventHandler(VeeTextBox_KeyDown);
        }

        public VeeTreeNode BoundTreeNode
        {
            get { return m_boundTreeNode; }
            set { m_boundTreeNode = value; }
        }
        public VeeTreeView parentTreeView
        {
            get { return m_parentTreeView; }
            set { m_parentTreeView = value; }
        }
        public ContentType EditContentType
        {
            get { return m_contentType; }
            set { m_contentType = value; }
        }

        /// <summary>
        /// Overrided OnLostFocus method to correctly update the TTV
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLostFocus(EventArgs e)
        {
            // The edit commits only while the box is bound and visible. Unbinding and hiding it
            // below make any further focus loss a no-op.
            if (this.BoundTreeNode != null && this.Visible == true)
            {
                if (this.BoundTreeNode.Value != this.Text)
                {
                    this.parentTreeView.ParentVeeTreeGridView.SetContentOnNode(this.BoundTreeNode, this.Text, m_contentType);
                }
                // Repaints the node so the committed text shows in the place the edit box covered.
                this.parentTreeView.InvalidateNode(BoundTreeNode);
                this.BoundTreeNode = null;
                this.Visible = false;
            }
            base.OnLostFocus(e);
        }

        void VeeTextBox_KeyDown(object sender, KeyEventArgs k)
        {
            // Moving focus to the tree makes this box lose focus, which commits the edit through
            // OnLostFocus.
            if (k.KeyCode == Keys.Return || k.KeyCode == Keys.Tab)
            {
                m_parentTreeView.Focus();
                m_parentTreeView.Refresh ();
            }
        }
    }
}
