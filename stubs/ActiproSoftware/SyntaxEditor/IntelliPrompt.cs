// Stand-in for the third-party ActiproSoftware UI library: the SyntaxEditor's IntelliPrompt, as
// DotNetFormulaBox uses it. The member list is a ListBox and the parameter info a small drawn tip,
// both shown over the editor's form (or parent) below the text that they belong to.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>The editor's IntelliPrompt popups.</summary>
    public class IntelliPrompt
    {
        internal IntelliPrompt(SyntaxEditor editor)
        {
            MemberList = new IntelliPromptMemberList(editor);
            ParameterInfo = new IntelliPromptParameterInfo(editor);
        }

        public IntelliPromptMemberList MemberList { get; }

        public IntelliPromptParameterInfo ParameterInfo { get; }

        /// <summary>Places a popup below the character at offset, on the editor's form or parent.</summary>
        internal static bool Place(SyntaxEditor editor, Control popup, int offset)
        {
            Control host = (Control)editor.FindForm() ?? editor.Parent;
            if (host == null)
                return false;
            if (popup.Parent != host)
                host.Controls.Add(popup);
            Point point = editor.GetPositionFromCharIndex(Math.Max(0, Math.Min(offset, editor.TextLength - 1)));
            if (offset >= editor.TextLength && editor.TextLength > 0)
                point.X += TextRenderer.MeasureText(editor.Text.Substring(editor.TextLength - 1), editor.Font).Width;
            point.Y += editor.Font.Height + 2;
            popup.Location = host.PointToClient(editor.PointToScreen(point));
            popup.Visible = true;
            popup.BringToFront();
            return true;
        }
    }

    /// <summary>An item of the member list.</summary>
    public class IntelliPromptMemberListItem
    {
        public string Text { get; set; }

        public int ImageIndex { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>The list of members offered for completion.</summary>
    public class IntelliPromptMemberList
    {
        private readonly SyntaxEditor m_editor;
        private readonly List<IntelliPromptMemberListItem> m_items = new List<IntelliPromptMemberListItem>();
        private ListBox m_listBox;
        private ToolTip m_toolTip;
        private int m_startOffset;
        private bool m_visible;

        internal IntelliPromptMemberList(SyntaxEditor editor)
        {
            m_editor = editor;
        }

        public ImageList ImageList { get; set; }

        /// <summary>Whether typed text must match an item's case to select it.</summary>
        public bool CaseSensitiveMatch { get; set; }

        public int Count
        {
            get { return m_items.Count; }
        }

        public bool Visible
        {
            get { return m_visible; }
        }

        public IntelliPromptMemberListItem SelectedItem
        {
            get { return m_visible && m_listBox.SelectedIndex >= 0 ? m_items[m_listBox.SelectedIndex] : null; }
        }

        public void Clear()
        {
            m_items.Clear();
        }

        /// <summary>Shows the list for the word that starts at the caret.</summary>
        public void Show()
        {
            Show(m_editor.Caret.Offset, 0);
        }

        /// <summary>Shows the list for the word of <paramref name="length"/> characters at
        /// <paramref name="offset"/>; completion replaces the text from there to the caret.</summary>
        public void Show(int offset, int length)
        {
            if (m_items.Count == 0)
                return;
            if (m_listBox == null)
            {
                m_listBox = new ListBox();
                m_listBox.TabStop = false;
                m_listBox.IntegralHeight = false;
                m_listBox.DrawMode = DrawMode.OwnerDrawFixed;
                m_listBox.DrawItem += DrawItem;
                m_listBox.SelectedIndexChanged += SelectedIndexChanged;
                m_listBox.MouseDoubleClick += delegate { Complete(); };
                m_listBox.Click += delegate { m_editor.Focus(); };
                m_toolTip = new ToolTip();
            }
            m_startOffset = offset;
            m_listBox.ItemHeight = Math.Max(m_editor.Font.Height, ImageList == null ? 0 : ImageList.ImageSize.Height) + 2;
            m_listBox.Items.Clear();
            int width = 100;
            foreach (IntelliPromptMemberListItem item in m_items)
            {
                m_listBox.Items.Add(item);
                width = Math.Max(width, TextRenderer.MeasureText(item.Text, m_editor.Font).Width + m_listBox.ItemHeight + 24);
            }
            m_listBox.Size = new Size(width, m_listBox.ItemHeight * Math.Min(m_items.Count, 8) + 4);
            m_visible = true;
            IntelliPrompt.Place(m_editor, m_listBox, offset);
            FollowText();
        }

        /// <summary>Puts the selected item's text in place of the word and closes the list.</summary>
        public void Complete()
        {
            IntelliPromptMemberListItem item = SelectedItem;
            if (item == null)
                return;
            int end = Math.Max(m_startOffset, m_editor.Caret.Offset);
            Close();
            m_editor.Select(m_startOffset, end - m_startOffset);
            m_editor.SelectedText = item.Text;
        }

        /// <summary>Closes the list without completing.</summary>
        public void Abort()
        {
            if (m_visible)
                Close();
        }

        private void Close()
        {
            m_visible = false;
            m_listBox.Visible = false;
            m_editor.RaiseMemberListClosed();
        }

        /// <summary>Selects the first item that starts with the text typed since the list opened.</summary>
        internal void FollowText()
        {
            if (!m_visible)
                return;
            int caret = m_editor.Caret.Offset;
            if (caret < m_startOffset)
                return;
            string typed = m_editor.Text.Substring(m_startOffset, caret - m_startOffset);
            StringComparison comparison = CaseSensitiveMatch ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int index = m_items.FindIndex(item => item.Text.StartsWith(typed, comparison));
            m_listBox.SelectedIndex = index >= 0 ? index : (typed.Length == 0 ? 0 : -1);
        }

        /// <summary>Keys that the visible list takes from the editor: arrows and pages move, Enter
        /// completes (or, with nothing selected, closes the list and goes on to the text), Escape
        /// aborts.</summary>
        internal bool HandleKey(Keys key)
        {
            if (!m_visible)
                return false;
            int index = m_listBox.SelectedIndex;
            int page = Math.Max(1, m_listBox.ClientSize.Height / m_listBox.ItemHeight - 1);
            switch (key)
            {
                case Keys.Up:
                    index--;
                    break;
                case Keys.Down:
                    index++;
                    break;
                case Keys.PageUp:
                    index -= page;
                    break;
                case Keys.PageDown:
                    index += page;
                    break;
                case Keys.Return:
                    if (SelectedItem == null)
                    {
                        Abort();
                        return false;
                    }
                    Complete();
                    return true;
                case Keys.Escape:
                    Abort();
                    return true;
                default:
                    return false;
            }
            m_listBox.SelectedIndex = Math.Max(0, Math.Min(index, m_items.Count - 1));
            return true;
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_visible || m_listBox.SelectedIndex < 0)
                return;
            m_editor.RaiseMemberListItemDescriptionRequested();
            m_toolTip.SetToolTip(m_listBox, m_items[m_listBox.SelectedIndex].Description);
        }

        private void DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= m_items.Count)
                return;
            IntelliPromptMemberListItem item = m_items[e.Index];
            int x = e.Bounds.X + 2;
            if (ImageList != null)
            {
                if (item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                    e.Graphics.DrawImage(ImageList.Images[item.ImageIndex], x, e.Bounds.Y + 1);
                x += ImageList.ImageSize.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(x, e.Bounds.Y + 1), e.ForeColor);
        }
    }

    /// <summary>The parameter info tip: one of its Info texts (with &lt;b&gt; and &lt;br /&gt;
    /// markup) shown below an offset.</summary>
    public class IntelliPromptParameterInfo
    {
        private readonly SyntaxEditor m_editor;
        private readonly StringCollection m_info = new StringCollection();
        private Label m_tip;
        private int m_offset;
        private int m_selectedIndex;
        private bool m_visible;

        internal IntelliPromptParameterInfo(SyntaxEditor editor)
        {
            m_editor = editor;
        }

        /// <summary>The tips, one per overload.</summary>
        public StringCollection Info
        {
            get { return m_info; }
        }

        /// <summary>The overload shown.</summary>
        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                m_selectedIndex = value;
                if (m_visible)
                    MeasureAndResize(Point.Empty);
            }
        }

        public bool Visible
        {
            get { return m_visible; }
        }

        /// <summary>Shows the tip below <paramref name="offset"/>.</summary>
        public void Show(int offset)
        {
            if (m_info.Count == 0)
                return;
            if (m_tip == null)
            {
                m_tip = new Label();
                m_tip.BorderStyle = BorderStyle.FixedSingle;
                m_tip.BackColor = SystemColors.Info;
                m_tip.Paint += PaintTip;
            }
            if (m_selectedIndex >= m_info.Count)
                m_selectedIndex = 0;
            m_offset = offset;
            m_visible = true;
            MeasureAndResize(Point.Empty);
        }

        public void Hide()
        {
            m_visible = false;
            if (m_tip != null)
                m_tip.Visible = false;
        }

        /// <summary>Measures the shown text again and resizes the tip, placed below its offset and
        /// moved by <paramref name="location"/>.</summary>
        public void MeasureAndResize(Point location)
        {
            if (!m_visible)
                return;
            Size size = Layout(null);
            m_tip.Size = new Size(size.Width + 6, size.Height + 6);
            if (IntelliPrompt.Place(m_editor, m_tip, m_offset))
                m_tip.Location = new Point(m_tip.Left + location.X, m_tip.Top + location.Y);
            m_tip.Invalidate();
        }

        private void PaintTip(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(m_tip.BackColor);
            Layout(e.Graphics);
        }

        /// <summary>Measures (and with a Graphics, draws) the selected text: bold between &lt;b&gt;
        /// and &lt;/b&gt;, a new line at &lt;br /&gt;.</summary>
        private Size Layout(Graphics graphics)
        {
            string text = m_selectedIndex >= 0 && m_selectedIndex < m_info.Count ? m_info[m_selectedIndex] : "";
            text = text.Replace("<br/>", "<br />");
            Font regular = m_editor.Font;
            using (Font bold = new Font(regular, FontStyle.Bold))
            {
                int x = 0;
                int y = 0;
                int width = 0;
                bool isBold = false;
                string[] parts = text.Split(new string[] { "<b>", "</b>", "<br />" }, StringSplitOptions.None);
                int position = 0;
                foreach (string part in parts)
                {
                    if (part.Length > 0)
                    {
                        Font font = isBold ? bold : regular;
                        TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
                        if (graphics != null)
                            TextRenderer.DrawText(graphics, part, font, new Point(x + 3, y + 3), SystemColors.InfoText, flags);
                        x += TextRenderer.MeasureText(part, font, Size.Empty, flags).Width;
                        width = Math.Max(width, x);
                    }
                    position += part.Length;
                    if (position < text.Length)
                    {
                        if (string.CompareOrdinal(text, position, "<br />", 0, 6) == 0)
                        {
                            x = 0;
                            y += regular.Height;
                        }
                        else
                        {
                            isBold = text[position + 1] == 'b';
                        }
                        position = text.IndexOf('>', position) + 1;
                    }
                }
                return new Size(width, y + regular.Height);
            }
        }
    }
}
