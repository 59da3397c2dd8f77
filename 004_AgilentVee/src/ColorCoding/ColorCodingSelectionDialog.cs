/*
 * Shows a tree of named items, each drawn with a color swatch, and lets the user change, copy,
 * paste or push a color down to child nodes, recording each edit for the caller. The caller fills
 * the tree through AddNode and SetNode and then shows the form. Each node keeps its color index in
 * Tag, its color in BackColor and its color name in ToolTipText. The edit paths (SetNode,
 * selectColor, applyToSubNodes, pasteColorPattern) all go through updateChangeList. After the form
 * closes, the caller reads the edits by position through GetChangedCount and the GetChanged...At
 * methods, and Reset empties them for the next use.
 */
namespace Agilent.Vee.ColorCoding{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.Collections;
    using Agilent.Vee.ErrorManagement;
    using Agilent.Vee.VeerunInterop;

   /// <summary>
   /// Dialog for changing the color coding theme.
   /// </summary>
   public class ColorCodingSelectionDialog : System.Windows.Forms.Form
   {
      #region member variables
      /// <summary>
      /// Read and written through Initialized; Cancel_Click clears it, but only when at least one
      /// change has been recorded.
      /// </summary>
      private bool bInit=false;
      private System.Windows.Forms.Button OK;
         /// <summary>
         /// Result of the last color choice; selectColor copies these three values onto the node
         /// after the native selection returns true, and within this class they are set only
         /// through the public properties.
         /// </summary>
         string selectedColorName;
         int selectedColorIndex;
         Color selectedColor;
      private System.Windows.Forms.Button Cancel;
            /// <summary>
            /// Color held for copy and paste; a copiedColorIndex of -1 means nothing has been
            /// copied.
            /// </summary>
            string copiedColorName;
            int copiedColorIndex;
            Color copiedColor;
            /// <summary>
            /// Maps node text to that node's latest color index, so a name appears only once
            /// however often it is edited.
            /// </summary>
            Hashtable changedList;
        /// <summary>
        /// The same names in the order they were first changed, which gives the GetChanged...At
        /// methods their index-based access; it always holds exactly the keys of changedList.
        /// </summary>
        ArrayList changedNameList;  
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList m_ccImageList;
        private System.Windows.Forms.ContextMenuStrip m_ccContextMenu;
        private System.Windows.Forms.ToolStripMenuItem applyToSubNodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TreeView m_ccSettingTree;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem copyColorPatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteColorPatternToolStripMenuItem;
        private System.Windows.Forms.Button resetColorTheme;
      #endregion
      #region constructor
        public ColorCodingSelectionDialog()
      {

            InitializeComponent();

            changedList = new Hashtable();
            changedNameList = new ArrayList();
            // Owner-draw text mode makes the tree raise DrawNode, where the swatch and label are
            // painted by hand.
            m_ccSettingTree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            // Starts the held color as empty, so a paste before any copy does nothing.
            copiedColorIndex = -1;
        }
      #endregion

