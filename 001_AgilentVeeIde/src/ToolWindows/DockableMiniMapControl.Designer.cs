namespace Agilent.Vee.Ide.ToolWindows
{
    partial class DockableMiniMapControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockableMiniMapControl));
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.RightClictMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printAutoFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClipBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendByEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.RightClictMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_pictureBox.InitialImage = null;
            resources.ApplyResources(this.m_pictureBox, "m_pictureBox");
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.TabStop = false;
            this.m_pictureBox.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
            this.m_pictureBox.Click += new System.EventHandler(this.pictureBox_Click);
            this.m_pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.m_pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.m_pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.m_pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseClick);
            this.m_pictureBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            this.m_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            this.m_pictureBox.MouseEnter += new System.EventHandler(this.pictureBox_MouseEnter);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // RightClictMenu
            // 
            this.RightClictMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.printAutoFitToolStripMenuItem,
            this.copyToClipBoardToolStripMenuItem,
            this.sendByEmailToolStripMenuItem,
            this.saveToFileToolStripMenuItem});
            this.RightClictMenu.Name = "RightClictMenu";
            this.RightClictMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            resources.ApplyResources(this.RightClictMenu, "RightClictMenu");
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printAutoFitToolStripMenuItem
            // 
            this.printAutoFitToolStripMenuItem.Name = "printAutoFitToolStripMenuItem";
            resources.ApplyResources(this.printAutoFitToolStripMenuItem, "printAutoFitToolStripMenuItem");
            this.printAutoFitToolStripMenuItem.Click += new System.EventHandler(this.printAutoFitToolStripMenuItem_Click);
            // 
            // copyToClipBoardToolStripMenuItem
            // 
            this.copyToClipBoardToolStripMenuItem.Name = "copyToClipBoardToolStripMenuItem";
            resources.ApplyResources(this.copyToClipBoardToolStripMenuItem, "copyToClipBoardToolStripMenuItem");
            this.copyToClipBoardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipBoardToolStripMenuItem_Click);
            // 
            // sendByEmailToolStripMenuItem
            // 
            this.sendByEmailToolStripMenuItem.Name = "sendByEmailToolStripMenuItem";
            resources.ApplyResources(this.sendByEmailToolStripMenuItem, "sendByEmailToolStripMenuItem");
            this.sendByEmailToolStripMenuItem.Click += new System.EventHandler(this.sendByEmailToolStripMenuItem_Click);
            // 
            // saveToFileToolStripMenuItem
            // 
            this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
            resources.ApplyResources(this.saveToFileToolStripMenuItem, "saveToFileToolStripMenuItem");
            this.saveToFileToolStripMenuItem.Click += new System.EventHandler(this.saveToFileToolStripMenuItem_Click);
            // 
            // printDocument
            // 
            this.printDocument.DocumentName = "Minimap";
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // toolTip
            // 
            this.toolTip.Active = false;
            this.toolTip.AutomaticDelay = 1000;
            this.toolTip.ShowAlways = true;
            // 
            // DockableMiniMapControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pictureBox);
            this.Name = "DockableMiniMapControl";
            this.Load += new System.EventHandler(this.DockableMiniMapWindow_Load);
            this.Resize += new System.EventHandler(this.DockableMiniMapWindow_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.RightClictMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox m_pictureBox;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.ContextMenuStrip RightClictMenu;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.ToolStripMenuItem copyToClipBoardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendByEmailToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem saveToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printAutoFitToolStripMenuItem;


    }
}
