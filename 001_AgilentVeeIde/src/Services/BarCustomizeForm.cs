using System;
using System.Windows.Forms;

using aBar = ActiproSoftware.UIStudio.Bar;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The dialog shown while the command bars are customized: it shows or hides each toolbar
    /// and edits the link last clicked on a bar (its group separator and whether it shows).
    /// Closing it ends the customize mode.
    /// </summary>
    internal class BarCustomizeForm : Form
    {
        private aBar.BarManager m_barManager;
        private aBar.BarCommandLink m_selectedLink;
        private bool m_updating;

        /// <summary>
        /// Initializes the dialog for the bars of a bar manager; the main menu bar is not listed.
        /// </summary>
        internal BarCustomizeForm(aBar.BarManager barManager)
        {
            m_barManager = barManager;
            InitializeComponent();

            foreach (aBar.DockableToolBar toolBar in m_barManager.DockableToolBars)
            {
                if (toolBar != m_barManager.MenuBar)
                    m_toolbarList.Items.Add(new ToolBarItem(toolBar), toolBar.Active);
            }
            UpdateSelectedCommandLink(null);
        }

        /// <summary>
        /// Shows the link clicked on a bar while customizing; null clears the selection.
        /// </summary>
        internal void UpdateSelectedCommandLink(aBar.BarCommandLink link)
        {
            m_selectedLink = link;
            m_updating = true;
            m_linkGroup.Enabled = link != null;
            m_linkLabel.Text = link != null ? link.CommandCore.Text.Replace("&", "") : string.Empty;
            m_beginGroupCheckBox.Checked = link != null && link.BeginAGroup;
            m_visibleCheckBox.Checked = link != null && link.Visible;
            m_updating = false;
        }

        /// <summary>
        /// Ends the customize mode when the dialog closes.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            m_barManager.CustomizeMode = aBar.BarCustomizeMode.None;
        }

        void HandleToolbarListItemCheck(object sender, ItemCheckEventArgs e)
        {
            ((ToolBarItem)m_toolbarList.Items[e.Index]).ToolBar.Active = e.NewValue == CheckState.Checked;
        }

        void HandleBeginGroupCheckedChanged(object sender, EventArgs e)
        {
            if (!m_updating && m_selectedLink != null)
                m_selectedLink.BeginAGroup = m_beginGroupCheckBox.Checked;
        }

        void HandleVisibleCheckedChanged(object sender, EventArgs e)
        {
            if (!m_updating && m_selectedLink != null)
                m_selectedLink.Visible = m_visibleCheckBox.Checked;
        }

        /// <summary>
        /// A toolbar in the list, shown by its title.
        /// </summary>
        class ToolBarItem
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

        #region Windows Form Designer generated code

        private Label m_toolbarsLabel;
        private CheckedListBox m_toolbarList;
        private GroupBox m_linkGroup;
        private Label m_linkLabel;
        private CheckBox m_beginGroupCheckBox;
        private CheckBox m_visibleCheckBox;
        private Button m_closeButton;

        private void InitializeComponent()
        {
            this.m_toolbarsLabel = new Label();
            this.m_toolbarList = new CheckedListBox();
            this.m_linkGroup = new GroupBox();
            this.m_linkLabel = new Label();
            this.m_beginGroupCheckBox = new CheckBox();
            this.m_visibleCheckBox = new CheckBox();
            this.m_closeButton = new Button();
            this.m_linkGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolbarsLabel
            // 
            this.m_toolbarsLabel.AutoSize = true;
            this.m_toolbarsLabel.Location = new System.Drawing.Point(12, 9);
            this.m_toolbarsLabel.Name = "m_toolbarsLabel";
            this.m_toolbarsLabel.Text = "Tool&bars:";
            // 
            // m_toolbarList
            // 
            this.m_toolbarList.CheckOnClick = true;
            this.m_toolbarList.Location = new System.Drawing.Point(12, 27);
            this.m_toolbarList.Name = "m_toolbarList";
            this.m_toolbarList.Size = new System.Drawing.Size(200, 94);
            this.m_toolbarList.TabIndex = 0;
            this.m_toolbarList.ItemCheck += new ItemCheckEventHandler(this.HandleToolbarListItemCheck);
            // 
            // m_linkGroup
            // 
            this.m_linkGroup.Controls.Add(this.m_linkLabel);
            this.m_linkGroup.Controls.Add(this.m_beginGroupCheckBox);
            this.m_linkGroup.Controls.Add(this.m_visibleCheckBox);
            this.m_linkGroup.Location = new System.Drawing.Point(224, 21);
            this.m_linkGroup.Name = "m_linkGroup";
            this.m_linkGroup.Size = new System.Drawing.Size(200, 100);
            this.m_linkGroup.TabIndex = 1;
            this.m_linkGroup.Text = "Selected command";
            // 
            // m_linkLabel
            // 
            this.m_linkLabel.AutoEllipsis = true;
            this.m_linkLabel.Location = new System.Drawing.Point(8, 20);
            this.m_linkLabel.Name = "m_linkLabel";
            this.m_linkLabel.Size = new System.Drawing.Size(184, 18);
            // 
            // m_beginGroupCheckBox
            // 
            this.m_beginGroupCheckBox.AutoSize = true;
            this.m_beginGroupCheckBox.Location = new System.Drawing.Point(8, 44);
            this.m_beginGroupCheckBox.Name = "m_beginGroupCheckBox";
            this.m_beginGroupCheckBox.TabIndex = 0;
            this.m_beginGroupCheckBox.Text = "Begin a &group";
            this.m_beginGroupCheckBox.CheckedChanged += new EventHandler(this.HandleBeginGroupCheckedChanged);
            // 
            // m_visibleCheckBox
            // 
            this.m_visibleCheckBox.AutoSize = true;
            this.m_visibleCheckBox.Location = new System.Drawing.Point(8, 68);
            this.m_visibleCheckBox.Name = "m_visibleCheckBox";
            this.m_visibleCheckBox.TabIndex = 1;
            this.m_visibleCheckBox.Text = "&Visible";
            this.m_visibleCheckBox.CheckedChanged += new EventHandler(this.HandleVisibleCheckedChanged);
            // 
            // m_closeButton
            // 
            this.m_closeButton.DialogResult = DialogResult.Cancel;
            this.m_closeButton.Location = new System.Drawing.Point(349, 133);
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.Size = new System.Drawing.Size(75, 23);
            this.m_closeButton.TabIndex = 2;
            this.m_closeButton.Text = "Close";
            this.m_closeButton.Click += delegate { this.Close(); };
            // 
            // BarCustomizeForm
            // 
            this.CancelButton = this.m_closeButton;
            this.ClientSize = new System.Drawing.Size(436, 168);
            this.Controls.Add(this.m_toolbarsLabel);
            this.Controls.Add(this.m_toolbarList);
            this.Controls.Add(this.m_linkGroup);
            this.Controls.Add(this.m_closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "BarCustomizeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Customize";
            this.m_linkGroup.ResumeLayout(false);
            this.m_linkGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