      #region properties
      public Color SelectedColor
      {
                get
         {
            return selectedColor;
         }
         set
         {
            selectedColor = value;
         }
      }
      public string SelectedColorName
      {
                get
         {
            return selectedColorName;
         }
         set
         {
            selectedColorName = value;
         }
      }
      public int SelectedColorIndex
      {
                get
         {
            return selectedColorIndex;
         }
         set
         {
            selectedColorIndex = value;
         }
      }
      public bool Initialized
      {
         get
         {
            return (bInit);
         }
         set
         {
            bInit = value;
         }
      }
      /// <summary>
      /// Returns the color index for the ndx-th changed name, in first-change order, or -1 when ndx
      /// is at or past the count. Example: after edits to A, then B, then A again, index 0 gives
      /// A's latest index.
      /// </summary>
      public int GetChangedDeviceColorIndexAt(int ndx)
      {
         if(ndx < changedNameList.Count)
         {
            return((int)changedList[changedNameList[ndx]]);
         }
         else
         {
            return -1;
         }
      }
      /// <summary>
      /// Pairs with GetChangedDeviceColorIndexAt: the same ndx gives the name, or null past the
      /// end.
      /// </summary>
      public string GetChangedDeviceNameAt(int ndx)
      {
         if (ndx < changedNameList.Count)
         {
            return ((string)changedNameList[ndx]);
         }
         else
         {
            return null;
         }
      }
      public int GetChangedCount()
      {
         return (changedList.Count);
      }
      /// <summary>
      /// Forgets recorded changes and the copied color but leaves every tree node as it is.
      /// </summary>
      public void Reset()
      {
        changedList.Clear();
        changedNameList.Clear();
        copiedColorIndex = -1;
      }
      public void Clear()
      {
      }
      #endregion 
      #region public methods
      /// <summary>
      /// Inserts or updates a node whose key and text are both name, and "NONE" as parentName means
      /// top level. Find searches the whole tree, so an existing node is recolored where it stands
      /// and is never moved under a new parent. Nothing done here is recorded as a change.
      /// </summary>
      public void AddNode(string name, string parentName, string colorName, int cIndex, System.Drawing.Color color)
      {
          TreeNode[] nodes;
          TreeNode tn;
          if (parentName == "NONE")
          {
              nodes = m_ccSettingTree.Nodes.Find(name, true);
              if (nodes.Length == 0)
              {
                  tn = m_ccSettingTree.Nodes.Add(name, name);
                  tn.BackColor = color;
                  tn.ToolTipText = colorName;
                  tn.Tag = cIndex;
              }
              else
              {
                  nodes[0].BackColor = color;
                  nodes[0].ToolTipText = colorName;
                  nodes[0].Tag = cIndex;
              }
          }
          else
          {
              TreeNode[] parentNodes = m_ccSettingTree.Nodes.Find(parentName, true);
              // The child is added only when exactly one node carries the parent's name; zero or
              // several matches drop the call without notice.
              if (parentNodes.Length == 1)
              {
                  TreeNode[] myNodes = m_ccSettingTree.Nodes.Find(name, true);
                  if (myNodes.Length == 0)
                  {
                      TreeNode tnx = parentNodes[0].Nodes.Add(name, name);
                      tnx.BackColor = color;
                      tnx.ToolTipText = colorName;
                      tnx.Tag = cIndex;
                  }
                  else
                  {
                      myNodes[0].BackColor = color;
                      myNodes[0].ToolTipText = colorName;
                      myNodes[0].Tag = cIndex;
                  }
              }
          }
          
      }
      
      
      #endregion
      /// <summary>
      /// Recolors an existing node and records the change. It is skipped when no single node
      /// matches or when the node already has this color, so repeating the same value records
      /// nothing.
      /// </summary>
      public void SetNode(string name, string colorName, int cIndex, System.Drawing.Color color)
      {
         TreeNode[] nodes=this.m_ccSettingTree.Nodes.Find(name,true);
         if (nodes.Length == 1)
         {
             TreeNode tn = nodes[0];
             if (tn.BackColor != color)
             {
                 tn.BackColor = color;
                 tn.ToolTipText = colorName;
                 tn.Tag = cIndex;
                 updateChangeList(tn.Text, cIndex);
             }
         }
      }
      #region event handlers
      /// <summary>
      /// With no recorded changes the dialog ends as Cancel even though OK was pressed, so
      /// DialogResult is OK only when there is something to apply.
      /// </summary>
      private void OK_Click(object sender, System.EventArgs e)
      {
        if (changedList.Count == 0)
        {
          DialogResult = DialogResult.Cancel;
        }
        else
        {
          DialogResult = DialogResult.OK;
        }
        Close();
      }
      #endregion event handlers

