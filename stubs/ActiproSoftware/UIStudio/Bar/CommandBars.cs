// Stand-in for the third-party ActiproSoftware UI library (UIStudio.Bar): the menu bar, dockable
// toolbars and popup menus, each shown by a Windows Forms MenuStrip, ToolStrip or
// ContextMenuStrip, and the areas along the host form's edges where toolbars dock in rows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.WinUICore;

namespace ActiproSoftware.UIStudio.Bar
{
    /// <summary>Where a dockable toolbar sits.</summary>
    public enum DockableToolBarPosition
    {
        Floating,
        Top,
        Left,
        Bottom,
        Right
    }

    /// <summary>A bar of command links, identified by its key.</summary>
    public abstract class CommandBar
    {
        private readonly string m_key;
        private readonly BarCommandLinkCollection m_commandLinks;
        private bool m_active = true;
        internal readonly ToolStrip m_strip;
        internal BarManager m_barManager;

        internal CommandBar(string key, ToolStrip strip)
        {
            m_key = key;
            m_strip = strip;
            m_strip.Name = key;
            m_commandLinks = new BarCommandLinkCollection(true, OnCommandLinksChanged);
        }

        /// <summary>Gets the key that names the bar.</summary>
        public string Key
        {
            get { return m_key; }
        }

        /// <summary>Gets the links shown on the bar.</summary>
        public BarCommandLinkCollection CommandLinks
        {
            get { return m_commandLinks; }
        }

        /// <summary>Gets or sets whether the bar is shown.</summary>
        public bool Active
        {
            get { return m_active; }
            set
            {
                if (m_active != value)
                {
                    m_active = value;
                    OnActiveChanged();
                }
            }
        }

        /// <summary>
        /// Redraws the bar; at the measure level its items are built anew from the links and the
        /// bar is laid out again.
        /// </summary>
        public void Invalidate(InvalidationLevels levels, InvalidationTypes types)
        {
            if (levels == InvalidationLevels.Measure)
            {
                Rebuild();
            }
            else
            {
                m_strip.Invalidate(types == InvalidationTypes.All);
            }
        }

        internal virtual void Rebuild()
        {
            BarItems.Rebuild(m_commandLinks, m_strip.Items, m_strip is MenuStrip || m_strip is ToolStripDropDown, m_strip is ToolStripDropDown);
        }

        internal virtual void OnCommandLinksChanged()
        {
            Rebuild();
        }

        internal virtual void OnActiveChanged()
        {
        }
    }

    /// <summary>
    /// A toolbar that docks in rows along an edge of the host form or floats in its own small
    /// window. Unless <see cref="HasOptionsButton"/> is False it ends with a drop-down that
    /// resets its links to <see cref="DefaultCommandLinks"/> and starts customizing.
    /// </summary>
    public class DockableToolBar : CommandBar
    {
        private readonly BarCommandLinkCollection m_defaultCommandLinks;
        private DefaultableBoolean m_hasOptionsButton = DefaultableBoolean.Default;
        private string m_text;
        internal DockableToolBarPosition m_position = DockableToolBarPosition.Top;
        internal int m_row = int.MaxValue;
        internal int m_column;
        internal Point m_floatingLocation = Point.Empty;
        internal ToolBarDockArea m_area;
        internal FloatingForm m_floatForm;

        /// <summary>Initializes a toolbar with the given key.</summary>
        public DockableToolBar(string key)
            : this(key, new ToolStrip())
        {
        }

        internal DockableToolBar(string key, ToolStrip strip)
            : base(key, strip)
        {
            m_text = key;
            m_defaultCommandLinks = new BarCommandLinkCollection(false, null);
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.Dock = DockStyle.None;
            strip.AutoSize = true;
            Rebuild();
        }

