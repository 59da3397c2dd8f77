namespace Agilent.Vee.Ide.ToolWindows
{
	internal partial class OutputWindowControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView m_dataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_textPane;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
		private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;
		private System.Windows.Forms.Label m_showOutputToolStripLabel;
		private System.Windows.Forms.ComboBox m_outputSelectComboBox;
		private System.Windows.Forms.PictureBox m_separator1;
		private System.Windows.Forms.Button m_clearOutputButton;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputWindowControl));
			this.m_dataGridView = new System.Windows.Forms.DataGridView();
			this.m_textPane = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.m_showOutputToolStripLabel = new System.Windows.Forms.Label();
			this.m_outputSelectComboBox = new System.Windows.Forms.ComboBox();
			this.m_separator1 = new System.Windows.Forms.PictureBox();
			this.m_clearOutputButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).BeginInit();
			this.m_tableLayoutPanel.SuspendLayout();
			this.m_flowLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_separator1)).BeginInit();
			this.SuspendLayout();
			// 
			// m_dataGridView
			// 
			this.m_dataGridView.AllowUserToAddRows = false;
			this.m_dataGridView.AllowUserToDeleteRows = false;
			this.m_dataGridView.AllowUserToResizeColumns = false;
			this.m_dataGridView.AllowUserToResizeRows = false;
			this.m_dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.m_dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
			headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dataGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
			this.m_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_dataGridView.ColumnHeadersVisible = false;
			this.m_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.m_textPane});
			defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
			defaultCellStyle.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dataGridView.DefaultCellStyle = defaultCellStyle;
			resources.ApplyResources(this.m_dataGridView, "m_dataGridView");
			this.m_dataGridView.GridColor = System.Drawing.SystemColors.Window;
			this.m_dataGridView.MultiSelect = false;
			this.m_dataGridView.Name = "m_dataGridView";
			this.m_dataGridView.ReadOnly = true;
			this.m_dataGridView.RowHeadersVisible = false;
			this.m_dataGridView.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.m_dataGridView.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dataGridView.RowTemplate.ReadOnly = true;
			this.m_dataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.m_dataGridView.ShowCellErrors = false;
			this.m_dataGridView.ShowCellToolTips = false;
			this.m_dataGridView.ShowEditingIcon = false;
			this.m_dataGridView.ShowRowErrors = false;
			this.m_dataGridView.DoubleClick += new System.EventHandler(this.m_dataGridView_DoubleClick);
			// 
			// m_textPane
			// 
			this.m_textPane.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.m_textPane, "m_textPane");
			this.m_textPane.Name = "m_textPane";
			this.m_textPane.ReadOnly = true;
			this.m_textPane.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// m_tableLayoutPanel
			// 
			resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
			this.m_tableLayoutPanel.Controls.Add(this.m_dataGridView, 0, 1);
			this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutPanel, 0, 0);
			this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			// 
			// m_flowLayoutPanel
			// 
			this.m_flowLayoutPanel.Controls.Add(this.m_showOutputToolStripLabel);
			this.m_flowLayoutPanel.Controls.Add(this.m_outputSelectComboBox);
			this.m_flowLayoutPanel.Controls.Add(this.m_separator1);
			this.m_flowLayoutPanel.Controls.Add(this.m_clearOutputButton);
			resources.ApplyResources(this.m_flowLayoutPanel, "m_flowLayoutPanel");
			this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
			// 
			// m_showOutputToolStripLabel
			// 
			resources.ApplyResources(this.m_showOutputToolStripLabel, "m_showOutputToolStripLabel");
			this.m_showOutputToolStripLabel.Name = "m_showOutputToolStripLabel";
			// 
			// m_outputSelectComboBox
			// 
			resources.ApplyResources(this.m_outputSelectComboBox, "m_outputSelectComboBox");
			this.m_outputSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_outputSelectComboBox.DropDownWidth = 150;
			this.m_outputSelectComboBox.FormattingEnabled = true;
			this.m_outputSelectComboBox.Name = "m_outputSelectComboBox";
			this.m_outputSelectComboBox.Sorted = true;
			// 
			// m_separator1
			// 
			this.m_separator1.Image = Agilent.Vee.Ide.Properties.Resources.bmpSeparator;
			resources.ApplyResources(this.m_separator1, "m_separator1");
			this.m_separator1.Name = "m_separator1";
			this.m_separator1.TabStop = false;
			// 
			// m_clearOutputButton
			// 
			this.m_clearOutputButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.m_clearOutputButton, "m_clearOutputButton");
			this.m_clearOutputButton.Image = Agilent.Vee.Ide.Properties.Resources.pngEditDelete;
			this.m_clearOutputButton.Name = "m_clearOutputButton";
			this.m_clearOutputButton.UseVisualStyleBackColor = true;
			// 
			// OutputWindowControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.Controls.Add(this.m_tableLayoutPanel);
			this.DoubleBuffered = true;
			this.Name = "OutputWindowControl";
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).EndInit();
			this.m_tableLayoutPanel.ResumeLayout(false);
			this.m_flowLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_separator1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
