using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Agilent.Vee.InstrumentManager
{
	partial class IOInstrumentEditDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_mainGroupBox = new System.Windows.Forms.GroupBox();
			this.m_intfComboBox = new System.Windows.Forms.ComboBox();
			this.m_instrNameListBox = new System.Windows.Forms.ComboBox();
			this.m_instrName = new System.Windows.Forms.TextBox();
			this.m_propertyGroup1 = new System.Windows.Forms.GroupBox();
			this.m_visaAddressSampleLabel = new System.Windows.Forms.LinkLabel();
			this.m_visaAddress = new System.Windows.Forms.TextBox();
			this.m_visaAlias = new System.Windows.Forms.TextBox();
			this.m_boardNumber = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_advancedBtn = new System.Windows.Forms.Button();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_helpButton = new System.Windows.Forms.Button();
			this.m_propertyGroup2 = new System.Windows.Forms.GroupBox();
			this.m_gatewayBtn = new System.Windows.Forms.Button();
			this.m_siclAddress = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.m_siclAddressLabel = new System.Windows.Forms.Label();
			this.m_propertyGroup3 = new System.Windows.Forms.GroupBox();
			this.m_nidaqDesc = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.m_nidaqLiveMode = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.m_nidaqAddress = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.m_nidaqDriverTypeCombo = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.m_instrumentEditToolTip = new System.Windows.Forms.ToolTip(components);
			this.m_mainGroupBox.SuspendLayout();
			this.m_propertyGroup1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_boardNumber)).BeginInit();
			this.m_propertyGroup2.SuspendLayout();
			this.m_propertyGroup3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Interface:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(78, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Board Number:";
			// 
			// m_mainGroupBox
			// 
			this.m_mainGroupBox.Controls.Add(this.m_intfComboBox);
			this.m_mainGroupBox.Controls.Add(this.label2);
			this.m_mainGroupBox.Controls.Add(this.label1);
			this.m_mainGroupBox.Controls.Add(this.m_instrNameListBox);
			this.m_mainGroupBox.Controls.Add(this.m_instrName);
			this.m_mainGroupBox.Location = new System.Drawing.Point(9, 3);
			this.m_mainGroupBox.Name = "m_mainGroupBox";
			this.m_mainGroupBox.Size = new System.Drawing.Size(314, 67);
			this.m_mainGroupBox.TabIndex = 3;
			this.m_mainGroupBox.TabStop = false;
			// 
			// m_intfComboBox
			// 
			this.m_intfComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_intfComboBox.FormattingEnabled = true;
			this.m_intfComboBox.Location = new System.Drawing.Point(113, 36);
			this.m_intfComboBox.Name = "m_intfComboBox";
			this.m_intfComboBox.Size = new System.Drawing.Size(195, 21);
			this.m_intfComboBox.TabIndex = 3;
			this.m_intfComboBox.SelectedIndexChanged += new System.EventHandler(this.m_intfComboBox_SelectedIndexChanged);
			// 
			// m_instrNameListBox
			// 
			this.m_instrNameListBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_instrNameListBox.FormattingEnabled = true;
			this.m_instrNameListBox.Location = new System.Drawing.Point(113, 12);
			this.m_instrNameListBox.Name = "m_instrNameListBox";
			this.m_instrNameListBox.Size = new System.Drawing.Size(195, 21);
			this.m_instrNameListBox.Sorted = true;
			this.m_instrNameListBox.TabIndex = 4;
			this.m_instrNameListBox.Visible = false;
			this.m_instrNameListBox.SelectedIndexChanged += new System.EventHandler(this.m_instrNameListBox_SelectedIndexChanged);
			// 
			// m_instrName
			// 
			this.m_instrName.Location = new System.Drawing.Point(113, 13);
			this.m_instrName.Name = "m_instrName";
			this.m_instrName.Size = new System.Drawing.Size(195, 20);
			this.m_instrName.TabIndex = 2;
			this.m_instrName.TextChanged += new System.EventHandler(this.m_instrName_TextChanged);
			// 
			// m_propertyGroup1
			// 
			this.m_propertyGroup1.Controls.Add(this.m_visaAddressSampleLabel);
			this.m_propertyGroup1.Controls.Add(this.m_visaAddress);
			this.m_propertyGroup1.Controls.Add(this.m_visaAlias);
			this.m_propertyGroup1.Controls.Add(this.m_boardNumber);
			this.m_propertyGroup1.Controls.Add(this.label5);
			this.m_propertyGroup1.Controls.Add(this.label4);
			this.m_propertyGroup1.Controls.Add(this.label3);
			this.m_propertyGroup1.Location = new System.Drawing.Point(9, 74);
			this.m_propertyGroup1.Name = "m_propertyGroup1";
			this.m_propertyGroup1.Size = new System.Drawing.Size(314, 94);
			this.m_propertyGroup1.TabIndex = 4;
			this.m_propertyGroup1.TabStop = false;
			// 
			// m_visaAddressSampleLabel
			// 
			this.m_visaAddressSampleLabel.AutoSize = true;
			this.m_visaAddressSampleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_visaAddressSampleLabel.Location = new System.Drawing.Point(110, 78);
			this.m_visaAddressSampleLabel.Name = "m_visaAddressSampleLabel";
			this.m_visaAddressSampleLabel.Size = new System.Drawing.Size(46, 12);
			this.m_visaAddressSampleLabel.TabIndex = 8;
			this.m_visaAddressSampleLabel.TabStop = true;
			this.m_visaAddressSampleLabel.Text = "linkLabel1";
			this.m_visaAddressSampleLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_visaAddressSampleLabel_LinkClicked);
			// 
			// m_visaAddress
			// 
			this.m_visaAddress.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_visaAddress.Location = new System.Drawing.Point(113, 55);
			this.m_visaAddress.Name = "m_visaAddress";
			this.m_visaAddress.Size = new System.Drawing.Size(195, 20);
			this.m_visaAddress.TabIndex = 7;
			this.m_visaAddress.TextChanged += new System.EventHandler(this.m_visaAddress_TextChanged);
			// 
			// m_visaAlias
			// 
			this.m_visaAlias.Location = new System.Drawing.Point(113, 33);
			this.m_visaAlias.Name = "m_visaAlias";
			this.m_visaAlias.Size = new System.Drawing.Size(195, 20);
			this.m_visaAlias.TabIndex = 6;
			this.m_visaAlias.TextChanged += new System.EventHandler(this.m_visaAlias_TextChanged);
			// 
			// m_boardNumber
			// 
			this.m_boardNumber.Location = new System.Drawing.Point(113, 11);
			this.m_boardNumber.Maximum = new decimal(new int[] {
            299,
            0,
            0,
            0});
			this.m_boardNumber.Name = "m_boardNumber";
			this.m_boardNumber.Size = new System.Drawing.Size(195, 20);
			this.m_boardNumber.TabIndex = 5;
			this.m_boardNumber.ValueChanged += new System.EventHandler(this.m_boardNumber_ValueChanged);
			this.m_boardNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_boardNumber_KeyUp);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 58);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "VISA Address:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "VISA Alias:";
			// 
			// m_advancedBtn
			// 
			this.m_advancedBtn.Location = new System.Drawing.Point(133, 174);
			this.m_advancedBtn.Name = "m_advancedBtn";
			this.m_advancedBtn.Size = new System.Drawing.Size(75, 23);
			this.m_advancedBtn.TabIndex = 5;
			this.m_advancedBtn.Text = "&Advanced...";
			this.m_advancedBtn.UseVisualStyleBackColor = true;
			this.m_advancedBtn.Click += new System.EventHandler(this.m_advancedBtn_Click);
			// 
			// m_okButton
			// 
			this.m_okButton.Location = new System.Drawing.Point(9, 214);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 6;
			this.m_okButton.Text = "&OK";
			this.m_okButton.UseVisualStyleBackColor = true;
			this.m_okButton.Click += new System.EventHandler(this.Ok_Click);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(133, 214);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 7;
			this.m_cancelButton.Text = "&Cancel";
			this.m_cancelButton.UseVisualStyleBackColor = true;
			// 
			// m_helpButton
			// 
			this.m_helpButton.Location = new System.Drawing.Point(248, 214);
			this.m_helpButton.Name = "m_helpButton";
			this.m_helpButton.Size = new System.Drawing.Size(75, 23);
			this.m_helpButton.TabIndex = 8;
			this.m_helpButton.Text = "&Help";
			this.m_helpButton.UseVisualStyleBackColor = true;
			this.m_helpButton.Click += new System.EventHandler(this.m_helpBtn_Click);
			// 
			// m_propertyGroup2
			// 
			this.m_propertyGroup2.Controls.Add(this.m_gatewayBtn);
			this.m_propertyGroup2.Controls.Add(this.m_siclAddress);
			this.m_propertyGroup2.Controls.Add(this.label7);
			this.m_propertyGroup2.Controls.Add(this.m_siclAddressLabel);
			this.m_propertyGroup2.Location = new System.Drawing.Point(9, 243);
			this.m_propertyGroup2.Name = "m_propertyGroup2";
			this.m_propertyGroup2.Size = new System.Drawing.Size(314, 68);
			this.m_propertyGroup2.TabIndex = 9;
			this.m_propertyGroup2.TabStop = false;
			// 
			// m_gatewayBtn
			// 
			this.m_gatewayBtn.Location = new System.Drawing.Point(113, 36);
			this.m_gatewayBtn.Name = "m_gatewayBtn";
			this.m_gatewayBtn.Size = new System.Drawing.Size(195, 23);
			this.m_gatewayBtn.TabIndex = 3;
			this.m_gatewayBtn.Text = "This host";
			this.m_gatewayBtn.UseVisualStyleBackColor = true;
			this.m_gatewayBtn.Click += new System.EventHandler(this.m_gatewayBtn_Click);
			// 
			// m_siclAddress
			// 
			this.m_siclAddress.Location = new System.Drawing.Point(113, 13);
			this.m_siclAddress.MaxLength = 9;
			this.m_siclAddress.Name = "m_siclAddress";
			this.m_siclAddress.Size = new System.Drawing.Size(195, 20);
			this.m_siclAddress.TabIndex = 2;
			this.m_siclAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_siclAddress_KeyPress);
			this.m_siclAddress.LostFocus += new System.EventHandler(this.m_siclAddress_LostFocus);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 41);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(52, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "Gateway:";
			// 
			// m_siclAddressLabel
			// 
			this.m_siclAddressLabel.AutoSize = true;
			this.m_siclAddressLabel.Location = new System.Drawing.Point(6, 16);
			this.m_siclAddressLabel.Name = "m_siclAddressLabel";
			this.m_siclAddressLabel.Size = new System.Drawing.Size(48, 13);
			this.m_siclAddressLabel.TabIndex = 0;
			this.m_siclAddressLabel.Text = "Address:";
			// 
			// m_propertyGroup3
			// 
			this.m_propertyGroup3.Controls.Add(this.m_nidaqDesc);
			this.m_propertyGroup3.Controls.Add(this.label11);
			this.m_propertyGroup3.Controls.Add(this.m_nidaqLiveMode);
			this.m_propertyGroup3.Controls.Add(this.label10);
			this.m_propertyGroup3.Controls.Add(this.m_nidaqAddress);
			this.m_propertyGroup3.Controls.Add(this.label9);
			this.m_propertyGroup3.Controls.Add(this.m_nidaqDriverTypeCombo);
			this.m_propertyGroup3.Controls.Add(this.label8);
			this.m_propertyGroup3.Location = new System.Drawing.Point(9, 320);
			this.m_propertyGroup3.Name = "m_propertyGroup3";
			this.m_propertyGroup3.Size = new System.Drawing.Size(314, 123);
			this.m_propertyGroup3.TabIndex = 10;
			this.m_propertyGroup3.TabStop = false;
			// 
			// m_nidaqDesc
			// 
			this.m_nidaqDesc.ForeColor = System.Drawing.Color.LightGray;
			this.m_nidaqDesc.Location = new System.Drawing.Point(113, 96);
			this.m_nidaqDesc.Name = "m_nidaqDesc";
			this.m_nidaqDesc.Size = new System.Drawing.Size(195, 20);
			this.m_nidaqDesc.TabIndex = 7;
			this.m_instrumentEditToolTip.SetToolTip(this.m_nidaqDesc, "Optional Field");
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 96);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(63, 13);
			this.label11.TabIndex = 6;
			this.label11.Text = "Description:";
			// 
			// m_nidaqLiveMode
			// 
			this.m_nidaqLiveMode.Location = new System.Drawing.Point(113, 66);
			this.m_nidaqLiveMode.Name = "m_nidaqLiveMode";
			this.m_nidaqLiveMode.Size = new System.Drawing.Size(195, 23);
			this.m_nidaqLiveMode.TabIndex = 5;
			this.m_nidaqLiveMode.Text = "OFF";
			this.m_nidaqLiveMode.UseVisualStyleBackColor = true;
			this.m_nidaqLiveMode.Click += new System.EventHandler(this.m_nidaqLiveMode_Click);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 71);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(60, 13);
			this.label10.TabIndex = 4;
			this.label10.Text = "Live Mode:";
			// 
			// m_nidaqAddress
			// 
			this.m_nidaqAddress.Location = new System.Drawing.Point(113, 40);
			this.m_nidaqAddress.Name = "m_nidaqAddress";
			this.m_nidaqAddress.Size = new System.Drawing.Size(195, 20);
			this.m_nidaqAddress.TabIndex = 3;
			this.m_nidaqAddress.TextChanged += new System.EventHandler(this.m_nidaqAddress_TextChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 43);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 13);
			this.label9.TabIndex = 2;
			this.label9.Text = "Address:";
			// 
			// m_nidaqDriverTypeCombo
			// 
			this.m_nidaqDriverTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_nidaqDriverTypeCombo.FormattingEnabled = true;
			this.m_nidaqDriverTypeCombo.Location = new System.Drawing.Point(113, 13);
			this.m_nidaqDriverTypeCombo.Name = "m_nidaqDriverTypeCombo";
			this.m_nidaqDriverTypeCombo.Size = new System.Drawing.Size(195, 21);
			this.m_nidaqDriverTypeCombo.TabIndex = 1;
			this.m_nidaqDriverTypeCombo.SelectedIndexChanged += new System.EventHandler(this.m_nidaqDriverTypeCombo_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(65, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Driver Type:";
			// 
			// IOInstrumentEditDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(335, 451);
			this.Controls.Add(this.m_propertyGroup3);
			this.Controls.Add(this.m_propertyGroup2);
			this.Controls.Add(this.m_helpButton);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_propertyGroup1);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_advancedBtn);
			this.Controls.Add(this.m_mainGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IOInstrumentEditDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Instrument Properties";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IOInstrumentEditDialog_KeyDown);
			this.m_mainGroupBox.ResumeLayout(false);
			this.m_mainGroupBox.PerformLayout();
			this.m_propertyGroup1.ResumeLayout(false);
			this.m_propertyGroup1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_boardNumber)).EndInit();
			this.m_propertyGroup2.ResumeLayout(false);
			this.m_propertyGroup2.PerformLayout();
			this.m_propertyGroup3.ResumeLayout(false);
			this.m_propertyGroup3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
