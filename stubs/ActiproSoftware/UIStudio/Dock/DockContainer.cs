// Stand-in for the third-party ActiproSoftware UI library (UIStudio.Dock): the panel that holds a
// group of tool windows, with a caption bar (close, auto-hide/dock, float) and tabs.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    /// <summary>How a group of tool windows is shown.</summary>
    internal enum DockContainerMode
    {
        Docked,
        AutoHide,
        Floating
    }

    /// <summary>
    /// A group of tool windows: one shown at a time under a caption bar, the others reached by
    /// tabs below it. The dock manager docks it at an edge of the host form (with a splitter),
    /// hides it behind auto-hide tabs, or puts it in a floating window.
    /// </summary>
    internal sealed class DockContainer : Panel
    {
        private readonly DockManager m_dockManager;
        private readonly List<ToolWindow> m_windows = new List<ToolWindow>();
        private readonly ToolStrip m_header;
        private readonly ToolStripLabel m_caption;
        private readonly ToolStripButton m_pinButton;
        private readonly ToolStripButton m_floatButton;
        private readonly ToolStrip m_tabs;
        private readonly Panel m_body;
        private ToolWindow m_selected;
        internal DockContainerMode m_mode;
        internal DockStyle m_side;
        internal int m_extent;
        internal Splitter m_splitter;
        internal FloatingForm m_floatForm;
        internal readonly List<ToolStripButton> m_autoHideButtons = new List<ToolStripButton>();

        internal DockContainer(DockManager dockManager, DockStyle side, int extent)
        {
            m_dockManager = dockManager;
            m_side = side;
            m_extent = extent;

            m_header = new ToolStrip();
            m_header.GripStyle = ToolStripGripStyle.Hidden;
            m_header.CanOverflow = false;
            m_header.Dock = DockStyle.Top;
            m_caption = new ToolStripLabel();
            m_caption.Click += delegate { SelectedWindowAction(delegate(ToolWindow w) { m_dockManager.ActivateWindow(w, true); }); };
            ToolStripButton closeButton = new ToolStripButton("x");
            closeButton.Alignment = ToolStripItemAlignment.Right;
            closeButton.ToolTipText = "Close";
            closeButton.Click += delegate { SelectedWindowAction(delegate(ToolWindow w) { m_dockManager.CloseWindow(w); }); };
            m_pinButton = new ToolStripButton();
            m_pinButton.Alignment = ToolStripItemAlignment.Right;
            m_pinButton.Click += delegate { m_dockManager.TogglePin(this); };
            m_floatButton = new ToolStripButton("^");
            m_floatButton.Alignment = ToolStripItemAlignment.Right;
            m_floatButton.ToolTipText = "Float";
            m_floatButton.Click += delegate { m_dockManager.FloatContainer(this); };
            m_header.Items.AddRange(new ToolStripItem[] { m_caption, closeButton, m_pinButton, m_floatButton });

            m_tabs = new ToolStrip();
            m_tabs.GripStyle = ToolStripGripStyle.Hidden;
            m_tabs.Dock = DockStyle.Bottom;
            m_tabs.Visible = false;

            m_body = new Panel();
            m_body.Dock = DockStyle.Fill;

            // The body is added first so that it fills what the caption and tabs leave.
            Controls.Add(m_body);
            Controls.Add(m_tabs);
            Controls.Add(m_header);
        }

        internal IList<ToolWindow> Windows
        {
            get { return m_windows; }
        }

        internal ToolWindow Selected
        {
            get { return m_selected; }
        }

        /// <summary>The width (left/right) or height (top/bottom) it takes when docked.</summary>
        internal int Extent
        {
            get
            {
                if (m_mode != DockContainerMode.Docked)
                {
                    return m_extent;
                }
                return m_side == DockStyle.Left || m_side == DockStyle.Right ? Width : Height;
            }
        }

        internal ToolWindowState State
        {
            get
            {
                if (m_mode == DockContainerMode.AutoHide)
                {
                    return ToolWindowState.AutoHide;
                }
                if (m_mode == DockContainerMode.Floating)
                {
                    return ToolWindowState.Floating;
                }
                switch (m_side)
                {
                    case DockStyle.Left:
                        return ToolWindowState.DockedLeft;
                    case DockStyle.Top:
                        return ToolWindowState.DockedTop;
                    case DockStyle.Bottom:
                        return ToolWindowState.DockedBottom;
                    default:
                        return ToolWindowState.DockedRight;
                }
            }
        }

        internal void AddWindow(ToolWindow window)
        {
            m_windows.Add(window);
            window.m_container = this;
            window.Dock = DockStyle.Fill;
            window.Visible = m_selected == null;
            m_body.Controls.Add(window);
            if (m_selected == null)
            {
                m_selected = window;
            }
            RefreshTabs();
        }

        internal void RemoveWindow(ToolWindow window)
        {
            m_windows.Remove(window);
            m_body.Controls.Remove(window);
            window.m_container = null;
            if (m_selected == window)
            {
                m_selected = null;
                if (m_windows.Count > 0)
                {
                    Select(m_windows[0]);
                    return;
                }
            }
            RefreshTabs();
        }

        internal void Select(ToolWindow window)
        {
            m_selected = window;
            foreach (ToolWindow w in m_windows)
            {
                w.Visible = w == window;
            }
            RefreshTabs();
        }

        internal void RefreshWindow(ToolWindow window)
        {
            foreach (ToolStripButton button in m_autoHideButtons)
            {
                if (button.Tag == window)
                {
                    button.Text = window.Text;
                    button.Image = window.Image;
                }
            }
            RefreshTabs();
        }

        /// <summary>Builds the tabs (shown for two windows or more) and refreshes the caption bar.</summary>
        internal void RefreshTabs()
        {
            m_tabs.Items.Clear();
            foreach (ToolWindow window in m_windows)
            {
                ToolWindow tabWindow = window;
                ToolStripButton tab = new ToolStripButton(window.Text, window.Image);
                tab.Checked = window == m_selected;
                tab.Click += delegate { m_dockManager.ActivateWindow(tabWindow, true); };
                m_tabs.Items.Add(tab);
            }
            m_tabs.Visible = m_windows.Count > 1;

            m_caption.Text = m_selected == null ? string.Empty : m_selected.Text;
            m_caption.Image = m_selected == null ? null : m_selected.Image;
            m_pinButton.Text = m_mode == DockContainerMode.Docked ? "-" : "+";
            m_pinButton.ToolTipText = m_mode == DockContainerMode.Docked ? "Auto Hide" : "Dock";
            m_floatButton.Visible = m_mode != DockContainerMode.Floating;
            if (m_floatForm != null)
            {
                m_floatForm.Text = m_caption.Text;
            }
        }

        internal void ApplyRenderer(ToolStripRenderer renderer)
        {
            m_header.Renderer = renderer;
            m_tabs.Renderer = renderer;
        }

        private void SelectedWindowAction(System.Action<ToolWindow> action)
        {
            if (m_selected != null)
            {
                action(m_selected);
            }
        }
    }
}
