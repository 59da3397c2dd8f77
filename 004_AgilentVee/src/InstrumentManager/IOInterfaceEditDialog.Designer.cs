using System;
using System.Windows.Forms;
using System.Collections;

namespace Agilent.Vee.InstrumentManager
{
    partial class IOInterfaceEditDialog
    {
        private bool m_isBusTypeReset;
        private bool m_isSessionReset;
        private bool m_isRuntime;
        private ArrayList m_busTypeCollection;
        private Agilent.Vee.Ide.Services.IInstrumentManagerInternal m_imService;
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_helpButton;
        private System.Windows.Forms.GroupBox m_interfaceConfigGroupBox;
        private System.Windows.Forms.Button m_editInterfaceGatewayButton;
        private System.Windows.Forms.NumericUpDown m_editInterfaceAddressNumericUpDown;
        private System.Windows.Forms.ComboBox m_editInterfaceComboBox;
        private System.Windows.Forms.Label m_gatewayLabel;
        private System.Windows.Forms.Label m_addressLabel;
        private System.Windows.Forms.Label m_interfaceLabel;
       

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_interfaceConfigGroupBox = new System.Windows.Forms.GroupBox();
            this.m_editInterfaceGatewayButton = new System.Windows.Forms.Button();
            this.m_editInterfaceAddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_editInterfaceComboBox = new System.Windows.Forms.ComboBox();
            this.m_gatewayLabel = new System.Windows.Forms.Label();
            this.m_addressLabel = new System.Windows.Forms.Label();
            this.m_interfaceLabel = new System.Windows.Forms.Label();
            this.m_interfaceConfigGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_editInterfaceAddressNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_okButton
            // 
            this.m_okButton.Location = new System.Drawing.Point(12, 104);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(52, 23);
            this.m_okButton.TabIndex = 3;
            this.m_okButton.Text = "&OK";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(84, 104);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(52, 23);
            this.m_cancelButton.TabIndex = 4;
            this.m_cancelButton.Text = "&Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_helpButton
            // 
            this.m_helpButton.Location = new System.Drawing.Point(157, 104);
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpButton.Size = new System.Drawing.Size(52, 23);
            this.m_helpButton.TabIndex = 5;
            this.m_helpButton.Text = "&Help";
            this.m_helpButton.UseVisualStyleBackColor = true;
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // m_interfaceConfigGroupBox
            // 
            this.m_interfaceConfigGroupBox.Controls.Add(this.m_editInterfaceGatewayButton);
            this.m_interfaceConfigGroupBox.Controls.Add(this.m_editInterfaceAddressNumericUpDown);
            this.m_interfaceConfigGroupBox.Controls.Add(this.m_editInterfaceComboBox);
            this.m_interfaceConfigGroupBox.Controls.Add(this.m_gatewayLabel);
            this.m_interfaceConfigGroupBox.Controls.Add(this.m_addressLabel);
            this.m_interfaceConfigGroupBox.Controls.Add(this.m_interfaceLabel);
            this.m_interfaceConfigGroupBox.Location = new System.Drawing.Point(9, 2);
            this.m_interfaceConfigGroupBox.Name = "m_interfaceConfigGroupBox";
            this.m_interfaceConfigGroupBox.Size = new System.Drawing.Size(200, 96);
            this.m_interfaceConfigGroupBox.TabIndex = 9;
            this.m_interfaceConfigGroupBox.TabStop = false;
            // 
            // m_editInterfaceGatewayButton
            // 
            this.m_editInterfaceGatewayButton.Location = new System.Drawing.Point(84, 64);
            this.m_editInterfaceGatewayButton.Name = "m_editInterfaceGatewayButton";
            this.m_editInterfaceGatewayButton.Size = new System.Drawing.Size(98, 23);
            this.m_editInterfaceGatewayButton.TabIndex = 2;
            this.m_editInterfaceGatewayButton.Text = "This host";
            this.m_editInterfaceGatewayButton.UseVisualStyleBackColor = true;
            this.m_editInterfaceGatewayButton.Click += new System.EventHandler(this.m_editInterfaceGatewayButton_Click);
            // 
            // m_editInterfaceAddressNumericUpDown
            // 
            this.m_editInterfaceAddressNumericUpDown.Location = new System.Drawing.Point(84, 39);
            this.m_editInterfaceAddressNumericUpDown.Maximum = new decimal(new int[] {
            299,
            0,
            0,
            0});
            this.m_editInterfaceAddressNumericUpDown.Name = "m_editInterfaceAddressNumericUpDown";
            this.m_editInterfaceAddressNumericUpDown.Size = new System.Drawing.Size(98, 20);
            this.m_editInterfaceAddressNumericUpDown.TabIndex = 1;
            this.m_editInterfaceAddressNumericUpDown.ValueChanged += new System.EventHandler(this.m_editInterfaceAddressNumericUpDown_ValueChanged);
            this.m_editInterfaceAddressNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_editInterfaceAddressNumericUpDown_KeyUp);
            // 
            // m_editInterfaceComboBox
            // 
            this.m_editInterfaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_editInterfaceComboBox.FormattingEnabled = true;
            this.m_editInterfaceComboBox.Location = new System.Drawing.Point(84, 13);
            this.m_editInterfaceComboBox.Name = "m_editInterfaceComboBox";
            this.m_editInterfaceComboBox.Size = new System.Drawing.Size(100, 21);
            this.m_editInterfaceComboBox.TabIndex = 0;
            this.m_editInterfaceComboBox.SelectedIndexChanged += new System.EventHandler(this.m_editInterfaceComboBox_SelectedIndexChanged);
            // 
            // m_gatewayLabel
            // 
            this.m_gatewayLabel.AutoSize = true;
            this.m_gatewayLabel.Location = new System.Drawing.Point(16, 69);
            this.m_gatewayLabel.Name = "m_gatewayLabel";
            this.m_gatewayLabel.Size = new System.Drawing.Size(52, 13);
            this.m_gatewayLabel.TabIndex = 8;
            this.m_gatewayLabel.Text = "Gateway:";
            // 
            // m_addressLabel
            // 
            this.m_addressLabel.AutoSize = true;
            this.m_addressLabel.Location = new System.Drawing.Point(16, 41);
            this.m_addressLabel.Name = "m_addressLabel";
            this.m_addressLabel.Size = new System.Drawing.Size(48, 13);
            this.m_addressLabel.TabIndex = 7;
            this.m_addressLabel.Text = "Address:";
            // 
            // m_interfaceLabel
            // 
            this.m_interfaceLabel.AutoSize = true;
            this.m_interfaceLabel.Location = new System.Drawing.Point(16, 16);
            this.m_interfaceLabel.Name = "m_interfaceLabel";
            this.m_interfaceLabel.Size = new System.Drawing.Size(52, 13);
            this.m_interfaceLabel.TabIndex = 6;
            this.m_interfaceLabel.Text = "Interface:";
            // 
            // IOInterfaceEditDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(220, 137);
            this.Controls.Add(this.m_interfaceConfigGroupBox);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IOInterfaceEditDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Interface Config";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IOInterfaceEditDialog_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IOInterfaceEditDialog_KeyDown);
            this.Load += new System.EventHandler(this.IOInterfaceEditDialog_Load);
            this.m_interfaceConfigGroupBox.ResumeLayout(false);
            this.m_interfaceConfigGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_editInterfaceAddressNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
