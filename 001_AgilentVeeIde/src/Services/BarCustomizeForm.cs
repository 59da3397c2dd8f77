using System;
using System.Drawing;
using System.Windows.Forms;
using aBar = ActiproSoftware.UIStudio.Bar;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The dialog shown while the command bars are customized: a check box per toolbar shows or
    /// hides it, the link last clicked on a bar is named, and closing the dialog ends the
    /// customize mode.
    /// </summary>
    internal class BarCustomizeForm : Form
    {
        private aBar.BarManager m_barManager;
        private CheckedListBox m_toolBarList;
        private Label m_selectedLinkLabel;

        /// <summary>
        /// Lists the toolbars of the bar manager, the main menu bar excepted.
        /// </summary>
        internal BarCustomizeForm(aBar.BarManager barManager)
        {
            m_barManager = barManager;

            Text = "Customize";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 240);

            m_toolBarList = new CheckedListBox();
            m_toolBarList.Dock = DockStyle.Fill;
            m_toolBarList.CheckOnClick = true;
            foreach (aBar.DockableToolBar toolBar in barManager.DockableToolBars)
            {
                if (toolBar.Key != barManager.MenuBar.Key)
                {
                    m_toolBarList.Items.Add(new ToolBarItem(toolBar), toolBar.Active);
                }
            }
            m_toolBarList.ItemCheck += new ItemCheckEventHandler(HandleToolBarItemCheck);

            m_selectedLinkLabel = new Label();
            m_selectedLinkLabel.Dock = DockStyle.Bottom;

            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Dock = DockStyle.Bottom;
            closeButton.Click += delegate { Close(); };
            CancelButton = closeButton;

            Controls.Add(m_toolBarList);
            Controls.Add(m_selectedLinkLabel);
            Controls.Add(closeButton);
        }

        /// <summary>
        /// Names the link that was clicked on a bar while customizing.
        /// </summary>
        internal void UpdateSelectedCommandLink(aBar.BarCommandLink commandLink)
        {
            m_selectedLinkLabel.Text = commandLink == null ? String.Empty : commandLink.CommandCore.FullName;
        }

        /// <summary>
        /// Ends the customize mode when the dialog closes.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            m_barManager.CustomizeMode = aBar.BarCustomizeMode.None;
        }

        private void HandleToolBarItemCheck(object sender, ItemCheckEventArgs e)
        {
            ((ToolBarItem)m_toolBarList.Items[e.Index]).ToolBar.Active = e.NewValue == CheckState.Checked;
        }

        /// <summary>
        /// A toolbar in the list, shown by its text.
        /// </summary>
        private sealed class ToolBarItem
        {
            internal readonly aBar.DockableToolBar ToolBar;

            internal ToolBarItem(aBar.DockableToolBar toolBar)
            {
                ToolBar = toolBar;
            }

            public override string ToString()
            {
                return ToolBar.Text;
            }
        }
    }
}
