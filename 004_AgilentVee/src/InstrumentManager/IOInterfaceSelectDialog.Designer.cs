using System;
using System.Windows.Forms;
namespace Agilent.Vee.InstrumentManager
{
    partial class IOInterfaceSelectDialog
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.GroupBox m_interfaceGroupBox;
        private System.Windows.Forms.ComboBox m_busTypeEnumComboBox;
        private System.Windows.Forms.Label label1;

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
            this.m_interfaceGroupBox = new System.Windows.Forms.GroupBox();
            this.m_busTypeEnumComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_interfaceGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_okButton
            // 
            this.m_okButton.Location = new System.Drawing.Point(10, 54);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 1;
            this.m_okButton.Text = "&OK";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.ok_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(112, 54);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 3;
            this.m_cancelButton.Text = "&Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            this.m_cancelButton.Click += new System.EventHandler(this.cancel_Click);
            // 
            // m_interfaceGroupBox
            // 
            this.m_interfaceGroupBox.Controls.Add(this.m_busTypeEnumComboBox);
            this.m_interfaceGroupBox.Controls.Add(this.label1);
            this.m_interfaceGroupBox.Location = new System.Drawing.Point(10, 5);
            this.m_interfaceGroupBox.Name = "m_interfaceGroupBox";
            this.m_interfaceGroupBox.Size = new System.Drawing.Size(177, 43);
            this.m_interfaceGroupBox.TabIndex = 4;
            this.m_interfaceGroupBox.TabStop = false;
            // 
            // m_busTypeEnumComboBox
            // 
            this.m_busTypeEnumComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_busTypeEnumComboBox.FormattingEnabled = true;
            this.m_busTypeEnumComboBox.Location = new System.Drawing.Point(91, 13);
            this.m_busTypeEnumComboBox.Name = "m_busTypeEnumComboBox";
            this.m_busTypeEnumComboBox.Size = new System.Drawing.Size(75, 21);
            this.m_busTypeEnumComboBox.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Interface Type:";
            // 
            // IOInterfaceSelectDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(199, 84);
            this.Controls.Add(this.m_interfaceGroupBox);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IOInterfaceSelectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Interface/Device";
            this.m_interfaceGroupBox.ResumeLayout(false);
            this.m_interfaceGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
