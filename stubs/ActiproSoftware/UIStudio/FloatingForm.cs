// Stand-in for the third-party ActiproSoftware UI library (UIStudio): the small owned window
// that holds a floating toolbar or a floating group of tool windows.
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio
{
    /// <summary>
    /// A tool-style window owned by the host form. Key bindings of the bar manager also work
    /// while one of these is active.
    /// </summary>
    internal sealed class FloatingForm : Form
    {
        private bool m_showPending;

        internal FloatingForm(Form owner, bool sizable)
        {
            FormBorderStyle = sizable ? FormBorderStyle.SizableToolWindow : FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Owner = owner;
            if (owner != null)
            {
                Location = new Point(owner.Left + 80, owner.Top + 80);
            }
        }

        /// <summary>
        /// Shows the window now when its owner is on screen, otherwise as soon as the owner
        /// shows; hides it at once.
        /// </summary>
        internal void SetShown(bool shown)
        {
            if (!shown)
            {
                m_showPending = false;
                Hide();
            }
            else if (Owner == null || Owner.Visible)
            {
                Show();
            }
            else if (!m_showPending)
            {
                m_showPending = true;
                Owner.VisibleChanged += HandleOwnerVisibleChanged;
            }
        }

        private void HandleOwnerVisibleChanged(object sender, System.EventArgs e)
        {
            if (Owner.Visible)
            {
                Owner.VisibleChanged -= HandleOwnerVisibleChanged;
                if (m_showPending && !IsDisposed)
                {
                    Show();
                }
                m_showPending = false;
            }
        }

        /// <summary>Whether the given form is the host or one of its floating windows.</summary>
        internal static bool BelongsTo(Form form, Form host)
        {
            return form != null && (form == host || (form is FloatingForm && form.Owner == host));
        }
    }
}
