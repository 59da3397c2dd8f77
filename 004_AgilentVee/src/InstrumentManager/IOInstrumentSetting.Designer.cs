using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace Agilent.Vee.InstrumentManager
{
    partial class IOInstrumentSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox m_findInstrumentGroupBox;
        private System.Windows.Forms.RadioButton m_radioDetectOnly;
        private System.Windows.Forms.RadioButton m_radioDetectN;
        private System.Windows.Forms.GroupBox m_instrumentIdentifyGroupBox;
        private System.Windows.Forms.CheckBox m_checkIDNBox;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_findInstrumentGroupBox = new System.Windows.Forms.GroupBox();
            this.m_radioDetectN = new System.Windows.Forms.RadioButton();
            this.m_radioDetectOnly = new System.Windows.Forms.RadioButton();
            this.m_instrumentIdentifyGroupBox = new System.Windows.Forms.GroupBox();
            this.m_checkIDNBox = new System.Windows.Forms.CheckBox();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_findInstrumentGroupBox.SuspendLayout();
            this.m_instrumentIdentifyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_findInstrumentGroupBox
            // 
            this.m_findInstrumentGroupBox.Controls.Add(this.m_radioDetectN);
            this.m_findInstrumentGroupBox.Controls.Add(this.m_radioDetectOnly);
            this.m_findInstrumentGroupBox.Location = new System.Drawing.Point(12, 12);
            this.m_findInstrumentGroupBox.Name = "m_findInstrumentGroupBox";
            this.m_findInstrumentGroupBox.Size = new System.Drawing.Size(314, 67);
            this.m_findInstrumentGroupBox.TabIndex = 0;
            this.m_findInstrumentGroupBox.TabStop = false;
            this.m_findInstrumentGroupBox.Text = "Find Instruments";
            // 
            // m_radioDetectN
            // 
            this.m_radioDetectN.AutoSize = true;
            this.m_radioDetectN.Location = new System.Drawing.Point(6, 42);
            this.m_radioDetectN.Name = "m_radioDetectN";
            this.m_radioDetectN.Size = new System.Drawing.Size(297, 17);
            this.m_radioDetectN.TabIndex = 1;
            this.m_radioDetectN.TabStop = true;
            this.m_radioDetectN.Text = "Detect, identify, and configure drivers for each instrument.";
            this.m_radioDetectN.UseVisualStyleBackColor = true;
            // 
            // m_radioDetectOnly
            // 
            this.m_radioDetectOnly.AutoSize = true;
            this.m_radioDetectOnly.Location = new System.Drawing.Point(6, 19);
            this.m_radioDetectOnly.Name = "m_radioDetectOnly";
            this.m_radioDetectOnly.Size = new System.Drawing.Size(82, 17);
            this.m_radioDetectOnly.TabIndex = 0;
            this.m_radioDetectOnly.TabStop = true;
            this.m_radioDetectOnly.Text = "Detect only.";
            this.m_radioDetectOnly.UseVisualStyleBackColor = true;
            // 
            // m_instrumentIdentifyGroupBox
            // 
            this.m_instrumentIdentifyGroupBox.Controls.Add(this.m_checkIDNBox);
            this.m_instrumentIdentifyGroupBox.Location = new System.Drawing.Point(12, 85);
            this.m_instrumentIdentifyGroupBox.Name = "m_instrumentIdentifyGroupBox";
            this.m_instrumentIdentifyGroupBox.Size = new System.Drawing.Size(314, 49);
            this.m_instrumentIdentifyGroupBox.TabIndex = 1;
            this.m_instrumentIdentifyGroupBox.TabStop = false;
            this.m_instrumentIdentifyGroupBox.Text = "Instrument Identification";
            // 
            // m_checkIDNBox
            // 
            this.m_checkIDNBox.AutoSize = true;
            this.m_checkIDNBox.Location = new System.Drawing.Point(7, 20);
            this.m_checkIDNBox.Name = "m_checkIDNBox";
            this.m_checkIDNBox.Size = new System.Drawing.Size(252, 17);
            this.m_checkIDNBox.TabIndex = 0;
            this.m_checkIDNBox.Text = "Ask before sending \"*IDN?\" to each instrument.";
            this.m_checkIDNBox.UseVisualStyleBackColor = true;
            // 
            // m_okButton
            // 
            this.m_okButton.Location = new System.Drawing.Point(69, 146);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 2;
            this.m_okButton.Text = "&OK";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(194, 146);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 3;
            this.m_cancelButton.Text = "&Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // IOInstrumentSetting
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(338, 176);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_instrumentIdentifyGroupBox);
            this.Controls.Add(this.m_findInstrumentGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IOInstrumentSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Auto Discovery Settings";
            this.m_findInstrumentGroupBox.ResumeLayout(false);
            this.m_findInstrumentGroupBox.PerformLayout();
            this.m_instrumentIdentifyGroupBox.ResumeLayout(false);
            this.m_instrumentIdentifyGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
