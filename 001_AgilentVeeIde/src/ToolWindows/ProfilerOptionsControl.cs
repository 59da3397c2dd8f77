/*
 * A modal dialog that holds the profiler's view settings (time digit counts, whether
 * zero-execution rows show) and save settings (target file, overwrite, comma delimiting). The
 * constructor and the OK handler copy the control values into private fields, and the read-only
 * properties return those fields. Callers therefore see only values taken at construction or on
 * the last OK. The save-path button picks a new file, and Cancel restores the name saved at the
 * last commit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// Dialog for the profiler's view and save options.
	/// </summary>
	public class ProfilerOptionsControl : System.Windows.Forms.Form
	{
		int m_digitsPerTime;
		int m_digitsTime;
		bool  m_showZeroExecution;
		string m_profileName;
		bool m_overwriteData;
		bool m_commaDelimited;
		/// <summary>
		/// The file name as of construction or the last OK, so that Cancel can undo a path picked
		/// in the save dialog.
		/// </summary>
		string m_lastProfileName;

		private GroupBox groupBoxSaveOptions;
		private Button m_button_SavePath;
		private Label FileName;
		private CheckBox m_checkBox_CommaDelimited;
		private CheckBox m_checkBox_OverwriteData;
		private GroupBox groupBoxView;
		private Label label_TimeDigits;
		private Label label_PerTimeDigits;
		private CheckBox m_checkBoxShowExecution;
		private Button m_buttonOK;
		private Button m_buttonCancel;
		private SaveFileDialog m_SaveProfilerResults;
		private ToolTip m_toolTipSaveFileName;
		private NumericUpDown m_numericUpDown_DigitsTime;
		private NumericUpDown m_numericUpDown_DigitsPerTime;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public int DigitsPerTime
		{
			get
			{
				return m_digitsPerTime;
			}
		}

		public int DigitsTime
		{
			get
			{
				return m_digitsTime;
			}
		}

		public bool ShowZeroExecution
		{
			get
			{
				return m_showZeroExecution;
			}
		}

		public string ProfileName 
		{
			get 
			{
				return m_profileName;
			}
			set
			{
				m_profileName = value;
			}
		}

		public bool OverwriteData
		{
			get
			{
				return m_overwriteData;
			}
		}

		public bool CommaDelimited
		{
			get
			{
				return m_commaDelimited;
			}
		}

		public ProfilerOptionsControl(string profileName)
		{
			InitializeComponent();

			m_profileName = profileName;
			m_lastProfileName = m_profileName;

			m_toolTipSaveFileName.SetToolTip(m_button_SavePath, m_profileName);
			// The button shows only the file-name part, and the tooltip carries the full path.
			m_button_SavePath.Text = Path.GetFileName(m_profileName);

			// Captures the designer defaults (3 and 2 digits, range up to 15, overwrite checked)
			// so the properties are valid even if OK is never pressed.
			m_digitsPerTime = (int)m_numericUpDown_DigitsPerTime.Value;
			m_digitsTime = (int)m_numericUpDown_DigitsTime.Value;
			// Inverted: a checked box gives ShowZeroExecution false.
			m_showZeroExecution = !m_checkBoxShowExecution.Checked;
			m_overwriteData = m_checkBox_OverwriteData.Checked;
			m_commaDelimited = m_checkBox_CommaDelimited.Checked;
		}

		private void m_button_SavePath_Click(object sender, System.EventArgs e)
		{
			m_SaveProfilerResults.Filter = Properties.Resources.ProfilerSaveFileDefaultFormat;
			// Seeds the dialog with the current path. If the user cancels the file dialog,
			// m_profileName keeps its old value.
			m_SaveProfilerResults.FileName = m_profileName;
			if (m_SaveProfilerResults.ShowDialog() == DialogResult.OK)
			{
				m_profileName = m_SaveProfilerResults.FileName;
				m_toolTipSaveFileName.SetToolTip(m_button_SavePath, m_profileName);
				m_button_SavePath.Text = Path.GetFileName(m_profileName);
			}
		}

		private void m_buttonOK_Click(object sender, System.EventArgs e)
		{

			m_digitsPerTime = (int)m_numericUpDown_DigitsPerTime.Value;
			m_digitsTime = (int)m_numericUpDown_DigitsTime.Value;
			m_showZeroExecution = !m_checkBoxShowExecution.Checked;
			m_overwriteData = m_checkBox_OverwriteData.Checked;
			m_commaDelimited = m_checkBox_CommaDelimited.Checked;
			// Commits the chosen path, so a later Cancel reverts only to here.
			m_lastProfileName = m_profileName;
		}

		private void m_buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Only the path needs undoing here, because the other fields change only in the OK
			// handler.
			m_profileName = m_lastProfileName;
			m_toolTipSaveFileName.SetToolTip(m_button_SavePath, m_profileName);
			m_button_SavePath.Text = Path.GetFileName(m_profileName);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilerOptionsControl));
			this.groupBoxSaveOptions = new System.Windows.Forms.GroupBox();
			this.m_button_SavePath = new System.Windows.Forms.Button();
			this.FileName = new System.Windows.Forms.Label();
			this.m_checkBox_CommaDelimited = new System.Windows.Forms.CheckBox();
			this.m_checkBox_OverwriteData = new System.Windows.Forms.CheckBox();
			this.groupBoxView = new System.Windows.Forms.GroupBox();
			this.m_numericUpDown_DigitsTime = new System.Windows.Forms.NumericUpDown();
			this.m_numericUpDown_DigitsPerTime = new System.Windows.Forms.NumericUpDown();
			this.label_TimeDigits = new System.Windows.Forms.Label();
			this.label_PerTimeDigits = new System.Windows.Forms.Label();
			this.m_checkBoxShowExecution = new System.Windows.Forms.CheckBox();
			this.m_buttonOK = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_SaveProfilerResults = new System.Windows.Forms.SaveFileDialog();
			this.m_toolTipSaveFileName = new System.Windows.Forms.ToolTip(this.components);
			this.groupBoxSaveOptions.SuspendLayout();
			this.groupBoxView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown_DigitsTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown_DigitsPerTime)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxSaveOptions
			// 
			this.groupBoxSaveOptions.Controls.Add(this.m_button_SavePath);
			this.groupBoxSaveOptions.Controls.Add(this.FileName);
			this.groupBoxSaveOptions.Controls.Add(this.m_checkBox_CommaDelimited);
			this.groupBoxSaveOptions.Controls.Add(this.m_checkBox_OverwriteData);
			resources.ApplyResources(this.groupBoxSaveOptions, "groupBoxSaveOptions");
			this.groupBoxSaveOptions.Name = "groupBoxSaveOptions";
			this.groupBoxSaveOptions.TabStop = false;
			// 
			// m_button_SavePath
			// 
			resources.ApplyResources(this.m_button_SavePath, "m_button_SavePath");
			this.m_button_SavePath.Name = "m_button_SavePath";
			this.m_button_SavePath.UseVisualStyleBackColor = true;
			this.m_button_SavePath.Click += new System.EventHandler(this.m_button_SavePath_Click);
			// 
			// FileName
			// 
			resources.ApplyResources(this.FileName, "FileName");
			this.FileName.Name = "FileName";
			// 
			// m_checkBox_CommaDelimited
			// 
			resources.ApplyResources(this.m_checkBox_CommaDelimited, "m_checkBox_CommaDelimited");
			this.m_checkBox_CommaDelimited.Name = "m_checkBox_CommaDelimited";
			this.m_checkBox_CommaDelimited.UseVisualStyleBackColor = true;
			// 
			// m_checkBox_OverwriteData
			// 
			resources.ApplyResources(this.m_checkBox_OverwriteData, "m_checkBox_OverwriteData");
			this.m_checkBox_OverwriteData.Checked = true;
			this.m_checkBox_OverwriteData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_checkBox_OverwriteData.Name = "m_checkBox_OverwriteData";
			this.m_checkBox_OverwriteData.UseVisualStyleBackColor = true;
			// 
			// groupBoxView
			// 
			this.groupBoxView.Controls.Add(this.m_numericUpDown_DigitsTime);
			this.groupBoxView.Controls.Add(this.m_numericUpDown_DigitsPerTime);
			this.groupBoxView.Controls.Add(this.label_TimeDigits);
			this.groupBoxView.Controls.Add(this.label_PerTimeDigits);
			this.groupBoxView.Controls.Add(this.m_checkBoxShowExecution);
			resources.ApplyResources(this.groupBoxView, "groupBoxView");
			this.groupBoxView.Name = "groupBoxView";
			this.groupBoxView.TabStop = false;
			// 
			// m_numericUpDown_DigitsTime
			// 
			resources.ApplyResources(this.m_numericUpDown_DigitsTime, "m_numericUpDown_DigitsTime");
			this.m_numericUpDown_DigitsTime.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.m_numericUpDown_DigitsTime.Name = "m_numericUpDown_DigitsTime";
			this.m_numericUpDown_DigitsTime.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// m_numericUpDown_DigitsPerTime
			// 
			resources.ApplyResources(this.m_numericUpDown_DigitsPerTime, "m_numericUpDown_DigitsPerTime");
			this.m_numericUpDown_DigitsPerTime.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.m_numericUpDown_DigitsPerTime.Name = "m_numericUpDown_DigitsPerTime";
			this.m_numericUpDown_DigitsPerTime.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// label_TimeDigits
			// 
			resources.ApplyResources(this.label_TimeDigits, "label_TimeDigits");
			this.label_TimeDigits.Name = "label_TimeDigits";
			// 
			// label_PerTimeDigits
			// 
			resources.ApplyResources(this.label_PerTimeDigits, "label_PerTimeDigits");
			this.label_PerTimeDigits.Name = "label_PerTimeDigits";
			// 
			// m_checkBoxShowExecution
			// 
			resources.ApplyResources(this.m_checkBoxShowExecution, "m_checkBoxShowExecution");
			this.m_checkBoxShowExecution.Name = "m_checkBoxShowExecution";
			this.m_checkBoxShowExecution.UseVisualStyleBackColor = true;
			// 
			// m_buttonOK
			// 
			this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.UseVisualStyleBackColor = true;
			this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new System.EventHandler(this.m_buttonCancel_Click);
			// 
			// m_SaveProfilerResults
			// 
			this.m_SaveProfilerResults.DefaultExt = "dat";
			this.m_SaveProfilerResults.FileName = "profile.dat";
			resources.ApplyResources(this.m_SaveProfilerResults, "m_SaveProfilerResults");
			// 
			// m_toolTipSaveFileName
			// 
			this.m_toolTipSaveFileName.AutomaticDelay = 10;
			this.m_toolTipSaveFileName.AutoPopDelay = 10000;
			this.m_toolTipSaveFileName.InitialDelay = 10;
			this.m_toolTipSaveFileName.ReshowDelay = 2;
			this.m_toolTipSaveFileName.ShowAlways = true;
			// 
			// ProfilerOptionsControl
			// 
			this.AcceptButton = this.m_buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonCancel;
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOK);
			this.Controls.Add(this.groupBoxView);
			this.Controls.Add(this.groupBoxSaveOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProfilerOptionsControl";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.groupBoxSaveOptions.ResumeLayout(false);
			this.groupBoxSaveOptions.PerformLayout();
			this.groupBoxView.ResumeLayout(false);
			this.groupBoxView.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown_DigitsTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown_DigitsPerTime)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