        private void m_ccSettingTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        /// <summary>
        /// A new name goes into both collections together, which keeps their counts equal; a
        /// repeated name only overwrites its index and keeps its first position.
        /// </summary>
        private void updateChangeList(string deviceName, int colorIndex)
        {

            if (!changedList.ContainsKey(deviceName))
            {
                changedList.Add(deviceName, colorIndex);
                changedNameList.Add(deviceName);
            }
            else
            {
                changedList[deviceName]=colorIndex;
            }
        }
        /// <summary>
        /// Opens the native color selection for the selected node's current index. On true, the
        /// node takes selectedColorIndex, selectedColor and selectedColorName, which must hold the
        /// choice by the time the call returns; on false the node is unchanged.
        /// </summary>
        private void selectColor()
        {
            TreeNode tn = this.m_ccSettingTree.SelectedNode;
            if (tn == null)
            {
                return;
            }
            if (VeerunNativeMethods.ColorCoding_SelectColor((int)tn.Tag))
            {
                // The change is keyed by the node's Text; AddNode gives each node the same key and
                // text, so this matches the name that Find looks up.
                updateChangeList(tn.Text, this.selectedColorIndex);
                tn.Tag = selectedColorIndex;
                tn.BackColor = selectedColor;
                tn.ToolTipText = selectedColorName;
            }
        }

      private void changeColorToolStripMenuItem_Click(object sender, System.EventArgs e)
      {
         selectColor();
      }
      /// <summary>
      /// Depth-first walk that gives every descendant of tn the given index and name. Each child
      /// copies the BackColor of its immediate parent, which was already updated one level up, so
      /// the root's color reaches every depth. Children already at colorIndex are not recorded but
      /// are still walked, because their own children may differ.
      /// </summary>
      private void applyToSubNodes(TreeNode tn, int colorIndex, string colorName)
      {
          for (int i = 0; i < tn.Nodes.Count; i++)
          {
              TreeNode ctn = tn.Nodes[i];
              if ((int)ctn.Tag != colorIndex)
              {
                  ctn.Tag = colorIndex;
                  ctn.ToolTipText = colorName;
                  ctn.BackColor = tn.BackColor;
                  updateChangeList(ctn.Text, colorIndex);
              }
              applyToSubNodes(ctn, colorIndex, colorName);
          }
      }
      private void applyToSubNodesToolStripMenuItem_Click(object sender, System.EventArgs e)
      {
          TreeNode tn = this.m_ccSettingTree.SelectedNode;
          if (tn == null)
          {
              return;
          }
          // The selected node's own index and tooltip are the values pushed down; the node itself
          // is not recorded.
          applyToSubNodes(tn, (int)tn.Tag, tn.ToolTipText);
      }

      /// <summary>
      /// The button's DialogResult already closes the form as Cancel; this handler only clears
      /// Initialized when edits were recorded.
      /// </summary>
      private void Cancel_Click(object sender, System.EventArgs e)
      {
        if (changedList.Count != 0)
        {
          bInit = false;
        }
      }