        /// <summary>Gets or sets the title shown when the toolbar floats.</summary>
        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                m_strip.Text = value;
                if (m_floatForm != null)
                {
                    m_floatForm.Text = value;
                }
            }
        }

        /// <summary>Gets or sets whether the options drop-down shows (Default shows it).</summary>
        public DefaultableBoolean HasOptionsButton
        {
            get { return m_hasOptionsButton; }
            set
            {
                m_hasOptionsButton = value;
                Rebuild();
            }
        }

        /// <summary>Gets the links that resetting the toolbar puts back.</summary>
        public BarCommandLinkCollection DefaultCommandLinks
        {
            get { return m_defaultCommandLinks; }
        }

        /// <summary>
        /// Docks the toolbar at an edge in the given row (rows count from the edge inward, below
        /// the menu bar at the top) and column, opening a new row there when
        /// <paramref name="requiresNewRow"/> is true; Floating puts it in its own window.
        /// </summary>
        public void DockTo(DockableToolBarPosition position, int row, int column, bool requiresNewRow)
        {
            m_position = position;
            m_row = row;
            m_column = column;
            if (m_barManager != null)
            {
                m_barManager.PlaceToolBar(this, requiresNewRow);
            }
        }

        internal virtual bool ShowsOptionsButton
        {
            get { return m_hasOptionsButton != DefaultableBoolean.False; }
        }

        internal override void Rebuild()
        {
            base.Rebuild();
            if (ShowsOptionsButton && m_barManager != null)
            {
                ToolStripDropDownButton options = new ToolStripDropDownButton();
                options.Alignment = ToolStripItemAlignment.Right;
                options.DropDownItems.Add(BarItems.CreatePlaceholder());
                options.DropDown.Opening += HandleOptionsOpening;
                m_strip.Items.Add(options);
            }
        }

        internal override void OnActiveChanged()
        {
            if (m_floatForm != null)
            {
                m_floatForm.SetShown(Active);
            }
            else
            {
                m_strip.Visible = Active;
                if (m_area != null)
                {
                    m_area.LayoutBars();
                }
            }
        }

        private void HandleOptionsOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ToolStripDropDown dropDown = (ToolStripDropDown)sender;
            dropDown.Items.Clear();
            ToolStripItem reset = dropDown.Items.Add("Reset Toolbar");
            reset.Enabled = m_defaultCommandLinks.Count > 0;
            reset.Click += delegate { ResetCommandLinks(); };
            ToolStripItem customize = dropDown.Items.Add("Customize...");
            customize.Enabled = m_barManager.CustomizeEnabled;
            customize.Click += delegate { m_barManager.CustomizeMode = BarCustomizeMode.Default; };
        }

        /// <summary>Puts back new links to the commands of the default links.</summary>
        private void ResetCommandLinks()
        {
            CommandLinks.Clear();
            foreach (BarCommandLink defaultLink in m_defaultCommandLinks)
            {
                BarCommandLink link = defaultLink.CommandCore.CreateCommandLink();
                link.BeginAGroup = defaultLink.BeginAGroup;
                CommandLinks.Add(link);
            }
        }
    }

    /// <summary>The host form's main menu, a MenuStrip docked along the top of the form, outside the toolbars.</summary>
    public class MenuBar : DockableToolBar
    {
        internal MenuBar(string key)
            : base(key, new MenuStrip())
        {
            m_strip.Dock = DockStyle.Top;
            // The commands of the top-level links update their state as the menu is entered.
            ((MenuStrip)m_strip).MenuActivate += delegate { BarItems.UpdateStates(CommandLinks); };
        }

        internal override bool ShowsOptionsButton
        {
            get { return false; }
        }
    }

    /// <summary>A context menu of command links, shown at a point over a control.</summary>
    public class PopupMenu : CommandBar
    {
        /// <summary>Initializes a context menu of a bar manager.</summary>
        public PopupMenu(BarManager barManager, string key)
            : base(key, new ContextMenuStrip())
        {
            m_barManager = barManager;
        }

        /// <summary>
        /// Updates the state of each command in the menu and shows it at a point given in the
        /// control's coordinates.
        /// </summary>
        public void Show(Control control, Point point)
        {
            BarItems.UpdateStates(CommandLinks);
            Rebuild();
            if (m_barManager != null && m_barManager.Renderer != null)
            {
                m_strip.Renderer = m_barManager.Renderer.m_toolStripRenderer;
            }
            ((ContextMenuStrip)m_strip).Show(control, point);
        }

        internal override void OnCommandLinksChanged()
        {
            // Built when shown; rebuilt now only while open.
            if (m_strip.Visible)
            {
                Rebuild();
            }
        }
    }

    /// <summary>
    /// A strip along one edge of the host form holding docked toolbars in rows, each row left
    /// to right (top to bottom on the side edges) by column.
    /// </summary>
    internal sealed class ToolBarDockArea : Panel
    {
        private readonly DockableToolBarPosition m_position;
        private readonly List<DockableToolBar> m_bars = new List<DockableToolBar>();
        private bool m_inLayout;

        internal ToolBarDockArea(DockableToolBarPosition position)
        {
            m_position = position;
            switch (position)
            {
                case DockableToolBarPosition.Left:
                    Dock = DockStyle.Left;
                    break;
                case DockableToolBarPosition.Right:
                    Dock = DockStyle.Right;
                    break;
                case DockableToolBarPosition.Bottom:
                    Dock = DockStyle.Bottom;
                    break;
                default:
                    Dock = DockStyle.Top;
                    break;
            }
            Size = Size.Empty;
        }

        private bool Vertical
        {
            get { return m_position == DockableToolBarPosition.Left || m_position == DockableToolBarPosition.Right; }
        }

        internal IList<DockableToolBar> Bars
        {
            get { return m_bars; }
        }

        internal void AddBar(DockableToolBar bar)
        {
            m_bars.Add(bar);
            bar.m_area = this;
            ToolStrip strip = bar.m_strip;
            strip.LayoutStyle = Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            strip.Visible = bar.Active;
            Controls.Add(strip);
            strip.SizeChanged += HandleStripSizeChanged;
            LayoutBars();
        }

        internal void RemoveBar(DockableToolBar bar)
        {
            m_bars.Remove(bar);
            bar.m_area = null;
            bar.m_strip.SizeChanged -= HandleStripSizeChanged;
            Controls.Remove(bar.m_strip);
            LayoutBars();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            LayoutBars();
        }

        private void HandleStripSizeChanged(object sender, EventArgs e)
        {
            LayoutBars();
        }

        /// <summary>Places the shown toolbars row by row and sizes the area to hold them.</summary>
        internal void LayoutBars()
        {
            if (m_inLayout)
            {
                return;
            }
            m_inLayout = true;
            try
            {
                List<DockableToolBar> shown = m_bars.FindAll(delegate(DockableToolBar b) { return b.Active; });
                shown.Sort(delegate(DockableToolBar a, DockableToolBar b)
                {
                    int byRow = a.m_row.CompareTo(b.m_row);
                    return byRow != 0 ? byRow : a.m_column.CompareTo(b.m_column);
                });
                int across = 0;
                int rowDepth = 0;
                int depth = 0;
                int row = int.MinValue;
                foreach (DockableToolBar bar in shown)
                {
                    if (bar.m_row != row)
                    {
                        depth += rowDepth;
                        across = 0;
                        rowDepth = 0;
                        row = bar.m_row;
                    }
                    ToolStrip strip = bar.m_strip;
                    strip.Location = Vertical ? new Point(depth, across) : new Point(across, depth);
                    across += Vertical ? strip.Height : strip.Width;
                    rowDepth = Math.Max(rowDepth, Vertical ? strip.Width : strip.Height);
                }
                depth += rowDepth;
                if (Vertical)
                {
                    Width = depth;
                }
                else
                {
                    Height = depth;
                }
            }
            finally
            {
                m_inLayout = false;
            }
        }
    }
}
