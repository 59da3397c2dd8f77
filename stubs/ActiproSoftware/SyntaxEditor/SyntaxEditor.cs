// Stand-in for the third-party ActiproSoftware UI library: the SyntaxEditor control, as
// DotNetFormulaBox subclasses it. It is a RichTextBox whose text is parsed by the language
// definition that its document loads and coloured token by token; typing raises KeyTyping
// (cancellable), then the language's triggers, then KeyTyped; matching brackets are highlighted
// beside the caret; IntelliPrompt shows a member list and parameter info over the editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>Which scroll bars the editor shows.</summary>
    public enum ScrollBarType
    {
        None,
        Horizontal,
        Vertical,
        VerticalAndHorizontal
    }

    /// <summary>How the editor splits into views (the stand-in has one view).</summary>
    public enum SyntaxEditorSplitType
    {
        NoSplit
    }

    /// <summary>Data of a trigger that fired.</summary>
    public class TriggerEventArgs : EventArgs
    {
        public TriggerEventArgs(Trigger trigger)
        {
            Trigger = trigger;
        }

        public Trigger Trigger { get; }
    }

    /// <summary>Data of a key about to be typed; Cancel keeps it out of the text.</summary>
    public class KeyTypingEventArgs : CancelEventArgs
    {
        public KeyTypingEventArgs(char keyChar, Keys keyData)
        {
            KeyChar = keyChar;
            KeyData = keyData;
        }

        public char KeyChar { get; }

        public Keys KeyData { get; }
    }

    /// <summary>Data of a key typed into the text.</summary>
    public class KeyTypedEventArgs : EventArgs
    {
        public KeyTypedEventArgs(char keyChar)
        {
            KeyChar = keyChar;
        }

        public char KeyChar { get; }
    }

    /// <summary>Data of a change of the selection or caret.</summary>
    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(DocumentPosition lastCaretDocumentPosition)
        {
            LastCaretDocumentPosition = lastCaretDocumentPosition;
        }

        /// <summary>Where the caret was before the change.</summary>
        public DocumentPosition LastCaretDocumentPosition { get; }
    }

    /// <summary>The editor's caret.</summary>
    public class Caret
    {
        private readonly SyntaxEditor m_editor;

        internal Caret(SyntaxEditor editor)
        {
            m_editor = editor;
        }

        /// <summary>The caret's offset: the end of the selection.</summary>
        public int Offset
        {
            get { return m_editor.SelectionStart + m_editor.SelectionLength; }
        }

        /// <summary>The width of the insert caret (the text box draws its own).</summary>
        public int InsertWidth { get; set; }
    }

    /// <summary>The selection of a view.</summary>
    public class Selection
    {
        private readonly SyntaxEditor m_editor;

        internal Selection(SyntaxEditor editor)
        {
            m_editor = editor;
        }

        public int StartOffset
        {
            get { return m_editor.SelectionStart; }
        }

        public int EndOffset
        {
            get { return m_editor.SelectionStart + m_editor.SelectionLength; }
        }

        public int Length
        {
            get { return m_editor.SelectionLength; }
        }

        /// <summary>Puts the caret at the start of its line.</summary>
        public void MoveToLineStart()
        {
            int caret = EndOffset;
            m_editor.Select(caret == 0 ? 0 : m_editor.Text.LastIndexOf('\n', caret - 1) + 1, 0);
        }

        /// <summary>Selects from the selection's start to the end of its line.</summary>
        public void SelectToLineEnd()
        {
            string text = m_editor.Text;
            int start = StartOffset;
            int end = text.IndexOf('\n', start);
            m_editor.Select(start, (end < 0 ? text.Length : end) - start);
        }
    }

    /// <summary>A view of the editor (the stand-in has one).</summary>
    public class EditorView
    {
        private readonly SyntaxEditor m_editor;

        internal EditorView(SyntaxEditor editor)
        {
            m_editor = editor;
            Selection = new Selection(editor);
        }

        public string SelectedText
        {
            get { return m_editor.SelectedText; }
        }

        public Selection Selection { get; }
    }

    /// <summary>Draws the editor: its border and the text area's background.</summary>
    public class VisualStudio2005SyntaxEditorRenderer
    {
        private SimpleBorder m_border;
        private SolidColorBackgroundFill m_textAreaBackgroundFill;

        internal SyntaxEditor Editor;

        public SimpleBorder Border
        {
            get { return m_border; }
            set
            {
                m_border = value;
                Apply();
            }
        }

        public SolidColorBackgroundFill TextAreaBackgroundFill
        {
            get { return m_textAreaBackgroundFill; }
            set
            {
                m_textAreaBackgroundFill = value;
                Apply();
            }
        }

        internal void Apply()
        {
            if (Editor == null)
                return;
            if (m_border != null)
            {
                Editor.BorderStyle = m_border.Style == SimpleBorderStyle.None ? BorderStyle.None
                    : m_border.Style == SimpleBorderStyle.Flat ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
            }
            if (m_textAreaBackgroundFill != null)
                Editor.SetTextAreaBackColor(m_textAreaBackgroundFill.Color);
        }
    }

    /// <summary>A code editor: a RichTextBox with a parsed, coloured document and IntelliPrompt.</summary>
    public class SyntaxEditor : RichTextBox
    {
        private const int WM_CHAR = 0x0102;
        private static readonly Color c_bracketBackColor = Color.LightGray;

        private Document m_document;
        private Caret m_caret;
        private EditorView m_view;
        private IntelliPrompt m_intelliPrompt;
        private VisualStudio2005SyntaxEditorRenderer m_renderer;
        private ScrollBarType m_scrollBarType;
        private bool m_bracketHighlightingVisible;
        private bool m_colouring;
        private int m_lastCaretOffset;
        private Keys m_lastKeyData;
        private bool m_typedPending;
        private char m_typedChar;
        private int m_typedOffset;
        private int[] m_brackets;

        public SyntaxEditor()
        {
            DetectUrls = false;
            m_caret = new Caret(this);
            m_view = new EditorView(this);
            m_document = new Document(this);
            m_intelliPrompt = new IntelliPrompt(this);
        }

        public Document Document
        {
            get { return m_document; }
        }

        public Caret Caret
        {
            get { return m_caret; }
        }

        public EditorView SelectedView
        {
            get { return m_view; }
        }

        public IntelliPrompt IntelliPrompt
        {
            get { return m_intelliPrompt; }
        }

        /// <summary>The width of the selection margin (the stand-in draws no margin).</summary>
        public int SelectionMarginWidth { get; set; }

        /// <summary>Whether the indicator margin shows (the stand-in draws no margin).</summary>
        public bool IndicatorMarginVisible { get; set; }

        /// <summary>Whether indentation guides show (the stand-in draws none).</summary>
        public bool IndentationGuidesVisible { get; set; }

        public SyntaxEditorSplitType SplitType { get; set; }

        public ScrollBarType ScrollBarType
        {
            get { return m_scrollBarType; }
            set
            {
                m_scrollBarType = value;
                WordWrap = value != ScrollBarType.Horizontal && value != ScrollBarType.VerticalAndHorizontal;
                ScrollBars = (RichTextBoxScrollBars)(int)value;
            }
        }

        /// <summary>Whether the bracket that matches the one beside the caret is highlighted.</summary>
        public bool BracketHighlightingVisible
        {
            get { return m_bracketHighlightingVisible; }
            set
            {
                m_bracketHighlightingVisible = value;
                HighlightBrackets();
            }
        }

        /// <summary>Whether a bracket just after the caret counts too (not only the one before it).</summary>
        public bool BracketHighlightingInclusive { get; set; }

        public VisualStudio2005SyntaxEditorRenderer Renderer
        {
            get { return m_renderer; }
            set
            {
                m_renderer = value;
                if (m_renderer != null)
                {
                    m_renderer.Editor = this;
                    m_renderer.Apply();
                }
            }
        }

        /// <summary>The renderer in use: the one set, else a default one.</summary>
        public VisualStudio2005SyntaxEditorRenderer RendererResolved
        {
            get
            {
                if (m_renderer == null)
                    Renderer = new VisualStudio2005SyntaxEditorRenderer();
                return m_renderer;
            }
        }

        internal void SetTextAreaBackColor(Color color)
        {
            base.BackColor = color;
            ApplyColouring();
        }

        #region Typing

        protected override bool IsInputKey(Keys keyData)
        {
            // While the member list shows, Tab and Enter belong to it.
            Keys key = keyData & Keys.KeyCode;
            if (m_intelliPrompt != null && m_intelliPrompt.MemberList.Visible && (key == Keys.Tab || key == Keys.Return))
                return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            m_lastKeyData = e.KeyData;
            base.OnKeyDown(e);
            if (!e.Handled && m_intelliPrompt.MemberList.HandleKey(e.KeyCode))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || ReadOnly || (char.IsControl(e.KeyChar) && e.KeyChar != '\t' && e.KeyChar != '\r'))
                return;
            KeyTypingEventArgs typing = new KeyTypingEventArgs(e.KeyChar, m_lastKeyData);
            OnKeyTyping(typing);
            if (typing.Cancel)
            {
                e.Handled = true;
                return;
            }
            m_typedPending = true;
            m_typedChar = e.KeyChar;
            m_typedOffset = SelectionStart;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_CHAR && m_typedPending)
            {
                // The character is in the text now: fire the triggers it matches, then KeyTyped.
                m_typedPending = false;
                IToken token = m_document.Tokens.GetTokenAtOffset(m_typedOffset);
                foreach (Trigger trigger in m_document.Language.Triggers)
                {
                    if (trigger.Character == m_typedChar && token.StartOffset == m_typedOffset && token.Key == trigger.TokenKey)
                        OnTriggerActivated(new TriggerEventArgs(trigger));
                }
                OnKeyTyped(new KeyTypedEventArgs(m_typedChar));
            }
        }

        /// <summary>Called before a typed character goes into the text.</summary>
        protected virtual void OnKeyTyping(KeyTypingEventArgs e)
        {
        }

        /// <summary>Called after a typed character went into the text.</summary>
        protected virtual void OnKeyTyped(KeyTypedEventArgs e)
        {
        }

        /// <summary>Called when a typed character fires a trigger of the language.</summary>
        protected virtual void OnTriggerActivated(TriggerEventArgs e)
        {
        }

        #endregion

        #region Text, selection and colours

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_document == null)
                return;
            ApplyColouring();
            m_intelliPrompt.MemberList.FollowText();
            m_document.RaiseTextChanged();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (m_colouring || m_document == null)
                return;
            base.OnSelectionChanged(e);
            HighlightBrackets();
            SelectionEventArgs args = new SelectionEventArgs(m_document.OffsetToPosition(m_lastCaretOffset));
            m_lastCaretOffset = m_caret.Offset;
            OnSelectionChanged(args);
        }

        /// <summary>Called when the selection or the caret moves.</summary>
        protected virtual void OnSelectionChanged(SelectionEventArgs e)
        {
        }

        /// <summary>Colours every token as the language definition says, then the brackets.</summary>
        internal void ApplyColouring()
        {
            if (m_colouring || m_document == null)
                return;
            m_colouring = true;
            int start = SelectionStart;
            int length = SelectionLength;
            foreach (Token token in m_document.GetTokens())
            {
                if (token.Length == 0)
                    continue;
                Select(token.StartOffset, token.Length);
                SelectionColor = token.ForeColor.IsEmpty ? ForeColor : token.ForeColor;
                SelectionBackColor = BackColor;
            }
            m_brackets = null;
            Select(start, length);
            m_colouring = false;
            HighlightBrackets();
        }

        /// <summary>Highlights the bracket beside the caret and its match, found through the
        /// bracket tokens that the language definition pairs.</summary>
        private void HighlightBrackets()
        {
            if (m_colouring || m_document == null)
                return;
            int[] brackets = m_bracketHighlightingVisible && SelectionLength == 0 ? FindBrackets() : null;
            if (brackets == null && m_brackets == null)
                return;
            m_colouring = true;
            int start = SelectionStart;
            int length = SelectionLength;
            int textLength = TextLength;
            if (m_brackets != null)
                PaintBrackets(m_brackets, BackColor, textLength);
            m_brackets = brackets;
            if (m_brackets != null)
                PaintBrackets(m_brackets, c_bracketBackColor, textLength);
            Select(start, length);
            m_colouring = false;
        }

        private void PaintBrackets(int[] offsets, Color color, int textLength)
        {
            foreach (int offset in offsets)
            {
                if (offset < textLength)
                {
                    Select(offset, 1);
                    SelectionBackColor = color;
                }
            }
        }

        private int[] FindBrackets()
        {
            int caret = m_caret.Offset;
            int[] found = caret > 0 ? MatchBracket(m_document.Tokens.GetTokenAtOffset(caret - 1)) : null;
            if (found == null && BracketHighlightingInclusive)
                found = MatchBracket(m_document.Tokens.GetTokenAtOffset(caret));
            return found;
        }

        private int[] MatchBracket(IToken token)
        {
            foreach (var pair in m_document.Language.Brackets)
            {
                int step = token.Key == pair.Key ? 1 : token.Key == pair.Value ? -1 : 0;
                if (step == 0)
                    continue;
                var tokens = m_document.GetTokens();
                int depth = 0;
                for (int i = ((Token)token).Index; i >= 0 && i < tokens.Count; i += step)
                {
                    if (tokens[i].Key == pair.Key)
                        depth += step;
                    else if (tokens[i].Key == pair.Value)
                        depth -= step;
                    if (depth == 0)
                        return new int[] { token.StartOffset, tokens[i].StartOffset };
                }
            }
            return null;
        }

        #endregion

        #region IntelliPrompt

        /// <summary>Called when the member list's selected item wants its description.</summary>
        protected virtual void OnIntelliPromptMemberListItemDescriptionRequested(EventArgs e)
        {
        }

        /// <summary>Called when the member list closes (completed or aborted).</summary>
        protected virtual void OnIntelliPromptMemberListClosed(CancelEventArgs e)
        {
        }

        internal void RaiseMemberListItemDescriptionRequested()
        {
            OnIntelliPromptMemberListItemDescriptionRequested(EventArgs.Empty);
        }

        internal void RaiseMemberListClosed()
        {
            OnIntelliPromptMemberListClosed(new CancelEventArgs());
        }

        #endregion
    }
}
