// Stand-in for the third-party ActiproSoftware UI library (UIStudio.Bar): command links, their
// collections, and the Windows Forms items (ToolStripMenuItem, ToolStripButton, drop-downs) that
// show them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Bar
{
    /// <summary>
    /// One appearance of a command on a bar, a popup or an expander. The items that show it
    /// follow the command's caption, image, state and key text.
    /// </summary>
    public abstract class BarCommandLink
    {
        private readonly BarCommand m_command;
        private bool m_beginAGroup;
        private bool m_visible = true;
        internal BarCommandLinkCollection m_owner;
        internal readonly List<ToolStripItem> m_items = new List<ToolStripItem>();

        internal BarCommandLink(BarCommand command)
        {
            m_command = command;
            command.m_links.Add(this);
        }

        /// <summary>Gets the command the link shows.</summary>
        public BarCommand CommandCore
        {
            get { return m_command; }
        }

        /// <summary>Gets or sets whether a separator goes before the link.</summary>
        public bool BeginAGroup
        {
            get { return m_beginAGroup; }
            set
            {
                if (m_beginAGroup != value)
                {
                    m_beginAGroup = value;
                    NotifyOwner();
                }
            }
        }

        /// <summary>Gets or sets whether the link is shown.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible != value)
                {
                    m_visible = value;
                    NotifyOwner();
                }
            }
        }

        /// <summary>Called when the mouse pointer enters an item of the link.</summary>
        protected virtual void OnMouseEnter(MouseEventArgs e)
        {
        }

        /// <summary>Called when the mouse pointer leaves an item of the link.</summary>
        protected virtual void OnMouseLeave(MouseEventArgs e)
        {
        }

        internal void NotifyOwner()
        {
            if (m_owner != null)
            {
                m_owner.OnChanged();
            }
        }

        internal abstract ToolStripItem CreateItem(bool inMenu);

        /// <summary>Creates the item, ties it to this link and gives it the command's state.</summary>
        internal ToolStripItem BuildItem(bool inMenu)
        {
            ToolStripItem item = CreateItem(inMenu);
            item.Tag = this;
            item.Click += HandleItemClick;
            item.MouseEnter += HandleItemMouseEnter;
            item.MouseLeave += HandleItemMouseLeave;
            m_items.Add(item);
            UpdateItem(item);
            return item;
        }

        internal void RefreshItems()
        {
            foreach (ToolStripItem item in m_items)
            {
                UpdateItem(item);
            }
        }

        private void UpdateItem(ToolStripItem item)
        {
            BarCommand command = m_command;
            item.Text = command.Text;
            item.Image = command.Image;
            item.Enabled = command.Enabled;
            item.ToolTipText = command.ToolTipEnabled ? command.ToolTipText : null;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.Checked = command.IsChecked;
                menuItem.ShortcutKeyDisplayString = command.ShortcutText;
                menuItem.ShowShortcutKeys = command.ShortcutText != null;
            }
            else
            {
                item.DisplayStyle = command.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
                ToolStripButton button = item as ToolStripButton;
                if (button != null)
                {
                    button.Checked = command.IsChecked;
                }
            }
        }

        /// <summary>
        /// A click selects the link while the bars are being customized, and otherwise clicks
        /// the command when it is enabled.
        /// </summary>
        internal void PerformClick()
        {
            BarManager barManager = m_command.BarManager;
            if (barManager != null && barManager.CustomizeMode != BarCustomizeMode.None)
            {
                barManager.SelectCustomizeCommandLink(this);
                return;
            }
            if (m_command.Enabled && !(this is BarPopupButtonLink))
            {
                m_command.PerformClick(new BarCommandLinkEventArgs(this));
            }
        }

        private void HandleItemClick(object sender, EventArgs e)
        {
            PerformClick();
        }

        private void HandleItemMouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(CreateMouseEventArgs((ToolStripItem)sender));
        }

        private void HandleItemMouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(CreateMouseEventArgs((ToolStripItem)sender));
        }

        private static MouseEventArgs CreateMouseEventArgs(ToolStripItem item)
        {
            Point point = Point.Empty;
            if (item.Owner != null)
            {
                point = item.Owner.PointToClient(Control.MousePosition);
                point.Offset(-item.Bounds.X, -item.Bounds.Y);
            }
            return new MouseEventArgs(Control.MouseButtons, 0, point.X, point.Y, 0);
        }
    }

    /// <summary>A link shown as a button on a toolbar and as an item in a menu.</summary>
    public class BarButtonLink : BarCommandLink
    {
        /// <summary>Initializes a link to a button command.</summary>
        public BarButtonLink(BarButtonCommand command)
            : base(command)
        {
        }

        /// <summary>Initializes a link together with a new button command of its own.</summary>
        public BarButtonLink(string category, string name, string text, int imageIndex, bool enabled, bool checkable,
            bool isChecked, bool beginAGroup)
            : base(CreateCommand(category, name, text, imageIndex, enabled, checkable, isChecked))
        {
            BeginAGroup = beginAGroup;
        }

        /// <summary>Gets the command.</summary>
        public BarButtonCommand Command
        {
            get { return (BarButtonCommand)CommandCore; }
        }

        private static BarButtonCommand CreateCommand(string category, string name, string text, int imageIndex,
            bool enabled, bool checkable, bool isChecked)
        {
            BarButtonCommand command = new BarButtonCommand(category, name, text, imageIndex);
            command.Enabled = enabled;
            command.Checkable = checkable;
            command.Checked = isChecked;
            return command;
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
        }
    }

    /// <summary>
    /// A link shown as a menu (or a drop-down button on a toolbar) holding links of its own.
    /// Before its menu opens, each command in it is asked to update its state.
    /// </summary>
    public class BarPopupButtonLink : BarCommandLink
    {
        private readonly BarCommandLinkCollection m_commandLinks;

        /// <summary>Initializes a link to a popup command.</summary>
        public BarPopupButtonLink(BarPopupButtonCommand command)
            : base(command)
        {
            m_commandLinks = new BarCommandLinkCollection(true, OnCommandLinksChanged);
        }

        /// <summary>Gets the links of the menu.</summary>
        public BarCommandLinkCollection CommandLinks
        {
            get { return m_commandLinks; }
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            // A placeholder lets the drop-down open; its items are built when it opens.
            item.DropDownItems.Add(BarItems.CreatePlaceholder());
            item.DropDown.Opening += HandleDropDownOpening;
            return item;
        }

        private void HandleDropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ToolStripDropDown dropDown = (ToolStripDropDown)sender;
            BarItems.UpdateStates(m_commandLinks);
            BarItems.Rebuild(m_commandLinks, dropDown.Items, true, true);
        }

        private void OnCommandLinksChanged()
        {
            foreach (ToolStripItem item in m_items)
            {
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.DropDown.Visible)
                {
                    BarItems.Rebuild(m_commandLinks, dropDownItem.DropDownItems, true, true);
                }
            }
        }
    }

    /// <summary>A link replaced, wherever it shows, by the links of its expander command.</summary>
    public class BarExpanderButtonLink : BarCommandLink
    {
        /// <summary>Initializes a link to an expander command.</summary>
        public BarExpanderButtonLink(BarExpanderButtonCommand command)
            : base(command)
        {
        }

        /// <summary>Initializes a link together with a new expander command of its own.</summary>
        public BarExpanderButtonLink(string category, string name, string text, int imageIndex, bool enabled, bool beginAGroup)
            : base(CreateCommand(category, name, text, imageIndex, enabled))
        {
            BeginAGroup = beginAGroup;
        }

        private static BarExpanderButtonCommand CreateCommand(string category, string name, string text, int imageIndex, bool enabled)
        {
            BarExpanderButtonCommand command = new BarExpanderButtonCommand(category, name, text, imageIndex);
            command.Enabled = enabled;
            return command;
        }

        internal BarCommandLinkCollection ExpandedLinks
        {
            get { return ((BarExpanderButtonCommand)CommandCore).CommandLinks; }
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            throw new InvalidOperationException("An expander link is shown through its command's links.");
        }
    }

    /// <summary>
    /// The links of a bar, a popup link or an expander command. Names given to it are command
    /// full names.
    /// </summary>
    public class BarCommandLinkCollection : IEnumerable<BarCommandLink>
    {
        private readonly List<BarCommandLink> m_list = new List<BarCommandLink>();
        private readonly bool m_ownsLinks;
        private readonly Action m_changed;

        internal BarCommandLinkCollection(bool ownsLinks, Action changed)
        {
            m_ownsLinks = ownsLinks;
            m_changed = changed;
        }

        /// <summary>Gets the number of links.</summary>
        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>Gets the link at an index.</summary>
        public BarCommandLink this[int index]
        {
            get { return m_list[index]; }
        }

        /// <summary>Gets the first link to the command with this full name, or null.</summary>
        public BarCommandLink this[string fullName]
        {
            get
            {
                int index = IndexOf(fullName, true);
                return index < 0 ? null : m_list[index];
            }
        }

        /// <summary>Whether a link to the command with this full name is present.</summary>
        public bool Contains(string fullName)
        {
            return IndexOf(fullName, true) >= 0;
        }

        /// <summary>
        /// Gets the index of the first link whose command has this full name (or, when
        /// <paramref name="byFullName"/> is false, this name); -1 when there is none.
        /// </summary>
        public int IndexOf(string name, bool byFullName)
        {
            for (int i = 0; i < m_list.Count; i++)
            {
                BarCommand command = m_list[i].CommandCore;
                if ((byFullName ? command.FullName : command.Name) == name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Adds a link and returns its index.</summary>
        public int Add(BarCommandLink link)
        {
            Take(link);
            m_list.Add(link);
            OnChanged();
            return m_list.Count - 1;
        }

        /// <summary>Adds several links.</summary>
        public void AddRange(BarCommandLink[] links)
        {
            foreach (BarCommandLink link in links)
            {
                Take(link);
                m_list.Add(link);
            }
            OnChanged();
        }

        /// <summary>Inserts a link at an index.</summary>
        public void Insert(int index, BarCommandLink link)
        {
            Take(link);
            m_list.Insert(index, link);
            OnChanged();
        }

        /// <summary>Removes a link; a link not present is ignored.</summary>
        public void Remove(BarCommandLink link)
        {
            if (link != null && m_list.Remove(link))
            {
                Release(link);
                OnChanged();
            }
        }

        /// <summary>Removes the link at an index.</summary>
        public void RemoveAt(int index)
        {
            BarCommandLink link = m_list[index];
            m_list.RemoveAt(index);
            Release(link);
            OnChanged();
        }

        /// <summary>Copies the links to an array.</summary>
        public BarCommandLink[] ToArray()
        {
            return m_list.ToArray();
        }

        /// <summary>Enumerates the links.</summary>
        public IEnumerator<BarCommandLink> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        internal void Clear()
        {
            foreach (BarCommandLink link in m_list)
            {
                Release(link);
            }
            m_list.Clear();
            OnChanged();
        }

        internal void OnChanged()
        {
            if (m_changed != null)
            {
                m_changed();
            }
        }

        private void Take(BarCommandLink link)
        {
            if (m_ownsLinks)
            {
                // A link lives in one collection at a time.
                if (link.m_owner != null && link.m_owner != this)
                {
                    link.m_owner.Remove(link);
                }
                link.m_owner = this;
            }
        }

        private void Release(BarCommandLink link)
        {
            if (m_ownsLinks && link.m_owner == this)
            {
                link.m_owner = null;
            }
        }
    }

    /// <summary>Builds and clears the Windows Forms items that show links.</summary>
    internal static class BarItems
    {
        internal static ToolStripItem CreatePlaceholder()
        {
            ToolStripMenuItem placeholder = new ToolStripMenuItem("(empty)");
            placeholder.Enabled = false;
            return placeholder;
        }

        /// <summary>
        /// Replaces the items with new ones for the visible links; an empty drop-down keeps a
        /// disabled placeholder.
        /// </summary>
        internal static void Rebuild(BarCommandLinkCollection links, ToolStripItemCollection items, bool inMenu, bool isDropDown)
        {
            Clear(items);
            Build(links, items, inMenu);
            if (isDropDown && items.Count == 0)
            {
                items.Add(CreatePlaceholder());
            }
        }

        private static void Build(BarCommandLinkCollection links, ToolStripItemCollection items, bool inMenu)
        {
            foreach (BarCommandLink link in links)
            {
                if (!link.Visible)
                {
                    continue;
                }
                if (link.BeginAGroup && items.Count > 0 && !(items[items.Count - 1] is ToolStripSeparator))
                {
                    items.Add(new ToolStripSeparator());
                }
                BarExpanderButtonLink expander = link as BarExpanderButtonLink;
                if (expander != null)
                {
                    Build(expander.ExpandedLinks, items, inMenu);
                    continue;
                }
                items.Add(link.BuildItem(inMenu));
            }
        }

        /// <summary>Removes the items and unties them (and those of their drop-downs) from their links.</summary>
        internal static void Clear(ToolStripItemCollection items)
        {
            ToolStripItem[] old = new ToolStripItem[items.Count];
            items.CopyTo(old, 0);
            items.Clear();
            foreach (ToolStripItem item in old)
            {
                Release(item);
            }
        }

        private static void Release(ToolStripItem item)
        {
            BarCommandLink link = item.Tag as BarCommandLink;
            if (link != null)
            {
                link.m_items.Remove(item);
            }
            ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
            if (dropDownItem != null && dropDownItem.HasDropDownItems)
            {
                Clear(dropDownItem.DropDownItems);
            }
            item.Dispose();
        }

        /// <summary>Asks each command of the visible links (expanders included) to update its state.</summary>
        internal static void UpdateStates(BarCommandLinkCollection links)
        {
            foreach (BarCommandLink link in links.ToArray())
            {
                if (!link.Visible)
                {
                    continue;
                }
                link.CommandCore.UpdateState(new BarCommandLinkEventArgs(link));
                BarExpanderButtonLink expander = link as BarExpanderButtonLink;
                if (expander != null)
                {
                    foreach (BarCommandLink expanded in expander.ExpandedLinks.ToArray())
                    {
                        expanded.CommandCore.UpdateState(new BarCommandLinkEventArgs(expanded));
                    }
                }
            }
        }
    }
}
