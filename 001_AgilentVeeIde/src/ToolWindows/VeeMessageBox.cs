/*
 * Shows text in a sizable tool-window dialog through a read-only rich text box that does not wrap
 * and scrolls in both directions instead.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

namespace Agilent.Vee.Ide.ToolWindows
{
	internal class VeeMessageBox : System.Windows.Forms.Form
	{
        RichTextBox m_textBox;

        public VeeMessageBox(string text, string caption)
		{
            m_textBox = new RichTextBox();
            m_textBox.Multiline = true;
            m_textBox.WordWrap = false;
            m_textBox.ScrollBars = RichTextBoxScrollBars.Both;
            m_textBox.Text = text;
            m_textBox.ReadOnly = true;
            Controls.Add(m_textBox);

			this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Text = "Details - "+caption;
			this.Icon = SystemIcons.Information;
		}

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);

            // The box is added without docking or anchoring, so it is refitted to the client area
            // after every resize.
            m_textBox.Bounds = this.ClientRectangle;
        }

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// VeeMessageBox
			// 
			this.ClientSize = new System.Drawing.Size(292, 260);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "VeeMessageBox";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
	}
}
