// Stand-in for the third-party ActiproSoftware UI library (UIStudio.Dock): tool windows, the
// tabbed window they derive from, and their events, as the project's code calls them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    /// <summary>Something a tool window can be docked against: the dock manager or a tool window.</summary>
    public interface IDockObject
    {
    }

    /// <summary>
    /// Where a tool window goes relative to its target: attached as a tab, or against one of
    /// the target's edges, inside (Inner) or outside (Outer) the windows already docked there.
    /// </summary>
    public enum DockOperationType
    {
        None,
        Attach,
        LeftInner,
        TopInner,
        RightInner,
        BottomInner,
        LeftOuter,
        TopOuter,
        RightOuter,
        BottomOuter
    }

    /// <summary>Where a tool window is.</summary>
    public enum ToolWindowState
    {
        Closed,
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom,
        AutoHide,
        Floating
    }

    /// <summary>A window that the dock manager shows in a tabbed group.</summary>
    public class TabbedMdiWindow : ContainerControl
    {
        internal TabbedMdiWindow()
        {
        }
    }

    /// <summary>
    /// A window of the host form holding one child control. It is closed until activated or
    /// placed by a layout; then it docks at an edge of the host form (tabbed with the windows
    /// already there), auto-hides behind a tab on that edge, or floats in its own window.
    /// </summary>
    public class ToolWindow : TabbedMdiWindow, IDockObject
    {
        private readonly DockManager m_dockManager;
        private readonly string m_key;
        private Image m_image;
        private Point m_floatingLocation = Point.Empty;
        private Size m_floatingSize = new Size(300, 300);
        internal DockContainer m_container;
        internal DockContainer m_lastContainer;
        internal DockContainerMode m_lastMode = DockContainerMode.Docked;
        internal DockStyle m_lastSide = DockStyle.Right;
        internal int m_lastExtent = 250;
        internal bool m_initialized;

        /// <summary>Initializes a closed tool window of a dock manager, keyed by <paramref name="key"/>.</summary>
        public ToolWindow(DockManager dockManager, string key, string text, Image image, Control childControl)
        {
            m_dockManager = dockManager;
            m_key = key;
            m_image = image;
            Text = text;
            if (childControl != null)
            {
                Controls.Add(childControl);
            }
            dockManager.Register(this);
        }

        internal string Key
        {
            get { return m_key; }
        }

        /// <summary>Gets or sets the image shown on its tabs.</summary>
        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                if (m_container != null)
                {
                    m_container.RefreshWindow(this);
                }
            }
        }

        /// <summary>Gets or sets the screen location used when the window floats.</summary>
        public Point FloatingLocation
        {
            get { return FloatForm != null ? FloatForm.Location : m_floatingLocation; }
            set
            {
                m_floatingLocation = value;
                if (FloatForm != null)
                {
                    FloatForm.Location = value;
                }
            }
        }

        /// <summary>Gets or sets the size used when the window floats.</summary>
        public Size FloatingSize
        {
            get { return FloatForm != null ? FloatForm.Size : m_floatingSize; }
            set
            {
                m_floatingSize = value;
                if (FloatForm != null)
                {
                    FloatForm.Size = value;
                }
            }
        }

        /// <summary>Gets where the window is.</summary>
        public ToolWindowState State
        {
            get { return m_container == null ? ToolWindowState.Closed : m_container.State; }
        }

        /// <summary>Gets whether the window is open (not closed).</summary>
        public bool Active
        {
            get { return m_container != null; }
        }

        /// <summary>Opens the window where it last was, brings it to the front and focuses it.</summary>
        public void Activate()
        {
            Activate(true);
        }

        /// <summary>Opens the window where it last was and brings it to the front, focusing it if asked.</summary>
        public void Activate(bool focus)
        {
            m_dockManager.ActivateWindow(this, focus);
        }

        /// <summary>Hides the window behind a tab on the edge where it is docked.</summary>
        public void AutoHide()
        {
            m_dockManager.AutoHideWindow(this);
        }

        /// <summary>Closes the window unless a WindowClosing handler cancels.</summary>
        public void Close()
        {
            m_dockManager.CloseWindow(this);
        }

        /// <summary>Docks the window against a target (see <see cref="DockOperationType"/>).</summary>
        public void DockTo(IDockObject dockTarget, DockOperationType operationType)
        {
            m_dockManager.DockWindow(this, dockTarget, operationType);
        }

        /// <summary>Floats the window in its own window.</summary>
        public void Undock()
        {
            m_dockManager.FloatWindow(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_container != null)
            {
                m_container.RefreshWindow(this);
            }
        }

        private Form FloatForm
        {
            get { return m_container == null ? null : m_container.m_floatForm; }
        }

        internal void StoreFloatingBounds(Rectangle bounds)
        {
            m_floatingLocation = bounds.Location;
            m_floatingSize = bounds.Size;
        }
    }

    /// <summary>Data of a tabbed window event.</summary>
    public class TabbedMdiWindowEventArgs : EventArgs
    {
        private readonly TabbedMdiWindow m_window;

        /// <summary>Initializes the data.</summary>
        public TabbedMdiWindowEventArgs(TabbedMdiWindow window)
        {
            m_window = window;
        }

        /// <summary>Gets the window.</summary>
        public TabbedMdiWindow TabbedMdiWindow
        {
            get { return m_window; }
        }
    }

    /// <summary>Data of a tabbed window event that can be cancelled.</summary>
    public class TabbedMdiWindowCancelEventArgs : CancelEventArgs
    {
        private readonly TabbedMdiWindow m_window;

        /// <summary>Initializes the data.</summary>
        public TabbedMdiWindowCancelEventArgs(TabbedMdiWindow window)
        {
            m_window = window;
        }

        /// <summary>Gets the window.</summary>
        public TabbedMdiWindow TabbedMdiWindow
        {
            get { return m_window; }
        }
    }

    /// <summary>Handles a tabbed window event.</summary>
    public delegate void TabbedMdiWindowEventHandler(object sender, TabbedMdiWindowEventArgs e);

    /// <summary>Handles the closing of a tabbed window.</summary>
    public delegate void TabbedMdiWindowClosingEventHandler(object sender, TabbedMdiWindowCancelEventArgs e);
}