      /// <summary>
      /// Paints the label area: the tree background, then a square swatch in the node's color at
      /// the left edge, then the text shifted right by one row height. Example: bounds with Left 40
      /// and Height 16 give a swatch over x 42 to 54 after the 2-pixel inset, and text starting at
      /// x 56.
      /// </summary>
      private void m_ccSettingTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
      {
          Rectangle rect = e.Bounds;
          // Bounds of zero height leave nothing to paint.
          if (rect.Height == 0)
          {
              return;
          }
          Graphics g = e.Graphics;
          SolidBrush sb = new SolidBrush(e.Node.BackColor);
          SolidBrush backBrush = new SolidBrush(m_ccSettingTree.BackColor);
          g.FillRectangle(backBrush, e.Bounds);
          
          
          Rectangle cRect = new Rectangle(rect.Left, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
          cRect.Inflate(-2, -2);
          g.FillRectangle(sb, cRect);
          // Owner drawing replaces the normal selection look, so the selected node gets a
          // highlight rectangle as wide as its measured text.
          if (e.Node == m_ccSettingTree.SelectedNode)
          {
              SizeF s = g.MeasureString(e.Node.Text, Font);
              SolidBrush iBrush = new SolidBrush(SystemColors.Highlight);
              SolidBrush fgBrush = new SolidBrush(SystemColors.HighlightText);
              g.FillRectangle(iBrush, new Rectangle(e.Bounds.Left+e.Bounds.Height, e.Bounds.Top, (int)s.Width, e.Bounds.Height));
              g.DrawString(e.Node.Text, Font, fgBrush, new Point(e.Bounds.Left+e.Bounds.Height, e.Bounds.Top));
          }
          else
          {
              g.DrawString(e.Node.Text, Font, Brushes.Black, new Point(e.Bounds.Left + e.Bounds.Height, e.Bounds.Top));
          }
          
          
      }

      /// <summary>
      /// Hit test that matches the drawn layout: the node's bounds are widened by one row height
      /// because DrawNode shifts the label right by that amount. A click in that area selects the
      /// node, and a click in the left square, where the swatch is, also opens color selection.
      /// </summary>
      private void m_ccSettingTree_MouseClick(object sender, MouseEventArgs e)
      {
          TreeNode tn = m_ccSettingTree.GetNodeAt(e.Location);
          if (tn == null)
          {
              return;
          }
          Rectangle rect = tn.Bounds;
          rect.Width += rect.Height;
          if (rect.Contains(e.Location))
          {
              this.m_ccSettingTree.SelectedNode = tn;
              Rectangle cRect = new Rectangle(rect.Left, rect.Top, rect.Height, rect.Height);
              if (cRect.Contains(e.Location))
              {
                  selectColor();
              }
          }
      }
      /// <summary>
      /// Stores the selected node's color, index and name; ignored when no node is selected.
      /// </summary>
      private void copyColorPattern()
      {
          TreeNode tn = m_ccSettingTree.SelectedNode;
          if (tn == null)
          {
              return;
          }
          copiedColor = tn.BackColor;
          copiedColorIndex = (int)tn.Tag;
          copiedColorName = tn.ToolTipText;
      }
      /// <summary>
      /// Applies the held values to the selected node and records the change; does nothing until a
      /// copy has been made since construction or Reset.
      /// </summary>
      private void pasteColorPattern()
      {
          TreeNode tn = m_ccSettingTree.SelectedNode;
          if (tn == null)
          {
              return;
          }
          if (this.copiedColorIndex != -1)
          {
              tn.BackColor = copiedColor;
              tn.Tag = copiedColorIndex;
              tn.ToolTipText = copiedColorName;
              updateChangeList(tn.Text, copiedColorIndex);
          }
      }

      private void copyColorPatternToolStripMenuItem_Click(object sender, EventArgs e)
      {
          copyColorPattern();
      }

      private void pasteColorPatternToolStripMenuItem_Click(object sender, EventArgs e)
      {
          pasteColorPattern();
      }

      /// <summary>
      /// Ctrl+C and Ctrl+V on the tree do the same as the Copy Color and Paste Color menu items.
      /// </summary>
      private void m_ccSettingTree_KeyDown(object sender, KeyEventArgs e)
      {
          if (e.Control)
          {
              switch (e.KeyCode)
              {
                  case Keys.C :
                      copyColorPattern();
                      break ;
                  case Keys.V :
                      pasteColorPattern();
                      break;
              }
          }
      }

      private void resetAllToolStripMenuItem_Click(object sender, EventArgs e)
      {
          
      }

      /// <summary>
      /// Only asks the native side to reset the theme; the tree nodes and the change list in this
      /// dialog stay as they are.
      /// </summary>
      private void resetColorTheme_Click(object sender, EventArgs e)
      {
          VeerunNativeMethods.ColorCoding_Reset();
      }
      #region Windows Form Designer generated code

      protected override void Dispose(bool disposing)
      {
          if (disposing)
          {
              if (components != null)
              {
                  components.Dispose();
              }
          }
          base.Dispose(disposing);
      }
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorCodingSelectionDialog));
          this.OK = new System.Windows.Forms.Button();
          this.Cancel = new System.Windows.Forms.Button();
          this.m_ccSettingTree = new System.Windows.Forms.TreeView();
          this.m_ccContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
          this.changeColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
          this.applyToSubNodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
          this.copyColorPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.pasteColorPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.m_ccImageList = new System.Windows.Forms.ImageList(this.components);
          this.splitContainer1 = new System.Windows.Forms.SplitContainer();
          this.resetColorTheme = new System.Windows.Forms.Button();
          this.m_ccContextMenu.SuspendLayout();
          this.splitContainer1.Panel1.SuspendLayout();
          this.splitContainer1.Panel2.SuspendLayout();
          this.splitContainer1.SuspendLayout();
          this.SuspendLayout();
          // 
          // OK
          // 
          this.OK.Location = new System.Drawing.Point(12, 8);
          this.OK.Name = "OK";
          this.OK.Size = new System.Drawing.Size(75, 23);
          this.OK.TabIndex = 0;
          this.OK.Text = "OK";
          this.OK.UseVisualStyleBackColor = true;
          this.OK.Click += new System.EventHandler(this.OK_Click);
          // 
          // Cancel
          // 
          this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.Cancel.Location = new System.Drawing.Point(186, 8);
          this.Cancel.Name = "Cancel";
          this.Cancel.Size = new System.Drawing.Size(75, 23);
          this.Cancel.TabIndex = 1;
          this.Cancel.Text = "Cancel";
          this.Cancel.UseVisualStyleBackColor = true;
          this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
          // 
          // m_ccSettingTree
          // 
          this.m_ccSettingTree.BackColor = System.Drawing.SystemColors.Window;
          this.m_ccSettingTree.ContextMenuStrip = this.m_ccContextMenu;
          this.m_ccSettingTree.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_ccSettingTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
          this.m_ccSettingTree.FullRowSelect = true;
          this.m_ccSettingTree.HideSelection = false;
          this.m_ccSettingTree.Location = new System.Drawing.Point(0, 0);
          this.m_ccSettingTree.Name = "m_ccSettingTree";
          this.m_ccSettingTree.ShowNodeToolTips = true;
          this.m_ccSettingTree.Size = new System.Drawing.Size(273, 294);
          this.m_ccSettingTree.TabIndex = 2;
          this.m_ccSettingTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.m_ccSettingTree_NodeMouseDoubleClick);
          this.m_ccSettingTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_ccSettingTree_MouseClick);
          this.m_ccSettingTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.m_ccSettingTree_DrawNode);
          this.m_ccSettingTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_ccSettingTree_KeyDown);
          // 
          // m_ccContextMenu
          // 
          this.m_ccContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeColorToolStripMenuItem,
            this.toolStripSeparator1,
            this.applyToSubNodesToolStripMenuItem,
            this.toolStripSeparator2,
            this.copyColorPatternToolStripMenuItem,
            this.pasteColorPatternToolStripMenuItem});
          this.m_ccContextMenu.Name = "m_ccContextMenu";
          this.m_ccContextMenu.Size = new System.Drawing.Size(169, 104);
          // 
          // changeColorToolStripMenuItem
          // 
          this.changeColorToolStripMenuItem.Name = "changeColorToolStripMenuItem";
          this.changeColorToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
          this.changeColorToolStripMenuItem.Text = "Change Color...";
          this.changeColorToolStripMenuItem.Click += new System.EventHandler(this.changeColorToolStripMenuItem_Click);
          // 
          // toolStripSeparator1
          // 
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          this.toolStripSeparator1.Size = new System.Drawing.Size(165, 6);
          // 
          // applyToSubNodesToolStripMenuItem
          // 
          this.applyToSubNodesToolStripMenuItem.Name = "applyToSubNodesToolStripMenuItem";
          this.applyToSubNodesToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
          this.applyToSubNodesToolStripMenuItem.Text = "Apply to Sub Nodes";
          this.applyToSubNodesToolStripMenuItem.Click += new System.EventHandler(this.applyToSubNodesToolStripMenuItem_Click);
          // 
          // toolStripSeparator2
          // 
          this.toolStripSeparator2.Name = "toolStripSeparator2";
          this.toolStripSeparator2.Size = new System.Drawing.Size(165, 6);
          // 
          // copyColorPatternToolStripMenuItem
          // 
          this.copyColorPatternToolStripMenuItem.Name = "copyColorPatternToolStripMenuItem";
          this.copyColorPatternToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
          this.copyColorPatternToolStripMenuItem.Text = "Copy Color";
          this.copyColorPatternToolStripMenuItem.Click += new System.EventHandler(this.copyColorPatternToolStripMenuItem_Click);
          // 
          // pasteColorPatternToolStripMenuItem
          // 
          this.pasteColorPatternToolStripMenuItem.Name = "pasteColorPatternToolStripMenuItem";
          this.pasteColorPatternToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
          this.pasteColorPatternToolStripMenuItem.Text = "Paste Color";
          this.pasteColorPatternToolStripMenuItem.Click += new System.EventHandler(this.pasteColorPatternToolStripMenuItem_Click);
          // 
          // m_ccImageList
          // 
          this.m_ccImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ccImageList.ImageStream")));
          this.m_ccImageList.TransparentColor = System.Drawing.Color.Magenta;
          this.m_ccImageList.Images.SetKeyName(0, "vo.bmp");
          // 
          // splitContainer1
          // 
          this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
          this.splitContainer1.IsSplitterFixed = true;
          this.splitContainer1.Location = new System.Drawing.Point(0, 0);
          this.splitContainer1.Name = "splitContainer1";
          this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
          // 
          // splitContainer1.Panel1
          // 
          this.splitContainer1.Panel1.Controls.Add(this.m_ccSettingTree);
          this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
          // 
          // splitContainer1.Panel2
          // 
          this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
          this.splitContainer1.Panel2.Controls.Add(this.resetColorTheme);
          this.splitContainer1.Panel2.Controls.Add(this.OK);
          this.splitContainer1.Panel2.Controls.Add(this.Cancel);
          this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.splitContainer1.Panel2MinSize = 20;
          this.splitContainer1.Size = new System.Drawing.Size(273, 334);
          this.splitContainer1.SplitterDistance = 294;
          this.splitContainer1.SplitterWidth = 2;
          this.splitContainer1.TabIndex = 3;
          // 
          // resetColorTheme
          // 
          this.resetColorTheme.Location = new System.Drawing.Point(99, 8);
          this.resetColorTheme.Name = "resetColorTheme";
          this.resetColorTheme.Size = new System.Drawing.Size(75, 23);
          this.resetColorTheme.TabIndex = 2;
          this.resetColorTheme.Text = "Reset";
          this.resetColorTheme.UseVisualStyleBackColor = true;
          this.resetColorTheme.Click += new System.EventHandler(this.resetColorTheme_Click);
          // 
          // ColorCodingSelectionDialog
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(273, 334);
          this.Controls.Add(this.splitContainer1);
          this.DoubleBuffered = true;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "ColorCodingSelectionDialog";
          this.ShowIcon = false;
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          this.Text = "Change Color Coding Theme";
          this.m_ccContextMenu.ResumeLayout(false);
          this.splitContainer1.Panel1.ResumeLayout(false);
          this.splitContainer1.Panel2.ResumeLayout(false);
          this.splitContainer1.ResumeLayout(false);
          this.ResumeLayout(false);

      }
      #endregion
   }
}
