/*
 * Displays watch data as an owner-drawn tree whose rows are split into three columns: the node
 * name with its expand box, connector lines and icon, then the value, then the type. Column layout
 * is stored twice, as pixel widths and as cumulative fractions of the control width, and each
 * resize or width change converts one into the other before rows are repainted by the DrawNode
 * handler. Double-clicks open a hidden text box or list box laid over the clicked cell, and
 * painting checks which node is bound to those editors to drop its highlight. A separate list of
 * selected nodes drives multi-selection from mouse and keys, the context menu state and the status
 * bar text. A parent grid view supplies value limits, child updates, help, copying and deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Agilent.Vee.SharedTypesEng;

namespace Agilent.Vee.Ide.ToolWindows
{
    public class VeeTreeView : TreeView
    {
        #region Constructors
        /// <summary>
        /// Owner-drawn text means the tree still lays out the rows while VeeTreeView_DrawNode
        /// paints each row's contents. The text box and list box start hidden and are added as
        /// child controls so they can be placed over a cell during editing, and each keeps a back
        /// reference to this tree.
        /// </summary>
        public VeeTreeView()
        {
            InitializeComponent();
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.FullRowSelect = true;
            this.LineColor = Color.Brown;
            this.BorderStyle = BorderStyle.None;
            this.ShowNodeToolTips = false;
            m_veeTextBox = new VeeTextBox();
            m_veeTextBox.Visible = false;
            m_veeTextBox.BorderStyle = BorderStyle.None;
            m_veeTextBox.Multiline = true;
            m_veeTextBox.parentTreeView = this;
            Controls.Add(m_veeTextBox);
            m_listBox = new VeeListBox();
            m_listBox.Visible = false;
            BorderStyle = BorderStyle.None;
            m_listBox.parentTreeView = this;
            m_listBox.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(m_listBox);
            m_selectedNodes = new List<VeeTreeNode>();
            Sorted = false;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Wires the DrawNode event to VeeTreeView_DrawNode; the constructor calls this before it
        /// switches on owner drawing.
        /// </summary>
        protected void InitializeComponent()
        {
            this.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.VeeTreeView_DrawNode);
        } 
        #endregion

        #region Public Properties
        /// <summary>
        /// Horizontal position of the last painted row, set from each row's left edge during
        /// painting and read when hit-testing double-clicks. A changed value is forwarded to the
        /// header control so its columns shift with the rows, so VeeListHeadCtrl must be assigned
        /// before the first paint changes it.
        /// </summary>
        public int Xoffset
        {
            get { return m_xOffset; }
            set
            {
                if (m_xOffset != value)
                {
                    m_xOffset = value;
                    VeeListHeadCtrl.Xoffset = value;
                }
            }
        }

        public VeeTreeGridView ParentVeeTreeGridView
        {
            get { return m_parentVeeTreeGrid; }
            set {m_parentVeeTreeGrid = value;}
        }

        public VeeListHeadCtrl VeeListHeadCtrl
        {
            get { return m_veeListHeadCtrl; }
            set { m_veeListHeadCtrl = value; }
        }

        /// <summary>
        /// Write-only. Entries are the cumulative right edges of the columns as fractions of the
        /// width, and indices 0 to 2 are read. Setting it recomputes the pixel widths from the
        /// current bounds and repaints.
        /// </summary>
        public float[] ColumnWidthPercentage
        { 
            set 
            {
                m_columnWidthPercentage = value;
                ChangeColumnWidth();
                Invalidate();
            }
        }


        public int[] ColumnWidth
         { 
             get { return m_columnWidth; }
             set
             {
                 // The comparison is by array reference, so only assigning a different array
                 // recomputes the fractions; changing elements of the returned array does not.
                 if (m_columnWidth != value)
                 {
                     m_columnWidth = value;
                     // Worked example: widths {100, 200, 100} sum to 400, giving fractions 0.25
                     // and 0.75 for the right edges of the first two columns; the third fraction
                     // keeps its old value. A zero sum leaves the fractions unchanged and skips
                     // the repaint.
                     int sum = m_columnWidth[0]+m_columnWidth[1]+m_columnWidth[2];
                     if (sum>0)
                     {
                         m_columnWidthPercentage[0] = (float)(m_columnWidth[0])/sum;
                         m_columnWidthPercentage[1] = (float)(m_columnWidth[0]+m_columnWidth[1])/sum;
                         Invalidate();
                     }
                 }
             }
         }

        public bool CanTypeinName
        {
            get { return m_canTypeinName; }
            set { m_canTypeinName = value; }
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Converts the cumulative fractions back into per-column pixel widths, each column taking
        /// the difference between its right edge and the previous one. With the default fractions
        /// and a 600-pixel control the products are about 198, 204 and 198, and each is truncated
        /// to an int.
        /// </summary>
        private void ChangeColumnWidth()
        {
            m_columnWidth[0] = (int)(Bounds.Width * m_columnWidthPercentage[0]);
            for (int i = 1; i < 3; i++)
            {
                m_columnWidth[i] = (int)(Bounds.Width * (m_columnWidthPercentage[i] - m_columnWidthPercentage[i - 1]));
            }
        }

        /// <summary>
        /// A first-column width of zero means no layout has been done yet, so the width is split
        /// into three equal integer parts; a 301-pixel control gets 100 each and leaves one pixel
        /// over. Later resizes keep the proportions held in the stored fractions.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (ColumnWidth[0] == 0)
            {
                m_columnWidth[0] = Bounds.Width / 3;
                m_columnWidth[1] = Bounds.Width / 3;
                m_columnWidth[2] = Bounds.Width / 3;
            }
            else
            {
                ChangeColumnWidth();
            }
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// True when the x coordinate lies at or left of the first column's width; the test does
        /// not add the horizontal offset.
        /// </summary>
        private bool PointAtFirstColumn(Point point)
        {
            if (point.X > ColumnWidth[0])
            {
                return false;
            }
            return true;
        }

        private bool PointAtFirstColumn(int pos)
        {
            if (pos > ColumnWidth[0])
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Draws the two column separators and the row border in a light gray. The loop adds the
        /// previous column's width to place the second line: with widths 100 and 150 and a left
        /// edge of 0, the lines fall at x=100 and x=250. The Bounds parameter hides the control's
        /// own Bounds property inside this method.
        /// </summary>
        private void DrawNodeGrid(Graphics g, Rectangle Bounds)
        {
            Pen gridPen = Pens.WhiteSmoke;
            Point p1, p2;
            p1 = new Point();
            p2 = new Point();
            int offset = 0;
            //draw split lines
            for (int i = 0; i < 2; i++)
            {
                p1.X = Bounds.Left + ColumnWidth[i] + offset;
                p1.Y = Bounds.Top;
                p2.X = p1.X;
                p2.Y = Bounds.Bottom;
                g.DrawLine(gridPen, p1, p2);
                offset = ColumnWidth[i];
            }

            //draw border rectangle
            g.DrawRectangle(gridPen, Bounds);
        }

        /// <summary>
        /// Draws the four sides of the box one pixel short at each end, so the corner pixels stay
        /// empty and the box looks rounded.
        /// </summary>
        private void DrawRoundRectanglePlus(Graphics g, DrawTreeNodeEventArgs e, Pen pen, Rectangle rect)
        {
            Point p1 = new Point(rect.Left + 1, rect.Top);
            Point p2 = new Point(rect.Right - 1, rect.Top);
            p1.X = rect.Left + 1;
            g.DrawLine(pen, p1, p2);
            p1.X = rect.Right;
            p1.Y = rect.Top + 1;
            p2.X = rect.Right;
            p2.Y = rect.Bottom - 1;
            g.DrawLine(pen, p1, p2);
            p1.X = rect.Right - 1;
            p1.Y = rect.Bottom;
            p2.X = rect.Left + 1;
            p2.Y = rect.Bottom;
            g.DrawLine(pen, p1, p2);
            p1.X = rect.Left;
            p1.Y = rect.Bottom - 1;
            p2.X = rect.Left;
            p2.Y = rect.Top + 1;
            g.DrawLine(pen, p1, p2);
      
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.White, Color.LightSteelBlue, LinearGradientMode.ForwardDiagonal)) 
            {
                // The fill is inset by one pixel to stay inside the outline. It is skipped when
                // either horizontal end of the box lies past the first column, so the gradient
                // never spills into the value column.
                rect.X += 1;
                rect.Width -= 1;
                rect.Y += 1;
                rect.Height -= 1;
                p1.X = rect.X;
                p2.X = p1.X + rect.Width;
                if (PointAtFirstColumn(p1) && PointAtFirstColumn(p2))
                {
                    g.FillRectangle(brush,rect);
                }
            }

        }

        /// <summary>
        /// Draws the connector lines for a non-root node: a 15-pixel horizontal stub left of the
        /// node's box, a vertical line from the row top, and continuation lines for ancestors.
        /// </summary>
        private void DrawLineBetweenChildAndParent(Graphics g, Rectangle Bounds, DrawTreeNodeEventArgs e, int itemOffset, Pen plusPen)
        {
            //draw line from current node to parent
            Point p1 = new Point(itemOffset, Bounds.Top + Bounds.Height / 2);
            Point p2 = new Point(itemOffset - 15, Bounds.Top + Bounds.Height / 2);
            g.DrawLine(plusPen, p1, p2);

            //draw line from current node to parent node
            p1.X = p2.X;
            p1.Y = Bounds.Top;
            // The vertical line reaches the row bottom only when another sibling follows. For the
            // last sibling it stops at mid-height, which forms an L.
            if (e.Node.NextNode != null) 
            {
                p2.Y = Bounds.Bottom;
            }
            g.DrawLine(plusPen, p1,p2);
    
            //draw line from upper nodes to parent node
            TreeNode upperNode = e.Node;
            // Each ancestor that still has a later sibling needs its vertical line carried through
            // this row. The x formula matches the stub position that a node at that ancestor's
            // level would use, which is itemOffset minus 15.
            while(upperNode.Parent!=null)
            {
                upperNode = upperNode.Parent;
                if (upperNode.NextNode != null)
                {
                    p1.X = upperNode.Level * Indent + Bounds.Left - 15 + Margin.Size.Width;
                    p1.Y = Bounds.Top;
                    p2.X = p1.X;
                    p2.Y = Bounds.Bottom;
                    g.DrawLine(plusPen, p1, p2);
                }
            }
        }
        private void DrawNodePlusMinusBox(Graphics g, DrawTreeNodeEventArgs e, Rectangle Bounds)
        {
            // itemOffset is where this level's expand box begins: the row's left edge, plus one
            // indent per level, plus the margin width. Every node is expected to be a VeeTreeNode,
            // because the icon index is read after an unchecked as-cast.
            int itemOffset = Bounds.X + e.Node.Level * Indent + Margin.Size.Width;
            Pen plusPen = Pens.DarkGray;
            if (e.Node.GetNodeCount(true) > 0)
            {
                //draw plus/minus box
                Rectangle plusBounds = new Rectangle();
                // The box is 8 by 8 pixels, placed three pixels below the row top, and is drawn
                // only for nodes that have descendants.
                plusBounds.X = itemOffset;
                plusBounds.Width = 8;
                plusBounds.Y = Bounds.Top + 3;
                plusBounds.Height = 8;
                DrawRoundRectanglePlus(g, e, plusPen, plusBounds);

                //draw minus sign
                Point p1 = new Point(plusBounds.Left + 2, plusBounds.Top + 4);
                Point p2 = new Point(plusBounds.Right - 2, plusBounds.Top + 4);
                g.DrawLine(plusPen, p1, p2);

                //if node is not expanded, draw vertical bar to form plus sign
                if (!e.Node.IsExpanded)
                {
                    p1.X = plusBounds.Left + 4;
                    p1.Y = plusBounds.Top + 2;
                    p2.X = p1.X;
                    p2.Y = plusBounds.Bottom - 2;
                    g.DrawLine(plusPen, p1,p2);
                }
                else  //if node is expanded, draw line from plus box to bottom of node
                {
                    p1.X = plusBounds.Left+4;
                    p2.X = p1.X;
                    p1.Y = plusBounds.Bottom;
                    p2.Y = e.Bounds.Bottom;
                    g.DrawLine(plusPen, p1, p2);
                }
            }//end if childcount>0
       
       
        if (e.Node.Parent!=null)
        {
            DrawLineBetweenChildAndParent(g, Bounds, e, itemOffset, plusPen);
        }

        if (ImageList != null)
        {
            // The icon sits 13 pixels right of the box start, just past the 8-pixel box, and its
            // image is chosen by the node's IconIndex.
            Point nodePoint = new Point(itemOffset + 13, Bounds.Top + 1);
            VeeTreeNode veeTreeNode = e.Node as VeeTreeNode; 
            g.DrawImage(ImageList.Images[(int)veeTreeNode.IconIndex], nodePoint);
        }
        }

        /// <summary>
        /// Name text starts 35 pixels right of the level indent to clear the box and icon. Deep
        /// nodes whose text would start at or past the first column's right edge get no text;
        /// otherwise the width is clipped so the text ends at that edge.
        /// </summary>
        private void DrawNodeText(Graphics g, DrawTreeNodeEventArgs e, Rectangle Bounds)
        {
            RectangleF area = new RectangleF();
            area.X = Bounds.X + e.Node.Level * Indent + 35;
            area.Y = Bounds.Y + 1;
            if (area.X >= Bounds.Left + ColumnWidth[0])
            {
                return;
            }
            area.Width = ColumnWidth[0] - area.X + Bounds.X;
            area.Height = Bounds.Height - 2;
            VeeTreeNode veeTreeNode = e.Node as VeeTreeNode;
            Brush textBrush = Brushes.Black;
            // White text is used only when the row also gets the highlight background, which
            // VeeTreeView_DrawNode withholds for nodes bound to a visible editor.
            if (veeTreeNode.Selected && !m_veeTextBox.Visible && !m_listBox.Visible)
            {
                textBrush = Brushes.White;
            }
            g.DrawString(veeTreeNode.Name, Font, textBrush, area);
        }


        /// <summary>
        /// Draws the value in the second column and the type in the third.
        /// </summary>
        private void DrawNodeTypeAndValue(Graphics g, DrawTreeNodeEventArgs e, Rectangle Bounds)
        {
            RectangleF area = new RectangleF();
            area.X = Bounds.Left + ColumnWidth[0];
            area.Y = Bounds.Y + 1;
            area.Width = ColumnWidth[1];
            area.Height = Bounds.Height - 2;
            VeeTreeNode veeTreeNode = e.Node as VeeTreeNode;
            string valueString = veeTreeNode.Value;
            // Measures the value wrapped to the column width. If it needs more than one row
            // height, the last image in ImageList is drawn as a 16-pixel zoom icon at the column's
            // right edge and the text area shrinks by 16. ZoomEnable records the result for
            // OnMouseDown, which opens the full value in a dialog when that icon is clicked.
            SizeF strSize = g.MeasureString(valueString, Font, (int)area.Width);
            if (strSize.Height>ItemHeight)
            {
                if (area.Width>16)
                {
                    g.DrawImage(ImageList.Images[ImageList.Images.Count-1], new Point((int)area.X + (int)area.Width -16, (int)area.Y));
                    area.Width -= 16;
                }
                veeTreeNode.ZoomEnable = true;
            }
            else
            {
                veeTreeNode.ZoomEnable = false;
            }
            Brush textBrush = Brushes.Black;
            // Red for a changed value takes precedence over white selection text.
            if (veeTreeNode.ValueChanged)
            {
                textBrush = Brushes.Red;
            }
            else if (veeTreeNode.Selected && !m_veeTextBox.Visible && !m_listBox.Visible)
            {
                textBrush = Brushes.White;
            }
            g.DrawString(valueString, this.Font, textBrush, area);

            area.X = Bounds.Left + ColumnWidth[1] + ColumnWidth[0];
            area.Y = Bounds.Y + 1;
            area.Width = ColumnWidth[2];
            area.Height = Bounds.Height - 2;
            if (veeTreeNode.Selected && !m_veeTextBox.Visible && !m_listBox.Visible)
            {
                g.DrawString(veeTreeNode.Type, Font, Brushes.White, area);
            }
            else
            {
                g.DrawString(veeTreeNode.Type, Font, Brushes.Black, area);
            }
        }

        /// <summary>
        /// Paints one row in layers: background, then grid, expand box and connectors, then the
        /// three column texts, each drawn over the previous one.
        /// </summary>
        private void VeeTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Graphics g = e.Graphics;
            // A row's left edge goes negative when the tree is scrolled horizontally. Recording it
            // keeps the header and the double-click hit tests aligned with the rows.
            Xoffset = e.Bounds.Left;
            // While scrolled, the third column is stretched to fill the rest of the row: a
            // 500-pixel row with first and second columns of 150 and 200 gives it 150.
            if (e.Bounds.Left<0)
            {
                m_columnWidth[2] = e.Bounds.Width - ColumnWidth[0] - ColumnWidth[1];
            }

            VeeTreeNode veeTreeNode = e.Node as VeeTreeNode;
            if (e.Node.IsVisible)
            {
                //draw highlight row
                Rectangle rectBackground = e.Bounds;
                // The background spans the whole control width and starts one pixel lower.
                rectBackground.Width = Bounds.Width;
                rectBackground.Y += 1;//leave 1 pixel for text
                Brush background = Brushes.White;
                // Rows bound to an open editor and the blank type-in row keep a white background.
                // Otherwise a selected row uses the system highlight, and read-only rows, or any
                // row while the grid reports running, are grayed.
                if (m_veeTextBox.BoundTreeNode != veeTreeNode && m_listBox.BoundTreeNode != veeTreeNode && veeTreeNode.Name.Length!=0)
                {
                    if (veeTreeNode.Selected)
                    {
                        background = SystemBrushes.Highlight;
                    }
                    else if (veeTreeNode.ReadOnly || VeeTreeGridView.isRunning())
                    {
                        background = SystemBrushes.ScrollBar;
                    }
                }

                g.FillRectangle(background, rectBackground);

                //draw node texts
                DrawNodeGrid(g, e.Bounds);
                DrawNodePlusMinusBox(g, e, e.Bounds);
                DrawNodeText(g, e, e.Bounds);
                DrawNodeTypeAndValue(g, e, e.Bounds);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            VeeTreeNode veeClickedNode = GetNodeAt(e.X, e.Y) as VeeTreeNode;
            if (veeClickedNode == null)
            {
                return;
            }
            //if double-click on the value column
            Rectangle nodeRect = veeClickedNode.Bounds;
            nodeRect.X = m_xOffset + ColumnWidth[0];
            nodeRect.Width = ColumnWidth[1];
            if (nodeRect.Contains(e.X,e.Y))
            {
                //if node is not read-only, user can modify the node value
                if (!veeClickedNode.ReadOnly &&!VeeTreeGridView.isRunning())
                {
                    // A true result means the list box holds the allowed values. The list box is
                    // then as tall as up to six rows: two Boolean choices give a two-row list and
                    // ten values a six-row list. The first entry starts selected.
                    if (SetValueLimits(veeClickedNode))
                    {
                        //if has items, show value list box, else show text box
                        int maxItems = m_listBox.Items.Count < 6 ? m_listBox.Items.Count : 6;
                        nodeRect.Height *= maxItems;
                        m_listBox.Bounds = nodeRect;
                        m_listBox.BoundTreeNode = veeClickedNode;
                        m_listBox.Visible = true;
                        m_listBox.Focus();
                        m_listBox.SelectedIndex = 0;
                    }
                    else
                    {
                        TextBoxStartEdit(VeeTextBox.ContentType.Value, veeClickedNode, nodeRect);
                    }
                }
            }
            else if (m_canTypeinName && veeClickedNode.Parent == null)
            {
                nodeRect.X = m_xOffset;
                nodeRect.Width = ColumnWidth[0];
                if (nodeRect.Contains(e.X,e.Y))
                {
                    TextBoxStartEdit(VeeTextBox.ContentType.Name, veeClickedNode, nodeRect);
                }
            }
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Places the text box over the cell, binds it to the node and preloads it with the node's
        /// value or name according to contentType. Invalidating the row makes it repaint without
        /// the selection highlight, because painting checks the bound node.
        /// </summary>
        private void TextBoxStartEdit(VeeTextBox.ContentType contentType, VeeTreeNode veeClickedNode, Rectangle nodeRect)
        {
            m_veeTextBox.Bounds = nodeRect;
            m_veeTextBox.BoundTreeNode = veeClickedNode;
            if (contentType.Equals(VeeTextBox.ContentType.Value))
            {
                m_veeTextBox.Text = veeClickedNode.Value;
            }
            else
            {
                m_veeTextBox.Text = veeClickedNode.Name;
            }
            m_veeTextBox.Visible = true;
            m_veeTextBox.EditContentType = contentType;
            InvalidateNode(veeClickedNode);
            m_veeTextBox.Focus();
        }

        /// <summary>
        /// Unbinding the nodes lets painting highlight those rows again; this method does not
        /// repaint them itself.
        /// </summary>
        public void HideEditControls()
        {
            if (m_veeTextBox.Visible)
            {
                m_veeTextBox.Visible = false;
                m_veeTextBox.BoundTreeNode = null;
            }
            if (m_listBox.Visible)
            {
                m_listBox.Visible = false;
                m_listBox.BoundTreeNode = null;
            }
        }

        /// <summary>
        /// Boolean nodes, recognised by either type string, get a fixed false/true list. Other
        /// types are left to the parent grid view, whose result decides between list box and text
        /// box in OnMouseDoubleClick, so ParentVeeTreeGridView must be set.
        /// </summary>
        private bool SetValueLimits(VeeTreeNode veeClickedNode)
        {
            if (veeClickedNode.Type.Equals("System.Boolean")||
                veeClickedNode.Type.Equals("Boolean Scalar"))
            {
                string[] names = {"false", "true"};
                SetListBoxContent(names);
                return true;
            }

            return ParentVeeTreeGridView.SetNodeValueLimits(veeClickedNode);
        }

        /// <summary>
        /// Replaces the list box entries with nameArray, keeping its order.
        /// </summary>
        public void SetListBoxContent(string[] nameArray)
        {
            m_listBox.Items.Clear();
            m_listBox.Items.AddRange(nameArray);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            VeeTreeNode veeClickedNode = GetNodeAt(e.X, e.Y) as VeeTreeNode;
            if (veeClickedNode != null)
            {
                //select node
                Rectangle nodeRect = veeClickedNode.Bounds;
                nodeRect.X = Bounds.Left;
                nodeRect.Width = Bounds.Width;
                if (nodeRect.Contains(e.X,e.Y))
                {
                    if (m_isMultiSelectEnabled)
                    {
                        SelectNodeByMouse(veeClickedNode, e.Button);
                    }
                    SelectedNode = veeClickedNode;
                }

                //if mouse down on zoom box, show zoom box
                if (veeClickedNode.ZoomEnable && m_columnWidth[1]>16)
                {
                    nodeRect.X += m_columnWidth[0] + m_columnWidth[1] - 16;
                    nodeRect.Width = 16;
                    if (nodeRect.Contains(e.X, e.Y))
                    {
                        int height = 250;
                        int width = 350;
                        VeeMessageBox dlg = new VeeMessageBox(veeClickedNode.Value, veeClickedNode.Name);
                        dlg.StartPosition = FormStartPosition.Manual;
                        // The modal 350 by 250 dialog opens at the cursor, centred vertically on
                        // it.
                        dlg.SetDesktopBounds(Cursor.Position.X, Cursor.Position.Y - height / 2, width, height);
                        dlg.ShowDialog();
                    }
                }
            }

            //update context menu
            if (e.Button == MouseButtons.Right )
            {
                if (ContextMenu != null)
                {
                    UpdateStatusOfContextMenu();
                }
            }

            // The status bar is refreshed on every mouse down, whether or not a row was hit.
            RefreshStatusBar();
            base.OnMouseDown(e);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // Expansion is cancelled when the node's indent starts right of the first column's
            // width. A Cancel set here stays set, because the later branches never clear it.
            int xPosition = ClientRectangle.X + e.Node.Level * Indent + Margin.Size.Width + Xoffset;
            if (xPosition > ColumnWidth[0] + Xoffset)
            {
                e.Cancel = true;
            }

            VeeTreeNode node = e.Node as VeeTreeNode;
            int childCount = node.Nodes.Count;
            // A node with a fake child holds a single placeholder whose Name is the real child
            // count as a decimal string, and that count is used for the size check. A placeholder
            // named "70000" trips the warning below, since 70000 plus the visible row count
            // exceeds 65535.
            if (node.HasFakeChild && childCount == 1)
            {
                int count = Convert.ToInt32(node.Nodes[0].Name);
                childCount = count;
            }

            DialogResult dlgResult = DialogResult.OK;
            if (childCount + node.TreeView.VisibleCount > 0xFFFF)
            {
                string warning = "Watch Window has a limitation when the number of all expanded nodes exceeds 65535!\n" +
                    "If you expand this node, Watch Window may become unresponsive.\n\n" +
    "Do you really want to expand the node?";
                dlgResult = MessageBox.Show(warning, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
            if (dlgResult == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                // BeginUpdate and EndUpdate bracket the child refresh and the base call, so the
                // tree redraws once.
                BeginUpdate();
                if (node.NeedUpdateChildren)
                {
                    m_parentVeeTreeGrid.UpdateVeeTreeNode(node, 2, true);
                }
                else if (node.NodeDataType != NodeDataContainerType.Array ||
                    node.Type.IndexOf("Record")==0)
                {
                    foreach (VeeTreeNode childNode in node.Nodes)
                    {
                        if (childNode.NeedUpdateChildren)
                        {
                            if (childNode.Nodes.Count==0||childNode.IsExpanded)
                            {
                                m_parentVeeTreeGrid.UpdateVeeTreeNode(childNode, 1, false);
                            }
                        }
                    }
                }
                base.OnBeforeExpand(e);
                EndUpdate();
            }
        }
        #endregion

        #region MutilSelectFeature
        public bool MutilSelectEnabled
        {
            get { return m_isMultiSelectEnabled; }
        }


        public List<VeeTreeNode> SelectedNodes
        {
            get { return m_selectedNodes; }
        }

        /// <summary>
        /// Keeps the selection list ordered by row position, lowest row first: each node is
        /// inserted before the first entry whose top is at or above its own. Selecting rows with
        /// tops 10, 30 and 20 in that order gives tops 30, 20, 10. Duplicates are not checked here,
        /// so callers test Selected first.
        /// </summary>
        public void SelectNode(VeeTreeNode treeNode)
        {
            treeNode.Selected = true;
            int i = 0;
            for (; i < m_selectedNodes.Count; i++)
            {
                Rectangle rect = m_selectedNodes[i].Bounds;
                if (rect.Top <= treeNode.Bounds.Top)
                {
                    m_selectedNodes.Insert(i, treeNode);
                    break;
                }
            }
            if (m_selectedNodes.Count == i)
            {
                m_selectedNodes.Add(treeNode);
            }
            InvalidateNode(treeNode);
        }

        /// <summary>
        /// Works only with multi-selection on. After emptying the list it selects every root node
        /// and, recursively, the children of expanded nodes, which are the rows reachable without
        /// expanding anything.
        /// </summary>
        public void SelectAllExpanedNodes()
        {
            if (MutilSelectEnabled)
            {
                m_selectedNodes.Clear();
                foreach (VeeTreeNode node in Nodes)
                {
                    SelectChildNodeIfExpanded(node);
                }
            }
        }

        /// <summary>
        /// Selects the node before descending, so each parent is placed in the list before its
        /// children.
        /// </summary>
        private void SelectChildNodeIfExpanded(VeeTreeNode node)
        {
            SelectNode(node);
            if (node.IsExpanded)
            {
                foreach (VeeTreeNode childNode in node.Nodes)
                {
                    SelectChildNodeIfExpanded(childNode);
                }
            }
        }

        public void DeselectNode(VeeTreeNode treeNode)
        {
            treeNode.Selected = false;
            InvalidateNode(treeNode);
            m_selectedNodes.Remove(treeNode);
        }

        /// <summary>
        /// A node whose TreeView is null has been removed from the tree. Walking backwards keeps
        /// the indices of entries not yet visited valid after RemoveAt.
        /// </summary>
        public void RemoveDeletedNodeFromSelection()
        {
            for (int i = m_selectedNodes.Count - 1; i >= 0; i--)
            {
                VeeTreeNode node = m_selectedNodes[i];
                if (node.TreeView == null)
                {
                    m_selectedNodes.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Clears each node's Selected flag and repaints its row before emptying the list.
        /// </summary>
        public void DeselectAll()
        {
            if (m_selectedNodes.Count > 0)
            {
                foreach (VeeTreeNode treeNode in m_selectedNodes)
                {
                    treeNode.Selected = false;
                    InvalidateNode(treeNode);
                }
                m_selectedNodes.RemoveRange(0, m_selectedNodes.Count);
            }
        }

        /// <summary>
        /// Deletion needs the parent grid's permission. Every selected node must be a root or a
        /// direct child of a Scope node and must have a name, which excludes the blank type-in row.
        /// An empty selection passes when the grid allows deletion.
        /// </summary>
        private bool CanSelectedNodesBeDeleted()
        {
            if (!m_parentVeeTreeGrid.AllowNodesDeletedByUser())
                return false;

            bool result = true;
            foreach (VeeTreeNode node in m_selectedNodes)
            {
                VeeTreeNode parentNode = node.Parent as VeeTreeNode;
                if ((parentNode!=null && parentNode.NodeDataType!=NodeDataContainerType.Scope)||
                    node.Name.Length==0)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Assumes the context menu is a VeeContextMenu. Copy and Delete need a selection,
        /// DeleteAll and SelectAll need any root node, and Locate needs exactly one named node that
        /// is not a Scope.
        /// </summary>
        private void UpdateStatusOfContextMenu()
        {
            bool enableDelete = CanSelectedNodesBeDeleted();
            VeeContextMenu VeeContextMenu = ContextMenu as VeeContextMenu;
            VeeContextMenu.EnableMenuItem(VeeContextMenu.MenuItemIndex.Copy, (m_selectedNodes.Count > 0));
            VeeContextMenu.EnableMenuItem(VeeContextMenu.MenuItemIndex.CopyNested, (m_selectedNodes.Count > 0));
            VeeContextMenu.EnableMenuItem(VeeContextMenu.MenuItemIndex.DeleteAll, (Nodes.Count > 0));
            VeeContextMenu.EnableMenuItem(VeeContextMenu.MenuItemIndex.SelectAll, (Nodes.Count > 0));
            VeeContextMenu.EnableMenuItem(VeeContextMenu.MenuItemIndex.AddWatch, CanEnableAddToWatch());
            VeeContextMenu.EnableMenuItem(VeeContextMenu.MenuItemIndex.Delete, (enableDelete && m_selectedNodes.Count > 0));
            VeeContextMenu.EnableMenuItem(VeeContextMenu.MenuItemIndex.Locate, (m_selectedNodes.Count==1 && m_selectedNodes[0].Name.Length>0 && !m_selectedNodes[0].NodeDataType.Equals(NodeDataContainerType.Scope)));
            VeeContextMenu.EnableMenuItem(VeeContextMenu.MenuItemIndex.Reference, CanEnableReference());
        }

        /// <summary>
        /// True only for a non-empty selection in which no node is a Scope and each node is a root
        /// or a direct child of a Scope.
        /// </summary>
        private bool CanEnableAddToWatch()
        {
            if (m_selectedNodes.Count > 0)
            {
                foreach (VeeTreeNode node in m_selectedNodes)
                {
                    if (node.NodeDataType.Equals(NodeDataContainerType.Scope))
                    {
                        return false;
                    }
                    if (node.Parent != null && !((VeeTreeNode)(node.Parent)).NodeDataType.Equals(NodeDataContainerType.Scope))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as CanEnableAddToWatch, but it requires exactly one selected node.
        /// </summary>
        private bool CanEnableReference()
        {
            if (m_selectedNodes.Count == 1)
            {
                VeeTreeNode node = m_selectedNodes[0];
                if (node.NodeDataType.Equals(NodeDataContainerType.Scope))
                {
                    return false;
                }
                if (node.Parent != null && !((VeeTreeNode)(node.Parent)).NodeDataType.Equals(NodeDataContainerType.Scope))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A node's bounds cover only its label area, so the rectangle is widened to the control
        /// width to repaint all three columns. A null node is ignored.
        /// </summary>
        public void InvalidateNode(VeeTreeNode treeNode)
        {
            if (treeNode != null)
            {
                Rectangle rect = treeNode.Bounds;
                rect.X = Bounds.Left;
                rect.Width = Bounds.Width;
                Invalidate(rect);
            }
        }

        /// <summary>
        /// Ctrl with a left click and no Alt toggles the node, but the last selected node cannot be
        /// deselected that way. Any other click replaces the selection with the node. The exception
        /// is a right click on an already selected node, which keeps a multi-selection intact for
        /// the context menu.
        /// </summary>
        private void SelectNodeByMouse(TreeNode treeNode, MouseButtons mousebutton)
        {
            VeeTreeNode veeTreeNode = (VeeTreeNode)treeNode;
            if ((ModifierKeys & Keys.Control) != 0 && (ModifierKeys & Keys.Alt) == 0 && MouseButtons.Left == mousebutton) 
            {
                if ((ModifierKeys & Keys.Control) != 0) //side clicked withctrl
                {
                    if (veeTreeNode.Selected)
                    {
                        if (SelectedNodes.Count > 1)
                        {
                            DeselectNode(veeTreeNode);
                        }
                    }
                    else
                    {
                        SelectNode(veeTreeNode);
                    }
                }
            }
            else if( !(mousebutton==MouseButtons.Right && veeTreeNode.Selected == true))
            {
                DeselectAll();
                SelectNode(veeTreeNode);
            }
        }
        #endregion

        #region hotkey and navigate

        protected override void WndProc(ref Message message)
        {
            // Escape and F1 key-downs are consumed before the base control sees them, so OnKeyDown
            // never receives them; F1 opens help through the parent grid.
            if (message.Msg == 0x0100/*WM_KEYDOWN*/)
            {
                if ((int)message.WParam == 0x1B/*Escape key*/ || 
                    (int)message.WParam == 0x70 /*F1 key*/)
                {
                    if ((int)message.WParam == 0x70)
                    {
                        ParentVeeTreeGridView.ShowHelp();
                    }
                    return;
                }
            }
            base.WndProc(ref message);
            // After the base has scrolled, the text box is moved to its bound row's new vertical
            // position. An open list box loses focus to the tree.
            if (message.Msg == 0x0115 /*WM_VSCROLL */||
                message.Msg == 0x020A /*WM_MOUSEWHEEL */)
            {
                if (m_veeTextBox.Visible)
                {
                    Rectangle rect = m_veeTextBox.Bounds;
                    rect.Y = m_veeTextBox.BoundTreeNode.Bounds.Y;
                    m_veeTextBox.Bounds = rect;
                }
                if (m_listBox.Visible)
                {
                    Focus();
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keyboard selection runs only with multi-selection on. Base handling and the status
            // bar refresh follow for every key.
            if (m_isMultiSelectEnabled)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        if ((ModifierKeys & Keys.Control) != 0)//ctrl +A
                        {
                            SelectAllExpanedNodes();
                        }
                        break;
                    case Keys.C:
                        {
                            if ((ModifierKeys & Keys.Control) != 0 && m_selectedNodes.Count > 0)//ctrl +C
                            {
                                VeeTreeGridView.CopySelectedToClipBoard(this);
                            }
                            break;
                        }
                    case Keys.Delete:
                        if (CanSelectedNodesBeDeleted())
                        {
                            VeeTreeGridView.DeleteSelectedTreeNodes(this);
                        }
                        break;
                    case Keys.Up:
                    case Keys.Down:
                        {
                            // Up or Down without Ctrl moves from SelectedNode to the adjacent
                            // visible row. Without Shift the selection becomes that row alone.
                            // With Shift the selection is extended; when that row is already
                            // selected because the direction reversed, the current node is dropped
                            // instead, so the range shrinks.
                            if ((ModifierKeys & Keys.Control) == 0 && SelectedNode != null)//no ctrl
                            {
                                VeeTreeNode next = null;
                                if (e.KeyCode == Keys.Down)
                                {
                                    next = SelectedNode.NextVisibleNode as VeeTreeNode;
                                }
                                else
                                {
                                    next = SelectedNode.PrevVisibleNode as VeeTreeNode;
                                }
                                if (next != null)
                                {
                                    if ((ModifierKeys & Keys.Shift) == 0)//no shift
                                    {
                                        DeselectAll();
                                    }                                   
                                    if (next.Selected)
                                    {
                                        DeselectNode(SelectedNode as VeeTreeNode);
                                    }
                                    else
                                    {
                                        SelectNode(next);
                                    }
                                }
                            }
                            break;
                        }
                    case Keys.Left:
                        {
                            // Left on an expanded node with children keeps it as the only
                            // selection. Otherwise the selection moves to the parent, and nothing
                            // changes at a root.
                            if (SelectedNode != null)
                            {
                                if (SelectedNode.IsExpanded && SelectedNode.Nodes.Count > 0)
                                {
                                    DeselectAll();
                                    SelectNode(SelectedNode as VeeTreeNode);
                                }
                                else
                                {
                                    VeeTreeNode parent = SelectedNode.Parent as VeeTreeNode;
                                    if (parent != null)
                                    {
                                        DeselectAll();
                                        SelectNode(parent);
                                    }
                                }
                            }
                            break;
                        }
                    case Keys.Right:
                        {
                            // Right on a collapsed node with children keeps it as the only
                            // selection. On an expanded node the selection moves to the next
                            // visible row, which is its first child.
                            if (SelectedNode != null && SelectedNode.Nodes.Count > 0)
                            {
                                if (!SelectedNode.IsExpanded)
                                {
                                    DeselectAll();
                                    SelectNode(SelectedNode as VeeTreeNode);
                                }
                                else
                                {
                                    VeeTreeNode next = SelectedNode.NextVisibleNode as VeeTreeNode;
                                    if (next != null)
                                    {
                                        DeselectAll();
                                        SelectNode(next);
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            base.OnKeyDown(e);
            RefreshStatusBar();
        }

        public void RefreshStatusBar()
        {
            string msg = null;
            // The message depends on the selection count and on the parent grid's tab, read as a
            // WatchWindowsEnum. A tab outside the listed cases leaves the message null, and
            // multiple selections show a count such as "3 items".
            if (m_selectedNodes.Count > 0)
            {
                if (m_selectedNodes.Count == 1)
                {
                    int tabIndex = m_parentVeeTreeGrid.WindowTab;
                    switch ((WatchWindowsEnum)tabIndex)
                    {
                        case WatchWindowsEnum.Global:
                            if (m_selectedNodes[0].TreeView != null)
                            {
                                msg = m_selectedNodes[0].FullPath;
                            }
                            break;
                        case WatchWindowsEnum.Local:
                            msg = "Local to context variables";
                            break;
                        case WatchWindowsEnum.Terminal:
                            if (m_selectedNodes[0].TreeView != null)
                            {
                                // Terminal paths are split into context, device and terminal. With
                                // the separator "\", the path Main\ Osc - {id}.Out gives context
                                // Main. The device is Osc, taken from two characters past the
                                // separator to one before the dash. The terminal is Out, taken
                                // after "}." up to the next separator or the end.
                                string fullpath = m_selectedNodes[0].FullPath;
                                //get context name
                                int firstSeparatorPos = fullpath.IndexOf(PathSeparator);
                                if (firstSeparatorPos > -1)
                                {
                                    string contextName = fullpath.Substring(0, firstSeparatorPos);
                                    //get device name
                                    int endPos = fullpath.IndexOf('-', firstSeparatorPos);
                                    string deviceName = fullpath.Substring(firstSeparatorPos + 2, endPos - firstSeparatorPos - 3);
                                    //get terminal name
                                    firstSeparatorPos = fullpath.IndexOf("}.");
                                    string terminalName = string.Empty;
                                    if (firstSeparatorPos > -1)
                                    {
                                        endPos = fullpath.IndexOf(PathSeparator, firstSeparatorPos);
                                        if (endPos < 0)
                                        {
                                            endPos = fullpath.Length;
                                        }
                                        terminalName = fullpath.Substring(firstSeparatorPos + 2, endPos - firstSeparatorPos - 2);
                                    }
                                    //merge description
                                    msg = "Context - \"" + contextName + "\", Device - \"" + deviceName + "\", Terminal - \"" + terminalName + "\"";
                                }
                                else
                                {
                                    msg = "Context - \"" + fullpath + "\"";
                                }
                            }
                            break;
                        case WatchWindowsEnum.Variable:
                            msg = "To add a variable to watch, double-click and type in the name field, or use the Variable context menu, or the Program Explorer context menu";
                            break;
                    }
                }
                else
                {
                    msg = m_selectedNodes.Count.ToString() + " items";
                }
            }
            else
            {
                switch ((WatchWindowsEnum)m_parentVeeTreeGrid.WindowTab)
                {
                    case WatchWindowsEnum.Global:
                        msg = "Global and local to library variables";
                        break;
                    case WatchWindowsEnum.Local:
                        msg = "Local to context variables";
                        break;
                    case WatchWindowsEnum.Terminal:
                        msg = "Output and input terminals";
                        break;
                    case WatchWindowsEnum.Variable:
                        msg = "To add a variable to watch, double-click and type in the name field, or use the Variable context menu, or the Program Explorer context menu";
                        break;
                }
            }
            // The status bar service is looked up on each call, and nothing is written when it is
            // not registered.
            Agilent.Vee.ObjectModel.IStatusBar statusBar = Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(Agilent.Vee.ObjectModel.SStatusBar)) as Agilent.Vee.ObjectModel.IStatusBar;
            if (statusBar != null)
            {
                statusBar.WriteStatus(msg);
            }
        }
        #endregion

        #region TypeinColumn
        /// <summary>
        /// Turns on name typing and appends a blank root node. Its empty name keeps it
        /// unhighlighted when painted and excludes it from deletion, and double-clicking its name
        /// cell opens the name editor.
        /// </summary>
        public void EnableTypeinName()
        {
            m_canTypeinName = true;
            VeeTreeNode node = new VeeTreeNode();
            this.Nodes.Add(node);
        }
        #endregion

        #region Variables
        /// <summary>
        /// Left edge of the last painted row; it is negative while the tree is scrolled
        /// horizontally.
        /// </summary>
        private int m_xOffset = 0;
        private VeeTextBox m_veeTextBox; //Name and value textbox for primitive and array node
        private VeeListBox m_listBox; //Value listbox for nodes with limited values
        private VeeTreeGridView m_parentVeeTreeGrid;
        private VeeListHeadCtrl m_veeListHeadCtrl;
        /// <summary>
        /// Cumulative right edges of the three columns, as fractions of the control width.
        /// </summary>
        private float[] m_columnWidthPercentage = { 0.33F, 0.67F, 1.0F };
        /// <summary>
        /// Pixel widths of the three columns; a first width of zero marks the layout as not yet
        /// initialised.
        /// </summary>
        private int[] m_columnWidth = new int[3];
        private bool m_canTypeinName = false;
        private bool m_isMultiSelectEnabled = true;
        /// <summary>
        /// Selected nodes ordered lowest row first, kept apart from the tree's single SelectedNode.
        /// </summary>
        private List<VeeTreeNode> m_selectedNodes;
        #endregion

    }
}
