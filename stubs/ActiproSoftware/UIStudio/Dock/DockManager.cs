// Stand-in for the third-party ActiproSoftware UI library (UIStudio.Dock): the dock manager that
// docks, floats, auto-hides, tabs, activates and closes the tool windows of a host form, raises
// their events and saves and loads their layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ActiproSoftware.UIStudio.Dock
{
    /// <summary>Draws the caption bars and tabs of the tool windows.</summary>
    public abstract class DockRenderer
    {
        internal readonly ToolStripRenderer m_toolStripRenderer;

        internal DockRenderer(ToolStripRenderer toolStripRenderer)
        {
            m_toolStripRenderer = toolStripRenderer;
        }
    }

    /// <summary>Draws the tool windows in the Visual Studio 2005 style.</summary>
    public class VisualStudio2005DockRenderer : DockRenderer
    {
        /// <summary>Initializes the renderer.</summary>
        public VisualStudio2005DockRenderer()
            : base(new ToolStripProfessionalRenderer())
        {
        }
    }

    /// <summary>The tool windows of a dock manager, found by key.</summary>
    public class DockManagerToolWindowCollection : IEnumerable<ToolWindow>
    {
        private readonly List<ToolWindow> m_list = new List<ToolWindow>();

        internal DockManagerToolWindowCollection()
        {
        }

        /// <summary>Gets the tool window with this key, or null.</summary>
        public ToolWindow this[string key]
        {
            get { return m_list.Find(delegate(ToolWindow w) { return w.Key == key; }); }
        }

        /// <summary>Whether a tool window with this key is present.</summary>
        public bool Contains(string key)
        {
            return this[key] != null;
        }

        /// <summary>Enumerates the tool windows.</summary>
        public IEnumerator<ToolWindow> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        internal void Add(ToolWindow window)
        {
            m_list.Add(window);
        }
    }

    /// <summary>
    /// Places the tool windows of a host form: docked in groups along its edges (inside the
    /// controls the form docked before, around the control that fills it), hidden behind tabs
    /// on an edge, or floating in windows of their own.
    /// </summary>
    public class DockManager : IDockObject
    {
        private readonly Form m_hostForm;
        private readonly DockManagerToolWindowCollection m_toolWindows = new DockManagerToolWindowCollection();
        private readonly List<DockContainer> m_containers = new List<DockContainer>();
        private readonly List<DockContainer> m_dockedContainers = new List<DockContainer>();
        private readonly Dictionary<DockStyle, ToolStrip> m_autoHideStrips = new Dictionary<DockStyle, ToolStrip>();
        private readonly Dictionary<string, XmlElement> m_preservedStates = new Dictionary<string, XmlElement>();
        private readonly Dictionary<int, DockContainer> m_loadedGroups = new Dictionary<int, DockContainer>();
        private readonly Timer m_autoHideTimer = new Timer();
        private DockRenderer m_dockRenderer = new VisualStudio2005DockRenderer();
        private DockContainer m_shownAutoHide;
        private bool m_autoCreateToolWindowsForLayoutLoad = true;
        private bool m_unknownToolWindowStatePreservationEnabled;
        private int m_autoHideCloseDelay = 500;

        /// <summary>Occurs the first time a tool window opens.</summary>
        public event TabbedMdiWindowEventHandler WindowInitializing;

        /// <summary>Occurs before a tool window is brought to the front.</summary>
        public event TabbedMdiWindowEventHandler WindowActivating;

        /// <summary>Occurs after a tool window is brought to the front.</summary>
        public event TabbedMdiWindowEventHandler WindowActivated;

        /// <summary>Occurs before a tool window closes; a handler may cancel.</summary>
        public event TabbedMdiWindowClosingEventHandler WindowClosing;

        /// <summary>Occurs after a tool window closes.</summary>
        public event TabbedMdiWindowEventHandler WindowClosed;

        /// <summary>Occurs after a layout file has been loaded.</summary>
        public event EventHandler ToolWindowLayoutLoaded;

        /// <summary>Initializes a dock manager for a host form.</summary>
        public DockManager(Form hostForm)
        {
            m_hostForm = hostForm;
            foreach (DockStyle side in new DockStyle[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom })
            {
                bool vertical = side == DockStyle.Left || side == DockStyle.Right;
                ToolStrip strip = new ToolStrip();
                strip.Dock = side;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.CanOverflow = false;
                strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                strip.TextDirection = vertical ? ToolStripTextDirection.Vertical90 : ToolStripTextDirection.Horizontal;
                strip.Renderer = m_dockRenderer.m_toolStripRenderer;
                m_autoHideStrips.Add(side, strip);
                hostForm.Controls.Add(strip);
            }
            m_autoHideTimer.Tick += HandleAutoHideTimerTick;
            // A fill control the form adds later must still be laid out inside the docked groups.
            hostForm.ControlAdded += delegate(object sender, ControlEventArgs e)
            {
                if (e.Control.Dock == DockStyle.Fill)
                {
                    Arrange();
                }
            };
            Arrange();
        }

        /// <summary>Gets the tool windows.</summary>
        public DockManagerToolWindowCollection ToolWindows
        {
            get { return m_toolWindows; }
        }

        /// <summary>Gets or sets the renderer of the caption bars and tabs.</summary>
        public DockRenderer DockRenderer
        {
            get { return m_dockRenderer; }
            set
            {
                m_dockRenderer = value;
                foreach (DockContainer container in m_containers)
                {
                    container.ApplyRenderer(value.m_toolStripRenderer);
                }
                foreach (ToolStrip strip in m_autoHideStrips.Values)
                {
                    strip.Renderer = value.m_toolStripRenderer;
                }
            }
        }

        /// <summary>Gets or sets whether loading a layout creates (empty) tool windows for keys it does not know.</summary>
        public bool AutoCreateToolWindowsForLayoutLoad
        {
            get { return m_autoCreateToolWindowsForLayoutLoad; }
            set { m_autoCreateToolWindowsForLayoutLoad = value; }
        }

        /// <summary>
        /// Gets or sets whether the places a loaded layout gives to unknown keys are kept, for
        /// tool windows created later with those keys, and saved again.
        /// </summary>
        public bool UnknownToolWindowStatePreservationEnabled
        {
            get { return m_unknownToolWindowStatePreservationEnabled; }
            set { m_unknownToolWindowStatePreservationEnabled = value; }
        }

        /// <summary>Gets or sets how many milliseconds a shown auto-hide window stays after the mouse and focus leave it.</summary>
        public int AutoHideCloseDelay
        {
            get { return m_autoHideCloseDelay; }
            set { m_autoHideCloseDelay = value; }
        }

        #region Operations on tool windows

        internal void Register(ToolWindow window)
        {
            m_toolWindows.Add(window);
            XmlElement preserved;
            if (m_preservedStates.TryGetValue(window.Key, out preserved))
            {
                m_preservedStates.Remove(window.Key);
                Place(window, preserved);
                Arrange();
            }
        }

        internal void ActivateWindow(ToolWindow window, bool focus)
        {
            if (window.m_container == null)
            {
                Open(window);
            }
            OnWindowEvent(WindowActivating, window);
            DockContainer container = window.m_container;
            container.Select(window);
            if (container.m_mode == DockContainerMode.AutoHide)
            {
                ShowAutoHide(container);
            }
            else if (container.m_mode == DockContainerMode.Floating)
            {
                container.m_floatForm.SetShown(true);
            }
            if (focus && !window.SelectNextControl(null, true, true, true, true))
            {
                window.Focus();
            }
            OnWindowEvent(WindowActivated, window);
        }

        internal void CloseWindow(ToolWindow window)
        {
            if (window.m_container == null)
            {
                return;
            }
            TabbedMdiWindowCancelEventArgs e = new TabbedMdiWindowCancelEventArgs(window);
            TabbedMdiWindowClosingEventHandler handler = WindowClosing;
            if (handler != null)
            {
                handler(this, e);
            }
            if (e.Cancel)
            {
                return;
            }
            MoveOut(window);
            Arrange();
            OnWindowEvent(WindowClosed, window);
        }

        internal void AutoHideWindow(ToolWindow window)
        {
            DockContainer old = window.m_container;
            if (old != null && old.m_mode == DockContainerMode.AutoHide)
            {
                return;
            }
            Initialize(window);
            DockStyle side = old != null && old.m_mode == DockContainerMode.Docked ? old.m_side : window.m_lastSide;
            int extent = old != null ? old.Extent : window.m_lastExtent;
            MoveOut(window);
            NewContainer(window, DockContainerMode.AutoHide, side, extent, false);
        }

        internal void DockWindow(ToolWindow window, IDockObject dockTarget, DockOperationType operationType)
        {
            if (operationType == DockOperationType.None)
            {
                return;
            }
            Initialize(window);
            ToolWindow targetWindow = dockTarget as ToolWindow;
            if (operationType == DockOperationType.Attach && targetWindow != null && targetWindow != window && targetWindow.m_container != null)
            {
                MoveOut(window);
                Join(targetWindow.m_container, window);
                Arrange();
                return;
            }
            // Against a tool window or the manager alike, the window docks at the named edge of
            // the form; attaching to the manager docks it where it last was.
            DockStyle side = window.m_lastSide;
            string name = operationType.ToString();
            if (name.StartsWith("Left")) side = DockStyle.Left;
            else if (name.StartsWith("Top")) side = DockStyle.Top;
            else if (name.StartsWith("Right")) side = DockStyle.Right;
            else if (name.StartsWith("Bottom")) side = DockStyle.Bottom;
            int extent = window.m_container != null ? window.m_container.Extent : window.m_lastExtent;
            MoveOut(window);
            NewContainer(window, DockContainerMode.Docked, side, extent, name.EndsWith("Outer"));
        }

        internal void FloatWindow(ToolWindow window)
        {
            DockContainer old = window.m_container;
            if (old != null && old.m_mode == DockContainerMode.Floating && old.Windows.Count == 1)
            {
                return;
            }
            Initialize(window);
            int extent = old != null ? old.Extent : window.m_lastExtent;
            DockStyle side = old != null ? old.m_side : window.m_lastSide;
            MoveOut(window);
            NewContainer(window, DockContainerMode.Floating, side, extent, false);
        }

        /// <summary>Switches a group between docked and auto-hidden; a floating group docks.</summary>
        internal void TogglePin(DockContainer container)
        {
            ChangeMode(container, container.m_mode == DockContainerMode.Docked ? DockContainerMode.AutoHide : DockContainerMode.Docked);
        }

        internal void FloatContainer(DockContainer container)
        {
            ChangeMode(container, DockContainerMode.Floating);
        }

        #endregion

        #region Layout files

        /// <summary>
        /// Writes the place of each tool window (state, edge, extent, group, selected tab,
        /// floating bounds, or its last place when closed) to an XML file, with the kept places
        /// of unknown keys.
        /// </summary>
        public void SaveToolWindowLayoutToFile(string path)
        {
            XmlDocument layout = new XmlDocument();
            XmlElement root = layout.CreateElement("ToolWindowLayout");
            layout.AppendChild(root);
            List<DockContainer> ordered = new List<DockContainer>(m_dockedContainers);
            ordered.AddRange(m_containers.Where(c => !m_dockedContainers.Contains(c)));
            for (int group = 0; group < ordered.Count; group++)
            {
                DockContainer container = ordered[group];
                foreach (ToolWindow window in container.Windows)
                {
                    root.AppendChild(CreateRecord(layout, window.Key, container.m_mode.ToString(), container.m_side, container.Extent,
                        group, window == container.Selected, new Rectangle(window.FloatingLocation, window.FloatingSize)));
                }
            }
            foreach (ToolWindow window in m_toolWindows)
            {
                if (window.m_container == null)
                {
                    root.AppendChild(CreateRecord(layout, window.Key, "Closed", window.m_lastSide, window.m_lastExtent,
                        -1, false, new Rectangle(window.FloatingLocation, window.FloatingSize)));
                }
            }
            foreach (XmlElement preserved in m_preservedStates.Values)
            {
                XmlElement record = (XmlElement)layout.ImportNode(preserved, true);
                int group = XmlConvert.ToInt32(record.GetAttribute("Group"));
                DockContainer container;
                bool joined = m_loadedGroups.TryGetValue(group, out container) && ordered.Contains(container);
                record.SetAttribute("Group", XmlConvert.ToString(joined ? ordered.IndexOf(container) : group < 0 ? group : ordered.Count + group));
                root.AppendChild(record);
            }
            layout.Save(path);
        }

        /// <summary>
        /// Puts each tool window the file names where the file says (windows it does not name
        /// stay as they are) and raises ToolWindowLayoutLoaded.
        /// </summary>
        public void LoadToolWindowLayoutFromFile(string path)
        {
            XmlDocument layout = new XmlDocument();
            layout.Load(path);
            List<XmlElement> records = layout.DocumentElement.ChildNodes.OfType<XmlElement>().ToList();
            foreach (XmlElement record in records)
            {
                ToolWindow window = m_toolWindows[record.GetAttribute("Key")];
                if (window != null)
                {
                    MoveOut(window);
                }
            }
            m_preservedStates.Clear();
            m_loadedGroups.Clear();
            foreach (XmlElement record in records)
            {
                string key = record.GetAttribute("Key");
                ToolWindow window = m_toolWindows[key];
                if (window == null && m_autoCreateToolWindowsForLayoutLoad)
                {
                    window = new ToolWindow(this, key, key, null, null);
                }
                if (window != null)
                {
                    Place(window, record);
                }
                else if (m_unknownToolWindowStatePreservationEnabled)
                {
                    m_preservedStates[key] = record;
                }
            }
            Arrange();
            EventHandler handler = ToolWindowLayoutLoaded;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private static XmlElement CreateRecord(XmlDocument layout, string key, string state, DockStyle side, int extent, int group,
            bool selected, Rectangle floatingBounds)
        {
            XmlElement record = layout.CreateElement("ToolWindow");
            record.SetAttribute("Key", key);
            record.SetAttribute("State", state);
            record.SetAttribute("Side", side.ToString());
            record.SetAttribute("Extent", XmlConvert.ToString(extent));
            record.SetAttribute("Group", XmlConvert.ToString(group));
            record.SetAttribute("Selected", XmlConvert.ToString(selected));
            record.SetAttribute("Bounds", string.Join(",", new int[] { floatingBounds.X, floatingBounds.Y, floatingBounds.Width, floatingBounds.Height }
                .Select(i => i.ToString(CultureInfo.InvariantCulture)).ToArray()));
            return record;
        }

        /// <summary>Puts a window where a layout record says, in the group the record names.</summary>
        private void Place(ToolWindow window, XmlElement record)
        {
            DockStyle side = (DockStyle)Enum.Parse(typeof(DockStyle), record.GetAttribute("Side"));
            int extent = XmlConvert.ToInt32(record.GetAttribute("Extent"));
            int[] bounds = record.GetAttribute("Bounds").Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            window.StoreFloatingBounds(new Rectangle(bounds[0], bounds[1], bounds[2], bounds[3]));
            string state = record.GetAttribute("State");
            if (state == "Closed")
            {
                window.m_lastContainer = null;
                window.m_lastSide = side;
                window.m_lastExtent = extent;
                return;
            }
            DockContainerMode mode = (DockContainerMode)Enum.Parse(typeof(DockContainerMode), state);
            Initialize(window);
            int group = XmlConvert.ToInt32(record.GetAttribute("Group"));
            DockContainer container;
            if (m_loadedGroups.TryGetValue(group, out container) && m_containers.Contains(container))
            {
                Join(container, window);
            }
            else
            {
                container = NewContainer(window, mode, side, extent, false);
                m_loadedGroups[group] = container;
            }
            if (XmlConvert.ToBoolean(record.GetAttribute("Selected")))
            {
                container.Select(window);
            }
        }

        #endregion

        #region Groups and the host form

        private void OnWindowEvent(TabbedMdiWindowEventHandler handler, ToolWindow window)
        {
            if (handler != null)
            {
                handler(this, new TabbedMdiWindowEventArgs(window));
            }
        }

        private void Initialize(ToolWindow window)
        {
            if (!window.m_initialized)
            {
                window.m_initialized = true;
                OnWindowEvent(WindowInitializing, window);
            }
        }

        /// <summary>Opens a closed window in its last group, or in a group at its last place.</summary>
        private void Open(ToolWindow window)
        {
            Initialize(window);
            DockContainer container = window.m_lastContainer;
            if (container == null || !m_containers.Contains(container))
            {
                container = window.m_lastMode != DockContainerMode.Docked ? null
                    : m_dockedContainers.LastOrDefault(c => c.m_side == window.m_lastSide);
            }
            if (container != null)
            {
                Join(container, window);
            }
            else
            {
                NewContainer(window, window.m_lastMode, window.m_lastSide, window.m_lastExtent, false);
            }
        }

        private void Join(DockContainer container, ToolWindow window)
        {
            container.AddWindow(window);
            if (container.m_mode == DockContainerMode.AutoHide)
            {
                AddAutoHideButton(container, window);
            }
        }

        /// <summary>Takes a window out of its group (remembering where it was); an emptied group goes.</summary>
        private void MoveOut(ToolWindow window)
        {
            DockContainer container = window.m_container;
            if (container == null)
            {
                return;
            }
            window.m_lastContainer = container;
            window.m_lastMode = container.m_mode;
            window.m_lastSide = container.m_side;
            window.m_lastExtent = container.Extent;
            window.StoreFloatingBounds(new Rectangle(window.FloatingLocation, window.FloatingSize));
            if (container.m_mode == DockContainerMode.AutoHide)
            {
                ToolStripButton button = container.m_autoHideButtons.Find(b => b.Tag == window);
                container.m_autoHideButtons.Remove(button);
                m_autoHideStrips[container.m_side].Items.Remove(button);
                button.Dispose();
            }
            container.RemoveWindow(window);
            if (container.Windows.Count == 0)
            {
                LeaveMode(container);
                m_containers.Remove(container);
                container.Dispose();
            }
        }

        private DockContainer NewContainer(ToolWindow window, DockContainerMode mode, DockStyle side, int extent, bool outer)
        {
            DockContainer container = new DockContainer(this, side, extent);
            container.ApplyRenderer(m_dockRenderer.m_toolStripRenderer);
            container.AddWindow(window);
            m_containers.Add(container);
            EnterMode(container, mode, outer);
            return container;
        }

        private void ChangeMode(DockContainer container, DockContainerMode mode)
        {
            container.m_extent = container.Extent;
            LeaveMode(container);
            EnterMode(container, mode, false);
        }

        private void EnterMode(DockContainer container, DockContainerMode mode, bool outer)
        {
            container.m_mode = mode;
            if (mode == DockContainerMode.Docked)
            {
                container.Dock = container.m_side;
                if (container.m_side == DockStyle.Left || container.m_side == DockStyle.Right)
                {
                    container.Width = container.m_extent;
                }
                else
                {
                    container.Height = container.m_extent;
                }
                container.Visible = true;
                container.m_splitter = new Splitter();
                container.m_splitter.Dock = container.m_side;
                m_hostForm.Controls.Add(container);
                m_hostForm.Controls.Add(container.m_splitter);
                m_dockedContainers.Insert(outer ? 0 : m_dockedContainers.Count, container);
            }
            else if (mode == DockContainerMode.AutoHide)
            {
                container.Dock = DockStyle.None;
                container.Visible = false;
                m_hostForm.Controls.Add(container);
                foreach (ToolWindow window in container.Windows)
                {
                    AddAutoHideButton(container, window);
                }
            }
            else
            {
                FloatingForm form = new FloatingForm(m_hostForm, true);
                ToolWindow selected = container.Selected;
                form.Size = selected.FloatingSize;
                if (selected.FloatingLocation != Point.Empty)
                {
                    form.Location = selected.FloatingLocation;
                }
                container.Dock = DockStyle.Fill;
                container.Visible = true;
                form.Controls.Add(container);
                form.FormClosing += HandleFloatingFormClosing;
                container.m_floatForm = form;
                form.SetShown(true);
            }
            container.RefreshTabs();
            Arrange();
        }

        private void LeaveMode(DockContainer container)
        {
            if (container.m_mode == DockContainerMode.Docked)
            {
                container.m_extent = container.Extent;
                m_dockedContainers.Remove(container);
                m_hostForm.Controls.Remove(container.m_splitter);
                container.m_splitter.Dispose();
                container.m_splitter = null;
                m_hostForm.Controls.Remove(container);
            }
            else if (container.m_mode == DockContainerMode.AutoHide)
            {
                if (m_shownAutoHide == container)
                {
                    HideAutoHide();
                }
                foreach (ToolStripButton button in container.m_autoHideButtons)
                {
                    m_autoHideStrips[container.m_side].Items.Remove(button);
                    button.Dispose();
                }
                container.m_autoHideButtons.Clear();
                m_hostForm.Controls.Remove(container);
            }
            else
            {
                FloatingForm form = container.m_floatForm;
                foreach (ToolWindow window in container.Windows)
                {
                    window.StoreFloatingBounds(form.Bounds);
                }
                container.m_floatForm = null;
                form.FormClosing -= HandleFloatingFormClosing;
                form.Controls.Remove(container);
                form.Dispose();
            }
            container.Dock = DockStyle.None;
            Arrange();
        }

        /// <summary>Closing a floating window closes its tool windows (each may cancel).</summary>
        private void HandleFloatingFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            e.Cancel = true;
            DockContainer container = (DockContainer)((Form)sender).Controls[0];
            m_hostForm.BeginInvoke((MethodInvoker)delegate
            {
                foreach (ToolWindow window in container.Windows.ToArray())
                {
                    CloseWindow(window);
                }
            });
        }

        private void AddAutoHideButton(DockContainer container, ToolWindow window)
        {
            ToolStripButton button = new ToolStripButton(window.Text, window.Image);
            button.Tag = window;
            button.MouseEnter += delegate
            {
                if (window.m_container == container)
                {
                    container.Select(window);
                    ShowAutoHide(container);
                }
            };
            button.Click += delegate { ActivateWindow(window, true); };
            container.m_autoHideButtons.Add(button);
            m_autoHideStrips[container.m_side].Items.Add(button);
            Arrange();
        }

        /// <summary>Slides an auto-hidden group out beside its tabs, over the other windows.</summary>
        private void ShowAutoHide(DockContainer container)
        {
            if (m_shownAutoHide != null && m_shownAutoHide != container)
            {
                HideAutoHide();
            }
            Rectangle strip = m_autoHideStrips[container.m_side].Bounds;
            int extent = container.m_extent;
            switch (container.m_side)
            {
                case DockStyle.Left:
                    container.Bounds = new Rectangle(strip.Right, strip.Top, extent, strip.Height);
                    break;
                case DockStyle.Right:
                    container.Bounds = new Rectangle(strip.Left - extent, strip.Top, extent, strip.Height);
                    break;
                case DockStyle.Top:
                    container.Bounds = new Rectangle(strip.Left, strip.Bottom, strip.Width, extent);
                    break;
                default:
                    container.Bounds = new Rectangle(strip.Left, strip.Top - extent, strip.Width, extent);
                    break;
            }
            container.Visible = true;
            container.BringToFront();
            m_shownAutoHide = container;
            m_autoHideTimer.Interval = Math.Max(1, m_autoHideCloseDelay);
            m_autoHideTimer.Start();
        }

        private void HideAutoHide()
        {
            m_autoHideTimer.Stop();
            if (m_shownAutoHide != null)
            {
                m_shownAutoHide.Visible = false;
                m_shownAutoHide = null;
            }
        }

        private void HandleAutoHideTimerTick(object sender, EventArgs e)
        {
            DockContainer container = m_shownAutoHide;
            if (container == null)
            {
                m_autoHideTimer.Stop();
                return;
            }
            Point mouse = Control.MousePosition;
            ToolStrip strip = m_autoHideStrips[container.m_side];
            bool keep = container.ContainsFocus
                || container.RectangleToScreen(container.ClientRectangle).Contains(mouse)
                || strip.RectangleToScreen(strip.ClientRectangle).Contains(mouse);
            if (!keep)
            {
                HideAutoHide();
            }
        }

        /// <summary>
        /// Orders the host form's controls so that the form's own fill control is laid out last,
        /// the docked groups (each with its splitter, inner groups later) just before it and the
        /// auto-hide tabs before them; controls the form docked itself stay outermost.
        /// </summary>
        private void Arrange()
        {
            List<Control> managed = new List<Control>();
            foreach (ToolStrip strip in m_autoHideStrips.Values)
            {
                strip.Visible = strip.Items.Count > 0;
                managed.Add(strip);
            }
            foreach (DockContainer container in m_dockedContainers)
            {
                managed.Add(container);
                managed.Add(container.m_splitter);
            }
            Control.ControlCollection controls = m_hostForm.Controls;
            m_hostForm.SuspendLayout();
            int index = 0;
            foreach (Control control in controls.Cast<Control>().ToArray())
            {
                if (control.Dock == DockStyle.Fill && !managed.Contains(control))
                {
                    controls.SetChildIndex(control, index++);
                }
            }
            for (int i = managed.Count - 1; i >= 0; i--)
            {
                controls.SetChildIndex(managed[i], index++);
            }
            m_hostForm.ResumeLayout(true);
        }

        #endregion
    }
}
