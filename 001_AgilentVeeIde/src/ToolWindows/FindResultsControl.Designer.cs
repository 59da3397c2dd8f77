namespace Agilent.Vee.Ide.ToolWindows
{
    partial class FindResultsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindResultsControl));
            this.m_findResultDataGridView = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.objectLocationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.objectTitleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.objectTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textFoundDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_findResultBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_buttonFindPrevious = new System.Windows.Forms.Button();
            this.m_buttonFindNext = new System.Windows.Forms.Button();
            this.m_separator1 = new System.Windows.Forms.PictureBox();
            this.m_buttonFind = new System.Windows.Forms.Button();
            this.m_separator2 = new System.Windows.Forms.PictureBox();
            this.m_buttonClear = new System.Windows.Forms.Button();
            this.m_separator3 = new System.Windows.Forms.PictureBox();
            this.m_labelFind = new System.Windows.Forms.Label();
            this.m_labelScope = new System.Windows.Forms.Label();
            this.m_separator4 = new System.Windows.Forms.PictureBox();
            this.m_labelSummary = new System.Windows.Forms.Label();
            this.m_labelAdvance = new System.Windows.Forms.Label();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_findResultDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_findResultBindingSource)).BeginInit();
            this.m_tableLayoutPanel.SuspendLayout();
            this.m_flowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator4)).BeginInit();
            this.SuspendLayout();
            // 
            // m_findResultDataGridView
            // 
            this.m_findResultDataGridView.AllowUserToAddRows = false;
            this.m_findResultDataGridView.AllowUserToDeleteRows = false;
            this.m_findResultDataGridView.AllowUserToResizeRows = false;
            this.m_findResultDataGridView.AutoGenerateColumns = false;
            this.m_findResultDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_findResultDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.m_findResultDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.objectLocationDataGridViewTextBoxColumn,
            this.objectTitleDataGridViewTextBoxColumn,
            this.objectTypeDataGridViewTextBoxColumn,
            this.textFoundDataGridViewTextBoxColumn});
            this.m_tableLayoutPanel.SetColumnSpan(this.m_findResultDataGridView, 2);
            this.m_findResultDataGridView.DataSource = this.m_findResultBindingSource;
            resources.ApplyResources(this.m_findResultDataGridView, "m_findResultDataGridView");
            this.m_findResultDataGridView.GridColor = System.Drawing.SystemColors.Menu;
            this.m_findResultDataGridView.MultiSelect = false;
            this.m_findResultDataGridView.Name = "m_findResultDataGridView";
            this.m_findResultDataGridView.ReadOnly = true;
            this.m_findResultDataGridView.RowHeadersVisible = false;
            this.m_findResultDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_findResultDataGridView.ShowCellToolTips = false;
            // 
            // Id
            // 
            this.Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Id.DataPropertyName = "Id";
            resources.ApplyResources(this.Id, "Id");
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            // 
            // objectLocationDataGridViewTextBoxColumn
            // 
            this.objectLocationDataGridViewTextBoxColumn.DataPropertyName = "ObjectLocation";
            resources.ApplyResources(this.objectLocationDataGridViewTextBoxColumn, "objectLocationDataGridViewTextBoxColumn");
            this.objectLocationDataGridViewTextBoxColumn.Name = "objectLocationDataGridViewTextBoxColumn";
            this.objectLocationDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // objectTitleDataGridViewTextBoxColumn
            // 
            this.objectTitleDataGridViewTextBoxColumn.DataPropertyName = "ObjectTitle";
            resources.ApplyResources(this.objectTitleDataGridViewTextBoxColumn, "objectTitleDataGridViewTextBoxColumn");
            this.objectTitleDataGridViewTextBoxColumn.Name = "objectTitleDataGridViewTextBoxColumn";
            this.objectTitleDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // objectTypeDataGridViewTextBoxColumn
            // 
            this.objectTypeDataGridViewTextBoxColumn.DataPropertyName = "ObjectType";
            resources.ApplyResources(this.objectTypeDataGridViewTextBoxColumn, "objectTypeDataGridViewTextBoxColumn");
            this.objectTypeDataGridViewTextBoxColumn.Name = "objectTypeDataGridViewTextBoxColumn";
            this.objectTypeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // textFoundDataGridViewTextBoxColumn
            // 
            this.textFoundDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.textFoundDataGridViewTextBoxColumn.DataPropertyName = "TextFound";
            resources.ApplyResources(this.textFoundDataGridViewTextBoxColumn, "textFoundDataGridViewTextBoxColumn");
            this.textFoundDataGridViewTextBoxColumn.Name = "textFoundDataGridViewTextBoxColumn";
            this.textFoundDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // m_findResultBindingSource
            // 
            this.m_findResultBindingSource.DataSource = typeof(Agilent.Vee.Ide.ToolWindows.FindData);
            // 
            // m_tableLayoutPanel
            // 
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.m_findResultDataGridView, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutPanel, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelAdvance, 1, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // 
            // m_flowLayoutPanel
            // 
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonFindPrevious);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonFindNext);
            this.m_flowLayoutPanel.Controls.Add(this.m_separator1);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonFind);
            this.m_flowLayoutPanel.Controls.Add(this.m_separator2);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonClear);
            this.m_flowLayoutPanel.Controls.Add(this.m_separator3);
            this.m_flowLayoutPanel.Controls.Add(this.m_labelFind);
            this.m_flowLayoutPanel.Controls.Add(this.m_labelScope);
            this.m_flowLayoutPanel.Controls.Add(this.m_separator4);
            this.m_flowLayoutPanel.Controls.Add(this.m_labelSummary);
            resources.ApplyResources(this.m_flowLayoutPanel, "m_flowLayoutPanel");
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            // 
            // m_buttonFindPrevious
            // 
            this.m_buttonFindPrevious.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonFindPrevious, "m_buttonFindPrevious");
            this.m_buttonFindPrevious.Image = global::Agilent.Vee.Ide.Properties.Resources.pngFindPrevious;
            this.m_buttonFindPrevious.Name = "m_buttonFindPrevious";
            this.m_buttonFindPrevious.UseVisualStyleBackColor = true;
            // 
            // m_buttonFindNext
            // 
            this.m_buttonFindNext.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonFindNext, "m_buttonFindNext");
            this.m_buttonFindNext.Name = "m_buttonFindNext";
            this.m_buttonFindNext.UseVisualStyleBackColor = true;
            // 
            // m_separator1
            // 
            this.m_separator1.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpSeparator;
            resources.ApplyResources(this.m_separator1, "m_separator1");
            this.m_separator1.Name = "m_separator1";
            this.m_separator1.TabStop = false;
            // 
            // m_buttonFind
            // 
            this.m_buttonFind.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonFind, "m_buttonFind");
            this.m_buttonFind.Image = global::Agilent.Vee.Ide.Properties.Resources.pngEditFind;
            this.m_buttonFind.Name = "m_buttonFind";
            this.m_buttonFind.UseVisualStyleBackColor = true;
            // 
            // m_separator2
            // 
            this.m_separator2.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpSeparator;
            resources.ApplyResources(this.m_separator2, "m_separator2");
            this.m_separator2.Name = "m_separator2";
            this.m_separator2.TabStop = false;
            // 
            // m_buttonClear
            // 
            this.m_buttonClear.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_buttonClear, "m_buttonClear");
            this.m_buttonClear.Image = global::Agilent.Vee.Ide.Properties.Resources.pngFindClear;
            this.m_buttonClear.Name = "m_buttonClear";
            this.m_buttonClear.UseVisualStyleBackColor = true;
            // 
            // m_separator3
            // 
            this.m_separator3.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpSeparator;
            resources.ApplyResources(this.m_separator3, "m_separator3");
            this.m_separator3.Name = "m_separator3";
            this.m_separator3.TabStop = false;
            // 
            // m_labelFind
            // 
            resources.ApplyResources(this.m_labelFind, "m_labelFind");
            this.m_labelFind.Name = "m_labelFind";
            // 
            // m_labelScope
            // 
            resources.ApplyResources(this.m_labelScope, "m_labelScope");
            this.m_labelScope.Name = "m_labelScope";
            // 
            // m_separator4
            // 
            this.m_separator4.Image = global::Agilent.Vee.Ide.Properties.Resources.bmpSeparator;
            resources.ApplyResources(this.m_separator4, "m_separator4");
            this.m_separator4.Name = "m_separator4";
            this.m_separator4.TabStop = false;
            // 
            // m_labelSummary
            // 
            resources.ApplyResources(this.m_labelSummary, "m_labelSummary");
            this.m_labelSummary.Name = "m_labelSummary";
            // 
            // m_labelAdvance
            // 
            resources.ApplyResources(this.m_labelAdvance, "m_labelAdvance");
            this.m_labelAdvance.Name = "m_labelAdvance";
            // 
            // FindResultsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "FindResultsControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_findResultDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_findResultBindingSource)).EndInit();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.m_flowLayoutPanel.ResumeLayout(false);
            this.m_flowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_separator4)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.BindingSource m_findResultBindingSource;
        private System.Windows.Forms.DataGridView m_findResultDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectLocationDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectTitleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn textFoundDataGridViewTextBoxColumn;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;
        private System.Windows.Forms.Label m_labelAdvance;
        private System.Windows.Forms.PictureBox m_separator1;
        private System.Windows.Forms.PictureBox m_separator2;
        private System.Windows.Forms.PictureBox m_separator3;
        private System.Windows.Forms.PictureBox m_separator4;
        private System.Windows.Forms.Label m_labelFind;
        private System.Windows.Forms.Label m_labelScope;
        private System.Windows.Forms.Label m_labelSummary;
        private System.Windows.Forms.Button m_buttonFindNext;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.Button m_buttonFindPrevious;
        private System.Windows.Forms.Button m_buttonFind;
        private System.Windows.Forms.Button m_buttonClear;
    }
}
