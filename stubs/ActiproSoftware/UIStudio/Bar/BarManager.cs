// Stand-in for the third-party ActiproSoftware UI library (UIStudio.Bar): the bar manager that a
// host form owns, with its commands, menu bar, toolbars, context menus, key bindings, customize
// mode, renderer and the bar layout files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.UIStudio.Bar
{
    /// <summary>How the bars are being customized.</summary>
    public enum BarCustomizeMode
    {
        None,
        Default
    }

    /// <summary>Draws the bars.</summary>
    public abstract class BarRenderer
    {
        internal readonly ToolStripRenderer m_toolStripRenderer;

        internal BarRenderer(ToolStripRenderer toolStripRenderer)
        {
            m_toolStripRenderer = toolStripRenderer;
        }
    }

    /// <summary>Draws the bars in the Office 2003 style, in the given colour scheme.</summary>
    public class Office2003BarRenderer : BarRenderer
    {
        /// <summary>Initializes the renderer; the Default scheme uses the system colours.</summary>
        public Office2003BarRenderer(WindowsColorSchemeType colorScheme)
            : base(new ToolStripProfessionalRenderer(CreateColorTable(colorScheme)))
        {
        }

        private static ProfessionalColorTable CreateColorTable(WindowsColorSchemeType colorScheme)
        {
            ProfessionalColorTable colorTable = new ProfessionalColorTable();
            colorTable.UseSystemColors = colorScheme == WindowsColorSchemeType.Default;
            return colorTable;
        }
    }

    /// <summary>
    /// Owns the commands, the main menu bar, the toolbars and the context menus of a host form.
    /// Toolbars dock in areas along the form's edges; the enabled key bindings of the commands
    /// work while the form (or one of its floating windows) is active.
    /// </summary>
    public class BarManager
    {
        private readonly Form m_hostForm;
        private readonly BarCommandCollection m_commands;
        private readonly MenuBar m_menuBar;
        private readonly BarManagerDockableToolBarCollection m_dockableToolBars;
        private readonly PopupMenuCollection m_popupMenus;
        private readonly Dictionary<DockableToolBarPosition, ToolBarDockArea> m_areas = new Dictionary<DockableToolBarPosition, ToolBarDockArea>();
        private readonly ShortcutFilter m_shortcutFilter;
        private BarRenderer m_renderer;
        private BarCustomizeMode m_customizeMode = BarCustomizeMode.None;
        private bool m_customizeEnabled = true;
        private bool m_builtInCustomizeDialogEnabled = true;
        private XmlDocument m_baselineLayout;

        /// <summary>Occurs when a command's base UpdateState asks for its state.</summary>
        public event BarCommandLinkEventHandler CommandUpdate;

        /// <summary>Occurs when the customize mode changes.</summary>
        public event EventHandler CustomizeModeChanged;

        /// <summary>Occurs when a link is clicked while the bars are being customized.</summary>
        public event BarCommandLinkEventHandler CustomizeSelectedCommandLinkChanged;

        /// <summary>
        /// Initializes a bar manager for a host form: adds the toolbar areas to its edges and a
        /// menu bar with the given key as the form's main menu.
        /// </summary>
        public BarManager(Form hostForm, string menuBarKey)
        {
            m_hostForm = hostForm;
            m_commands = new BarCommandCollection(this);
            m_dockableToolBars = new BarManagerDockableToolBarCollection(this);
            m_popupMenus = new PopupMenuCollection();
            m_renderer = new Office2003BarRenderer(WindowsColorSchemeType.Default);
            foreach (DockableToolBarPosition position in new DockableToolBarPosition[] {
                DockableToolBarPosition.Left, DockableToolBarPosition.Right, DockableToolBarPosition.Bottom, DockableToolBarPosition.Top })
            {
                ToolBarDockArea area = new ToolBarDockArea(position);
                m_areas.Add(position, area);
                // Added last, so the areas lie outside the controls docked before them.
                hostForm.Controls.Add(area);
            }
            m_menuBar = new MenuBar(menuBarKey);
            m_dockableToolBars.Add(m_menuBar);
            hostForm.MainMenuStrip = (MenuStrip)m_menuBar.m_strip;
            m_shortcutFilter = new ShortcutFilter(this);
            Application.AddMessageFilter(m_shortcutFilter);
            hostForm.Disposed += delegate { Application.RemoveMessageFilter(m_shortcutFilter); };
        }

        /// <summary>Gets the commands.</summary>
        public BarCommandCollection Commands
        {
            get { return m_commands; }
        }

        /// <summary>Gets the main menu bar (also one of the dockable toolbars).</summary>
        public MenuBar MenuBar
        {
            get { return m_menuBar; }
        }

        /// <summary>Gets the toolbars, the menu bar included.</summary>
        public BarManagerDockableToolBarCollection DockableToolBars
        {
            get { return m_dockableToolBars; }
        }

        /// <summary>Gets the context menus.</summary>
        public PopupMenuCollection PopupMenus
        {
            get { return m_popupMenus; }
        }

        /// <summary>Gets or sets the renderer that draws every bar.</summary>
        public BarRenderer Renderer
        {
            get { return m_renderer; }
            set
            {
                m_renderer = value;
                foreach (DockableToolBar bar in m_dockableToolBars)
                {
                    ApplyRenderer(bar);
                }
            }
        }

        /// <summary>Gets or sets whether the bars may be customized.</summary>
        public bool CustomizeEnabled
        {
            get { return m_customizeEnabled; }
            set { m_customizeEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether the manager would show a customize dialog of its own. This
        /// stand-in has none: customizing is left to the CustomizeModeChanged handlers.
        /// </summary>
        public bool BuiltInCustomizeDialogEnabled
        {
            get { return m_builtInCustomizeDialogEnabled; }
            set { m_builtInCustomizeDialogEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the customize mode. While it is not None, clicking a link selects it
        /// (raising CustomizeSelectedCommandLinkChanged) instead of clicking its command.
        /// </summary>
        public BarCustomizeMode CustomizeMode
        {
            get { return m_customizeMode; }
            set
            {
                if (m_customizeMode != value)
                {
                    m_customizeMode = value;
                    EventHandler handler = CustomizeModeChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>Clicks a command as its link would.</summary>
        public void RaiseCommand(BarCommand command)
        {
            command.PerformClick(new BarCommandLinkEventArgs(this, command));
        }

        #region Layout files

        /// <summary>
        /// Keeps the current bar layout as the baseline that each loaded layout starts from and
        /// that <see cref="SaveBarLayoutToFile"/> can leave out.
        /// </summary>
        public void SetAsBaselineLayout()
        {
            m_baselineLayout = CreateLayout();
        }

        /// <summary>
        /// Writes each toolbar's title, visibility, dock position, row and column and (except for
        /// the menu bar) its links to an XML file; with <paramref name="differencesOnly"/>, bars
        /// unchanged since the baseline are left out.
        /// </summary>
        public void SaveBarLayoutToFile(string path, bool differencesOnly)
        {
            XmlDocument layout = CreateLayout();
            if (differencesOnly && m_baselineLayout != null)
            {
                foreach (XmlElement bar in layout.DocumentElement.ChildNodes.Cast<XmlElement>().ToList())
                {
                    XmlElement baseline = FindBar(m_baselineLayout, bar.GetAttribute("Key"));
                    if (baseline != null && baseline.OuterXml == bar.OuterXml)
                    {
                        layout.DocumentElement.RemoveChild(bar);
                    }
                }
            }
            layout.Save(path);
        }

        /// <summary>
        /// Puts back the baseline layout and then the layout in the file. Bars the file names
        /// that do not exist are skipped, as are links to unknown commands.
        /// </summary>
        public void LoadBarLayoutFromFile(string path)
        {
            XmlDocument layout = new XmlDocument();
            layout.Load(path);
            if (m_baselineLayout != null)
            {
                ApplyLayout(m_baselineLayout);
            }
            ApplyLayout(layout);
        }

        private XmlDocument CreateLayout()
        {
            XmlDocument layout = new XmlDocument();
            XmlElement root = layout.CreateElement("BarLayout");
            layout.AppendChild(root);
            foreach (DockableToolBar bar in m_dockableToolBars)
            {
                XmlElement element = layout.CreateElement("ToolBar");
                element.SetAttribute("Key", bar.Key);
                element.SetAttribute("Text", bar.Text);
                element.SetAttribute("Active", XmlConvert.ToString(bar.Active));
                element.SetAttribute("Position", bar.m_position.ToString());
                element.SetAttribute("Row", XmlConvert.ToString(bar.m_row));
                element.SetAttribute("Column", XmlConvert.ToString(bar.m_column));
                Point location = bar.m_floatForm != null ? bar.m_floatForm.Location : bar.m_floatingLocation;
                element.SetAttribute("Location", location.X.ToString(CultureInfo.InvariantCulture) + "," + location.Y.ToString(CultureInfo.InvariantCulture));
                if (!(bar is MenuBar))
                {
                    element.AppendChild(CreateLinks(layout, bar.CommandLinks));
                }
                root.AppendChild(element);
            }
            return layout;
        }

        private static XmlElement CreateLinks(XmlDocument layout, BarCommandLinkCollection links)
        {
            XmlElement element = layout.CreateElement("Links");
            foreach (BarCommandLink link in links)
            {
                XmlElement linkElement = layout.CreateElement("Link");
                linkElement.SetAttribute("Command", link.CommandCore.FullName);
                linkElement.SetAttribute("BeginGroup", XmlConvert.ToString(link.BeginAGroup));
                linkElement.SetAttribute("Visible", XmlConvert.ToString(link.Visible));
                BarPopupButtonLink popupLink = link as BarPopupButtonLink;
                if (popupLink != null)
                {
                    linkElement.AppendChild(CreateLinks(layout, popupLink.CommandLinks));
                }
                element.AppendChild(linkElement);
            }
            return element;
        }

        private static XmlElement FindBar(XmlDocument layout, string key)
        {
            foreach (XmlElement element in layout.DocumentElement.ChildNodes)
            {
                if (element.GetAttribute("Key") == key)
                {
                    return element;
                }
            }
            return null;
        }

        private void ApplyLayout(XmlDocument layout)
        {
            foreach (XmlNode node in layout.DocumentElement.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                DockableToolBar bar = element == null ? null : m_dockableToolBars[element.GetAttribute("Key")];
                if (bar == null)
                {
                    continue;
                }
                bar.Text = element.GetAttribute("Text");
                string[] location = element.GetAttribute("Location").Split(',');
                if (location.Length == 2)
                {
                    bar.m_floatingLocation = new Point(int.Parse(location[0], CultureInfo.InvariantCulture), int.Parse(location[1], CultureInfo.InvariantCulture));
                }
                XmlElement links = element["Links"];
                if (links != null)
                {
                    bar.CommandLinks.Clear();
                    AddLinks(bar.CommandLinks, links);
                }
                bar.DockTo((DockableToolBarPosition)Enum.Parse(typeof(DockableToolBarPosition), element.GetAttribute("Position")),
                    XmlConvert.ToInt32(element.GetAttribute("Row")), XmlConvert.ToInt32(element.GetAttribute("Column")), false);
                bar.Active = XmlConvert.ToBoolean(element.GetAttribute("Active"));
            }
        }

        private void AddLinks(BarCommandLinkCollection links, XmlElement element)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement linkElement = node as XmlElement;
                BarCommand command = linkElement == null ? null : m_commands[linkElement.GetAttribute("Command")];
                if (command == null)
                {
                    continue;
                }
                BarCommandLink link = command.CreateCommandLink();
                link.BeginAGroup = XmlConvert.ToBoolean(linkElement.GetAttribute("BeginGroup"));
                link.Visible = XmlConvert.ToBoolean(linkElement.GetAttribute("Visible"));
                links.Add(link);
                BarPopupButtonLink popupLink = link as BarPopupButtonLink;
                if (popupLink != null && linkElement["Links"] != null)
                {
                    AddLinks(popupLink.CommandLinks, linkElement["Links"]);
                }
            }
        }

        #endregion

        #region Internal

        internal void OnCommandUpdate(BarCommandLinkEventArgs e)
        {
            BarCommandLinkEventHandler handler = CommandUpdate;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void SelectCustomizeCommandLink(BarCommandLink link)
        {
            BarCommandLinkEventHandler handler = CustomizeSelectedCommandLinkChanged;
            if (handler != null)
            {
                handler(this, new BarCommandLinkEventArgs(link));
            }
        }

        private void ApplyRenderer(CommandBar bar)
        {
            if (m_renderer != null)
            {
                bar.m_strip.Renderer = m_renderer.m_toolStripRenderer;
            }
        }

        internal void AttachToolBar(DockableToolBar bar)
        {
            bar.m_barManager = this;
            ApplyRenderer(bar);
            bar.Rebuild();
            PlaceToolBar(bar, false);
        }

        internal void DetachToolBar(DockableToolBar bar)
        {
            TakeOut(bar);
            bar.m_barManager = null;
        }

        /// <summary>Moves the toolbar to the edge area or floating window its position names.</summary>
        internal void PlaceToolBar(DockableToolBar bar, bool requiresNewRow)
        {
            TakeOut(bar);
            if (bar is MenuBar)
            {
                // The menu stays along the top of the form, outside the toolbar areas.
                if (bar.m_strip.Parent != m_hostForm)
                {
                    m_hostForm.Controls.Add(bar.m_strip);
                }
                bar.m_strip.Visible = bar.Active;
                return;
            }
            if (bar.m_position == DockableToolBarPosition.Floating)
            {
                FloatingForm form = new FloatingForm(m_hostForm, false);
                form.Text = bar.Text;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                if (bar.m_floatingLocation != Point.Empty)
                {
                    form.Location = bar.m_floatingLocation;
                }
                bar.m_strip.Location = Point.Empty;
                bar.m_strip.Visible = true;
                form.Controls.Add(bar.m_strip);
                // Closing the window hides the toolbar.
                form.FormClosing += delegate(object sender, FormClosingEventArgs e)
                {
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        e.Cancel = true;
                        bar.Active = false;
                    }
                };
                bar.m_floatForm = form;
                form.SetShown(bar.Active);
                return;
            }
            ToolBarDockArea area = m_areas[bar.m_position];
            if (requiresNewRow)
            {
                foreach (DockableToolBar other in area.Bars)
                {
                    if (other.m_row >= bar.m_row)
                    {
                        other.m_row++;
                    }
                }
            }
            area.AddBar(bar);
        }

        private static void TakeOut(DockableToolBar bar)
        {
            if (bar.m_area != null)
            {
                bar.m_area.RemoveBar(bar);
            }
            if (bar.m_floatForm != null)
            {
                bar.m_floatingLocation = bar.m_floatForm.Location;
                bar.m_floatForm.Controls.Remove(bar.m_strip);
                bar.m_floatForm.Dispose();
                bar.m_floatForm = null;
            }
        }

        /// <summary>
        /// Clicks the command whose enabled key binding was pressed in the host form, after
        /// asking it to update its state.
        /// </summary>
        internal bool ProcessShortcut(Keys keyData)
        {
            if (m_customizeMode != BarCustomizeMode.None || !FloatingForm.BelongsTo(Form.ActiveForm, m_hostForm))
            {
                return false;
            }
            foreach (BarCommand command in m_commands)
            {
                foreach (BarKeyboardShortcut shortcut in command.KeyboardShortcuts)
                {
                    if (shortcut.Enabled && shortcut.Key == keyData)
                    {
                        command.UpdateState(new BarCommandLinkEventArgs(this, command));
                        if (command.Enabled)
                        {
                            RaiseCommand(command);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>Hands key presses to the bar manager before any control sees them.</summary>
        private sealed class ShortcutFilter : IMessageFilter
        {
            private const int c_wmKeyDown = 0x0100;
            private const int c_wmSysKeyDown = 0x0104;
            private readonly BarManager m_barManager;

            internal ShortcutFilter(BarManager barManager)
            {
                m_barManager = barManager;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != c_wmKeyDown && m.Msg != c_wmSysKeyDown)
                {
                    return false;
                }
                Keys keyCode = (Keys)(int)m.WParam.ToInt64() & Keys.KeyCode;
                if (keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey || keyCode == Keys.Menu)
                {
                    return false;
                }
                return m_barManager.ProcessShortcut(keyCode | Control.ModifierKeys);
            }
        }

        #endregion
    }

    /// <summary>The commands of a bar manager, found by full name.</summary>
    public class BarCommandCollection : IEnumerable<BarCommand>
    {
        private readonly List<BarCommand> m_list = new List<BarCommand>();
        private readonly BarManager m_barManager;

        internal BarCommandCollection(BarManager barManager)
        {
            m_barManager = barManager;
        }

        /// <summary>Gets the number of commands.</summary>
        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>Gets the command at an index.</summary>
        public BarCommand this[int index]
        {
            get { return m_list[index]; }
        }

        /// <summary>Gets the first command with this full name, or null.</summary>
        public BarCommand this[string fullName]
        {
            get
            {
                int index = IndexOf(fullName);
                return index < 0 ? null : m_list[index];
            }
        }

        /// <summary>Whether a command with this full name is present.</summary>
        public bool Contains(string fullName)
        {
            return IndexOf(fullName) >= 0;
        }

        /// <summary>Gets the index of the first command with this full name, or -1.</summary>
        public int IndexOf(string fullName)
        {
            return m_list.FindIndex(delegate(BarCommand c) { return c.FullName == fullName; });
        }

        /// <summary>Adds a command to the manager and returns its index.</summary>
        public int Add(BarCommand command)
        {
            command.m_barManager = m_barManager;
            m_list.Add(command);
            return m_list.Count - 1;
        }

        /// <summary>Removes a command; its links leave the bars that show them.</summary>
        public void Remove(BarCommand command)
        {
            if (command != null && m_list.Remove(command))
            {
                DropLinks(command);
            }
        }

        /// <summary>Removes the command at an index; its links leave the bars that show them.</summary>
        public void RemoveAt(int index)
        {
            BarCommand command = m_list[index];
            m_list.RemoveAt(index);
            DropLinks(command);
        }

        /// <summary>Enumerates the commands.</summary>
        public IEnumerator<BarCommand> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        private static void DropLinks(BarCommand command)
        {
            foreach (BarCommandLink link in command.m_links.ToArray())
            {
                if (link.m_owner != null)
                {
                    link.m_owner.Remove(link);
                }
            }
        }
    }

    /// <summary>The toolbars of a bar manager (the menu bar included), found by key.</summary>
    public class BarManagerDockableToolBarCollection : IEnumerable<DockableToolBar>
    {
        private readonly List<DockableToolBar> m_list = new List<DockableToolBar>();
        private readonly BarManager m_barManager;

        internal BarManagerDockableToolBarCollection(BarManager barManager)
        {
            m_barManager = barManager;
        }

        /// <summary>Gets the toolbar with this key, or null.</summary>
        public DockableToolBar this[string key]
        {
            get { return m_list.Find(delegate(DockableToolBar b) { return b.Key == key; }); }
        }

        /// <summary>Adds a toolbar, docking it at its position, and returns its index.</summary>
        public int Add(DockableToolBar toolBar)
        {
            m_list.Add(toolBar);
            m_barManager.AttachToolBar(toolBar);
            return m_list.Count - 1;
        }

        /// <summary>Removes a toolbar from the form.</summary>
        public void Remove(DockableToolBar toolBar)
        {
            if (m_list.Remove(toolBar))
            {
                m_barManager.DetachToolBar(toolBar);
            }
        }

        /// <summary>Enumerates the toolbars.</summary>
        public IEnumerator<DockableToolBar> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
    }

    /// <summary>The context menus of a bar manager, found by key.</summary>
    public class PopupMenuCollection : IEnumerable<PopupMenu>
    {
        private readonly List<PopupMenu> m_list = new List<PopupMenu>();

        internal PopupMenuCollection()
        {
        }

        /// <summary>Gets the context menu with this key, or null.</summary>
        public PopupMenu this[string key]
        {
            get { return m_list.Find(delegate(PopupMenu p) { return p.Key == key; }); }
        }

        /// <summary>Whether a context menu with this key is present.</summary>
        public bool Contains(string key)
        {
            return this[key] != null;
        }

        /// <summary>Adds a context menu and returns its index.</summary>
        public int Add(PopupMenu popupMenu)
        {
            m_list.Add(popupMenu);
            return m_list.Count - 1;
        }

        /// <summary>Enumerates the context menus.</summary>
        public IEnumerator<PopupMenu> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
    }
}
