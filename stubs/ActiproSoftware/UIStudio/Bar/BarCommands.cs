// Stand-in for the third-party ActiproSoftware UI library (UIStudio.Bar): commands, their key
// bindings and the link event arguments, as the project's code calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Bar
{
    /// <summary>
    /// A command that bars show through links: caption, image, tool tip, enabled state and key
    /// bindings. A change shows at once on every menu and toolbar item that displays one of its
    /// links.
    /// </summary>
    public abstract class BarCommand
    {
        private readonly string m_category;
        private readonly string m_name;
        private readonly BarKeyboardShortcutCollection m_keyboardShortcuts;
        private string m_text;
        private string m_toolTipText;
        private bool m_toolTipEnabled = true;
        private bool m_enabled = true;
        private Image m_image;
        internal BarManager m_barManager;
        internal readonly List<BarCommandLink> m_links = new List<BarCommandLink>();

        /// <summary>
        /// Initializes a command. <paramref name="imageIndex"/> would pick an image from an image
        /// list; this stand-in keeps none (callers pass -1 and set <see cref="Image"/>).
        /// </summary>
        protected BarCommand(string category, string name, string text, int imageIndex)
        {
            m_category = category;
            m_name = name;
            m_text = text;
            m_keyboardShortcuts = new BarKeyboardShortcutCollection(this);
        }

        /// <summary>Gets the category, the first part of the full name.</summary>
        public string Category
        {
            get { return m_category; }
        }

        /// <summary>Gets the name within the category.</summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>Gets "Category.Name", the name by which collections find the command.</summary>
        public string FullName
        {
            get { return string.IsNullOrEmpty(m_category) ? m_name : m_category + "." + m_name; }
        }

        /// <summary>Gets the bar manager whose command collection holds the command.</summary>
        public BarManager BarManager
        {
            get { return m_barManager; }
        }

        /// <summary>Gets or sets the caption.</summary>
        public string Text
        {
            get { return m_text; }
            set { Set(ref m_text, value); }
        }

        /// <summary>Gets or sets the tool tip text.</summary>
        public string ToolTipText
        {
            get { return m_toolTipText; }
            set { Set(ref m_toolTipText, value); }
        }

        /// <summary>Gets or sets whether the tool tip shows.</summary>
        public bool ToolTipEnabled
        {
            get { return m_toolTipEnabled; }
            set { Set(ref m_toolTipEnabled, value); }
        }

        /// <summary>Gets or sets whether the command can be clicked.</summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set { Set(ref m_enabled, value); }
        }

        /// <summary>Gets or sets the image.</summary>
        public Image Image
        {
            get { return m_image; }
            set { Set(ref m_image, value); }
        }

        /// <summary>
        /// Gets the key bindings. Each one shows beside the caption in menus; the enabled ones
        /// also click the command when pressed in the host form.
        /// </summary>
        public BarKeyboardShortcutCollection KeyboardShortcuts
        {
            get { return m_keyboardShortcuts; }
        }

        /// <summary>Creates a link that shows this command on a bar.</summary>
        public abstract BarCommandLink CreateCommandLink();

        /// <summary>
        /// Called before a link of the command is shown or its key is handled, so that the command
        /// can set its state. The base raises <see cref="ActiproSoftware.UIStudio.Bar.BarManager.CommandUpdate"/>.
        /// </summary>
        public virtual void UpdateState(BarCommandLinkEventArgs e)
        {
            if (m_barManager != null)
            {
                m_barManager.OnCommandUpdate(e);
            }
        }

        /// <summary>Called when a link of the command is clicked or its key is pressed.</summary>
        protected virtual void OnClick(BarCommandLinkEventArgs e)
        {
        }

        internal void PerformClick(BarCommandLinkEventArgs e)
        {
            OnClick(e);
        }

        /// <summary>The check mark the links show.</summary>
        internal virtual bool IsChecked
        {
            get { return false; }
        }

        /// <summary>The key text shown beside the caption in menus.</summary>
        internal string ShortcutText
        {
            get { return m_keyboardShortcuts.Count == 0 ? null : m_keyboardShortcuts[0].DisplayText; }
        }

        /// <summary>Sets a field of the command's look and shows the change on its links.</summary>
        internal void Set<T>(ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                RefreshLinks();
            }
        }

        internal void RefreshLinks()
        {
            foreach (BarCommandLink link in m_links)
            {
                link.RefreshItems();
            }
        }
    }

    /// <summary>A command shown as a button or menu item, optionally with a check mark.</summary>
    public class BarButtonCommand : BarCommand
    {
        private bool m_checkable;
        private bool m_checked;

        /// <summary>Initializes a button command.</summary>
        public BarButtonCommand(string category, string name, string text, int imageIndex)
            : base(category, name, text, imageIndex)
        {
        }

        /// <summary>Gets or sets whether the command shows a check mark when checked.</summary>
        public bool Checkable
        {
            get { return m_checkable; }
            set { Set(ref m_checkable, value); }
        }

        /// <summary>Gets or sets the checked state.</summary>
        public bool Checked
        {
            get { return m_checked; }
            set { Set(ref m_checked, value); }
        }

        internal override bool IsChecked
        {
            get { return m_checkable && m_checked; }
        }

        /// <summary>Creates a button link.</summary>
        public override BarCommandLink CreateCommandLink()
        {
            return new BarButtonLink(this);
        }
    }

    /// <summary>A command shown as a menu or drop-down button; each link holds its own items.</summary>
    public class BarPopupButtonCommand : BarCommand
    {
        /// <summary>Initializes a popup command.</summary>
        public BarPopupButtonCommand(string category, string name, string text, int imageIndex)
            : base(category, name, text, imageIndex)
        {
        }

        /// <summary>Creates a popup link.</summary>
        public override BarCommandLink CreateCommandLink()
        {
            return new BarPopupButtonLink(this);
        }
    }

    /// <summary>
    /// A command whose own list of links is shown in place of each of its links, such as a
    /// list of recent files.
    /// </summary>
    public class BarExpanderButtonCommand : BarCommand
    {
        private readonly BarCommandLinkCollection m_commandLinks;

        /// <summary>Initializes an expander command.</summary>
        public BarExpanderButtonCommand(string category, string name, string text, int imageIndex)
            : base(category, name, text, imageIndex)
        {
            m_commandLinks = new BarCommandLinkCollection(true, OnCommandLinksChanged);
        }

        /// <summary>Gets the links shown in place of the expander's links.</summary>
        public BarCommandLinkCollection CommandLinks
        {
            get { return m_commandLinks; }
        }

        /// <summary>Creates an expander link.</summary>
        public override BarCommandLink CreateCommandLink()
        {
            return new BarExpanderButtonLink(this);
        }

        private void OnCommandLinksChanged()
        {
            foreach (BarCommandLink link in m_links)
            {
                link.NotifyOwner();
            }
        }
    }

    /// <summary>A key binding of a command.</summary>
    public class BarKeyboardShortcut
    {
        private readonly Keys m_key;
        private bool m_enabled = true;

        /// <summary>
        /// Initializes a key binding of <paramref name="key"/>; the program passes no text and
        /// no first key of a two-key binding, so <paramref name="text"/> and
        /// <paramref name="chordKey"/> are not used.
        /// </summary>
        public BarKeyboardShortcut(string text, Keys chordKey, Keys key)
        {
            m_key = key;
        }

        /// <summary>Gets the key with its modifiers.</summary>
        public Keys Key
        {
            get { return m_key; }
        }

        /// <summary>Gets or sets whether pressing the key clicks the command.</summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        internal string DisplayText
        {
            get { return new KeysConverter().ConvertToString(m_key); }
        }
    }

    /// <summary>The key bindings of one command.</summary>
    public class BarKeyboardShortcutCollection : IEnumerable<BarKeyboardShortcut>
    {
        private readonly List<BarKeyboardShortcut> m_list = new List<BarKeyboardShortcut>();
        private readonly BarCommand m_command;

        internal BarKeyboardShortcutCollection(BarCommand command)
        {
            m_command = command;
        }

        /// <summary>Gets the number of key bindings.</summary>
        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>Gets the key binding at an index.</summary>
        public BarKeyboardShortcut this[int index]
        {
            get { return m_list[index]; }
        }

        /// <summary>Adds a key binding and returns its index.</summary>
        public int Add(BarKeyboardShortcut shortcut)
        {
            m_list.Add(shortcut);
            m_command.RefreshLinks();
            return m_list.Count - 1;
        }

        /// <summary>Removes every key binding.</summary>
        public void Clear()
        {
            m_list.Clear();
            m_command.RefreshLinks();
        }

        /// <summary>Enumerates the key bindings.</summary>
        public IEnumerator<BarKeyboardShortcut> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
    }

    /// <summary>Data of a command link event: the link, or the manager and command it concerns.</summary>
    public class BarCommandLinkEventArgs : EventArgs
    {
        private readonly BarManager m_barManager;
        private readonly BarCommand m_command;
        private readonly BarCommandLink m_commandLink;

        /// <summary>Initializes the data for a command that is reached without a link.</summary>
        public BarCommandLinkEventArgs(BarManager barManager, BarCommand command)
        {
            m_barManager = barManager;
            m_command = command;
        }

        internal BarCommandLinkEventArgs(BarCommandLink commandLink)
            : this(commandLink.CommandCore.BarManager, commandLink.CommandCore)
        {
            m_commandLink = commandLink;
        }

        /// <summary>Gets the bar manager.</summary>
        public BarManager BarManager
        {
            get { return m_barManager; }
        }

        /// <summary>Gets the command.</summary>
        public BarCommand Command
        {
            get { return m_command; }
        }

        /// <summary>Gets the link, or null when the command was reached without one.</summary>
        public BarCommandLink CommandLink
        {
            get { return m_commandLink; }
        }
    }

    /// <summary>Handles a command link event.</summary>
    public delegate void BarCommandLinkEventHandler(object sender, BarCommandLinkEventArgs e);
}
