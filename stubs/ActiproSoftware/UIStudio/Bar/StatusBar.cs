// Stand-in for the third-party ActiproSoftware UI library (UIStudio.Bar): the status bar with
// label and progress-bar panels and their mouse events, shown by a Windows Forms StatusStrip.
using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.UIStudio.Bar
{
    /// <summary>Draws a status bar.</summary>
    public abstract class StatusBarRenderer
    {
        internal StatusBarRenderer()
        {
        }

        /// <summary>Gets the font of the panels.</summary>
        public Font StatusBarPanelDefaultFont
        {
            get { return SystemFonts.StatusFont ?? Control.DefaultFont; }
        }

        internal ToolStripRenderer CreateToolStripRenderer()
        {
            return new PanelRenderer();
        }

        /// <summary>Fills the panels that have a background fill of their own.</summary>
        private sealed class PanelRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderLabelBackground(e);
                StatusBarPanel panel = e.Item.Tag as StatusBarPanel;
                if (panel != null && panel.BackgroundFill != null)
                {
                    using (SolidBrush brush = new SolidBrush(panel.BackgroundFill.Color))
                    {
                        e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Bounds.Size));
                    }
                }
            }
        }
    }

    /// <summary>Draws a status bar in the Visual Studio 2005 style.</summary>
    public class VisualStudio2005StatusBarRenderer : StatusBarRenderer
    {
        /// <summary>Initializes the renderer.</summary>
        public VisualStudio2005StatusBarRenderer()
        {
        }
    }

    /// <summary>When a label panel reports clicks.</summary>
    public enum StatusBarLabelPanelLinkBehavior
    {
        None,
        LinkOnClick
    }

    /// <summary>
    /// A status bar docked at the bottom of its parent; its panels are items of a StatusStrip
    /// that fills it, so panel positions are also positions in the status bar.
    /// </summary>
    public class StatusBar : Control
    {
        private readonly StatusStrip m_strip;
        private readonly StatusBarPanelCollection m_panels;
        private StatusBarRenderer m_renderer;

        /// <summary>Occurs when a panel that reports clicks is clicked.</summary>
        public event StatusBarPanelMouseEventHandler StatusBarPanelClick;

        /// <summary>Initializes an empty status bar.</summary>
        public StatusBar()
        {
            m_strip = new StatusStrip();
            m_strip.Dock = DockStyle.Fill;
            m_strip.SizingGrip = false;
            m_strip.ShowItemToolTips = true;
            Dock = DockStyle.Bottom;
            Height = m_strip.Height;
            Controls.Add(m_strip);
            m_panels = new StatusBarPanelCollection(this);
        }

        /// <summary>Gets the panels.</summary>
        public StatusBarPanelCollection Panels
        {
            get { return m_panels; }
        }

        /// <summary>Gets or sets the renderer, which also gives the panels their font.</summary>
        public StatusBarRenderer Renderer
        {
            get { return m_renderer; }
            set
            {
                m_renderer = value;
                if (value != null)
                {
                    m_strip.Renderer = value.CreateToolStripRenderer();
                    m_strip.Font = value.StatusBarPanelDefaultFont;
                }
            }
        }

        internal void AddPanel(StatusBarPanel panel)
        {
            m_strip.Items.Add(panel.m_item);
            panel.m_item.MouseUp += HandlePanelMouseUp;
        }

        private void HandlePanelMouseUp(object sender, MouseEventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            StatusBarPanel panel = (StatusBarPanel)item.Tag;
            StatusBarLabelPanel labelPanel = panel as StatusBarLabelPanel;
            if (labelPanel != null && labelPanel.LinkBehavior != StatusBarLabelPanelLinkBehavior.LinkOnClick)
            {
                return;
            }
            StatusBarPanelMouseEventHandler handler = StatusBarPanelClick;
            if (handler != null)
            {
                handler(this, new StatusBarPanelMouseEventArgs(panel, e.Button, e.Clicks,
                    item.Bounds.X + e.X, item.Bounds.Y + e.Y, e.Delta));
            }
        }
    }

    /// <summary>The panels of a status bar.</summary>
    public class StatusBarPanelCollection
    {
        private readonly StatusBar m_statusBar;

        internal StatusBarPanelCollection(StatusBar statusBar)
        {
            m_statusBar = statusBar;
        }

        /// <summary>Adds panels in order.</summary>
        public void AddRange(StatusBarPanel[] panels)
        {
            foreach (StatusBarPanel panel in panels)
            {
                m_statusBar.AddPanel(panel);
            }
        }
    }

    /// <summary>A panel of a status bar, shown by one StatusStrip item.</summary>
    public abstract class StatusBarPanel
    {
        internal readonly ToolStripItem m_item;
        private StatusBarPanelAutoSize m_autoSize = StatusBarPanelAutoSize.None;
        private SolidColorBackgroundFill m_backgroundFill;
        private SimpleBorder m_border;
        private bool m_visible = true;

        internal StatusBarPanel(ToolStripItem item)
        {
            m_item = item;
            m_item.Tag = this;
            m_item.AutoSize = false;
            m_item.Width = 100;
        }

        /// <summary>
        /// Gets or sets how the width is found: fixed (None), from the contents, or sharing the
        /// room left (Spring).
        /// </summary>
        public StatusBarPanelAutoSize AutoSize
        {
            get { return m_autoSize; }
            set
            {
                m_autoSize = value;
                m_item.AutoSize = value == StatusBarPanelAutoSize.Contents;
                ToolStripStatusLabel label = m_item as ToolStripStatusLabel;
                if (label != null)
                {
                    label.Spring = value == StatusBarPanelAutoSize.Spring;
                }
            }
        }

        /// <summary>Gets or sets the width used when the size is fixed.</summary>
        public int Width
        {
            get { return m_item.Width; }
            set { m_item.Width = value; }
        }

        /// <summary>Gets or sets whether the panel is shown.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                m_visible = value;
                m_item.Available = value;
            }
        }

        /// <summary>Gets or sets whether the panel is drawn as enabled.</summary>
        public bool Enabled
        {
            get { return m_item.Enabled; }
            set { m_item.Enabled = value; }
        }

        /// <summary>Gets or sets the text.</summary>
        public string Text
        {
            get { return m_item.Text; }
            set { m_item.Text = value; }
        }

        /// <summary>Gets or sets the tool tip text.</summary>
        public string ToolTipText
        {
            get { return m_item.ToolTipText; }
            set { m_item.ToolTipText = value; }
        }

        /// <summary>Gets or sets the text colour.</summary>
        public Color ForeColor
        {
            get { return m_item.ForeColor; }
            set { m_item.ForeColor = value; }
        }

        /// <summary>Gets or sets the fill drawn behind the panel; null leaves the bar's own.</summary>
        public SolidColorBackgroundFill BackgroundFill
        {
            get { return m_backgroundFill; }
            set
            {
                m_backgroundFill = value;
                Invalidate();
            }
        }

        /// <summary>Gets or sets the border drawn around the panel.</summary>
        public SimpleBorder Border
        {
            get { return m_border; }
            set
            {
                m_border = value;
                ToolStripStatusLabel label = m_item as ToolStripStatusLabel;
                if (label != null)
                {
                    bool none = value == null || value.Style == SimpleBorderStyle.None;
                    label.BorderSides = none ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.All;
                    label.BorderStyle = value != null && value.Style == SimpleBorderStyle.Etched ? Border3DStyle.Etched : Border3DStyle.Flat;
                }
            }
        }

        /// <summary>Puts back the bar's own text colour.</summary>
        public void ResetForeColor()
        {
            m_item.ForeColor = Color.Empty;
        }

        /// <summary>Removes the panel's own background fill.</summary>
        public void ResetBackgroundFill()
        {
            BackgroundFill = null;
        }

        /// <summary>
        /// Redraws the panel while its status bar shows; a hidden one is drawn whole, with the
        /// panel's new state, when it shows again (under Mono, invalidating the hidden strip on
        /// every idle stalls the message loop).
        /// </summary>
        public void Invalidate()
        {
            if (m_item.Owner != null && m_item.Owner.Visible)
            {
                m_item.Invalidate();
            }
        }
    }

    /// <summary>A panel showing text and an image.</summary>
    public class StatusBarLabelPanel : StatusBarPanel
    {
        private StatusBarLabelPanelLinkBehavior m_linkBehavior = StatusBarLabelPanelLinkBehavior.None;

        /// <summary>Initializes an empty label panel.</summary>
        public StatusBarLabelPanel()
            : base(new ToolStripStatusLabel())
        {
            m_item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
        }

        /// <summary>Gets or sets the image.</summary>
        public Image Image
        {
            get { return m_item.Image; }
            set { m_item.Image = value; }
        }

        /// <summary>Gets or sets whether the image is scaled to the panel's height.</summary>
        public bool ImageSizeToFit
        {
            get { return m_item.ImageScaling == ToolStripItemImageScaling.SizeToFit; }
            set { m_item.ImageScaling = value ? ToolStripItemImageScaling.SizeToFit : ToolStripItemImageScaling.None; }
        }

        /// <summary>Gets or sets whether clicks on the panel are reported (LinkOnClick).</summary>
        public StatusBarLabelPanelLinkBehavior LinkBehavior
        {
            get { return m_linkBehavior; }
            set { m_linkBehavior = value; }
        }
    }

    /// <summary>A panel showing a progress bar from 0 to 100.</summary>
    public class StatusBarProgressBarPanel : StatusBarPanel
    {
        /// <summary>Initializes a progress-bar panel.</summary>
        public StatusBarProgressBarPanel()
            : base(new ToolStripProgressBar())
        {
        }

        private ToolStripProgressBar ProgressBar
        {
            get { return (ToolStripProgressBar)m_item; }
        }

        /// <summary>Gets or sets the amount one step advances the bar.</summary>
        public int Step
        {
            get { return ProgressBar.Step; }
            set { ProgressBar.Step = value; }
        }

        /// <summary>Gets or sets the position of the bar.</summary>
        public int Value
        {
            get { return ProgressBar.Value; }
            set { ProgressBar.Value = value; }
        }
    }

    /// <summary>Data of a mouse event on a status bar panel; the location is in status bar coordinates.</summary>
    public class StatusBarPanelMouseEventArgs : MouseEventArgs
    {
        private readonly StatusBarPanel m_panel;

        /// <summary>Initializes the data.</summary>
        public StatusBarPanelMouseEventArgs(StatusBarPanel panel, MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
            m_panel = panel;
        }

        /// <summary>Gets the panel.</summary>
        public StatusBarPanel Panel
        {
            get { return m_panel; }
        }
    }

    /// <summary>Handles a status bar panel mouse event.</summary>
    public delegate void StatusBarPanelMouseEventHandler(object sender, StatusBarPanelMouseEventArgs e);
}
