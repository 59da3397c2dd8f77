// Stand-in for the third-party ActiproSoftware UI library: the SyntaxEditor's document (text,
// tokens, lines, find, undo/redo, span indicator layers), as DotNetFormulaBox uses it. The text
// lives in the editor's RichTextBox; undo and redo are the text box's own.
using System;
using System.Collections.Generic;
using System.IO;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>Handles a change of a document's text.</summary>
    public delegate void DocumentModificationEventHandler(object sender, DocumentModificationEventArgs e);

    /// <summary>Data of a change of a document's text.</summary>
    public class DocumentModificationEventArgs : EventArgs
    {
    }

    /// <summary>A line and character position in a document.</summary>
    public class DocumentPosition
    {
        public DocumentPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; }

        public int Character { get; }
    }

    /// <summary>The text of a SyntaxEditor with its language, tokens and helpers.</summary>
    public class Document
    {
        private readonly SyntaxEditor m_editor;
        private SyntaxLanguage m_language = new SyntaxLanguage();
        private string m_lexedText;
        private List<Token> m_tokens;

        internal Document(SyntaxEditor editor)
        {
            m_editor = editor;
            Tokens = new TokenCollection(this);
            UndoRedo = new UndoRedoManager(editor);
            FindReplace = new FindReplace(this);
            SpanIndicatorLayers = new SpanIndicatorLayerCollection();
        }

        /// <summary>Raised after the text changes.</summary>
        public event DocumentModificationEventHandler TextChanged;

        public string Text
        {
            get { return m_editor.Text; }
        }

        public bool ReadOnly
        {
            get { return m_editor.ReadOnly; }
            set { m_editor.ReadOnly = value; }
        }

        public TokenCollection Tokens { get; }

        public UndoRedoManager UndoRedo { get; }

        public FindReplace FindReplace { get; }

        public SpanIndicatorLayerCollection SpanIndicatorLayers { get; }

        /// <summary>The lines of the text, split at line feeds.</summary>
        public DocumentLineCollection Lines
        {
            get { return new DocumentLineCollection(Text.Split('\n')); }
        }

        internal SyntaxLanguage Language
        {
            get { return m_language; }
        }

        /// <summary>Loads the language definition (format: see Language.cs) that parses the text;
        /// <paramref name="reserved"/> is not used (the code passes 0).</summary>
        public void LoadLanguageFromXml(Stream stream, int reserved)
        {
            m_language = SyntaxLanguage.Load(stream);
            m_lexedText = null;
            m_editor.ApplyColouring();
        }

        /// <summary>A stream that reads the tokens backwards from <paramref name="token"/>.</summary>
        public TokenStream GetTokenStream(IToken token)
        {
            return new TokenStream(GetTokens(), ((Token)token).Index);
        }

        public string GetTokenText(IToken token)
        {
            return Text.Substring(token.StartOffset, token.Length);
        }

        public string GetSubstring(int offset, int length)
        {
            return Text.Substring(offset, length);
        }

        public int PositionToOffset(DocumentPosition position)
        {
            string text = Text;
            int offset = 0;
            for (int line = 0; line < position.Line; line++)
                offset = text.IndexOf('\n', offset) + 1;
            return offset + position.Character;
        }

        internal DocumentPosition OffsetToPosition(int offset)
        {
            string text = Text;
            offset = Math.Max(0, Math.Min(offset, text.Length));
            int lineStart = offset == 0 ? 0 : text.LastIndexOf('\n', offset - 1) + 1;
            int line = 0;
            for (int i = 0; i < lineStart; i++)
            {
                if (text[i] == '\n')
                    line++;
            }
            return new DocumentPosition(line, offset - lineStart);
        }

        /// <summary>The tokens of the current text, parsed again when the text has changed.</summary>
        internal List<Token> GetTokens()
        {
            string text = Text;
            if (m_tokens == null || text != m_lexedText)
            {
                m_tokens = m_language.Lex(text);
                m_lexedText = text;
            }
            return m_tokens;
        }

        internal void RaiseTextChanged()
        {
            TextChanged?.Invoke(this, new DocumentModificationEventArgs());
        }
    }

    /// <summary>A line of a document.</summary>
    public class DocumentLine
    {
        internal DocumentLine(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    /// <summary>The lines of a document.</summary>
    public class DocumentLineCollection
    {
        private readonly string[] m_lines;

        internal DocumentLineCollection(string[] lines)
        {
            m_lines = lines;
        }

        public int Count
        {
            get { return m_lines.Length; }
        }

        public DocumentLine this[int index]
        {
            get { return new DocumentLine(m_lines[index]); }
        }
    }

    /// <summary>Undo and redo of the editor's text box.</summary>
    public class UndoRedoManager
    {
        private readonly SyntaxEditor m_editor;

        internal UndoRedoManager(SyntaxEditor editor)
        {
            m_editor = editor;
            UndoStack = new UndoRedoStack(() => m_editor.CanUndo ? m_editor.UndoActionName : null);
            RedoStack = new UndoRedoStack(() => m_editor.CanRedo ? m_editor.RedoActionName : null);
        }

        public bool CanUndo
        {
            get { return m_editor.CanUndo; }
        }

        public bool CanRedo
        {
            get { return m_editor.CanRedo; }
        }

        public UndoRedoStack UndoStack { get; }

        public UndoRedoStack RedoStack { get; }

        public void Undo()
        {
            m_editor.Undo();
        }

        public void Redo()
        {
            m_editor.Redo();
        }
    }

    /// <summary>An undo or redo stack. The text box tells only its most recent action, so the stack
    /// holds that one (at index Count - 1) or nothing.</summary>
    public class UndoRedoStack
    {
        private readonly Func<string> m_topName;

        internal UndoRedoStack(Func<string> topName)
        {
            m_topName = topName;
        }

        public int Count
        {
            get { return m_topName() == null ? 0 : 1; }
        }

        public string GetName(int index)
        {
            if (index != Count - 1 || index < 0)
                throw new ArgumentOutOfRangeException(nameof(index));
            return m_topName();
        }
    }

    /// <summary>What to find.</summary>
    public class FindReplaceOptions
    {
        public string FindText { get; set; } = "";

        /// <summary>Search towards the start of the document.</summary>
        public bool SearchUp { get; set; }
    }

    /// <summary>A text found.</summary>
    public class FindReplaceResult
    {
        internal FindReplaceResult(int startOffset)
        {
            StartOffset = startOffset;
        }

        public int StartOffset { get; }
    }

    /// <summary>The results of a find.</summary>
    public class FindReplaceResultSet
    {
        private readonly List<FindReplaceResult> m_results = new List<FindReplaceResult>();

        internal FindReplaceResultSet(bool pastDocumentEnd, FindReplaceResult result)
        {
            PastDocumentEnd = pastDocumentEnd;
            if (result != null)
                m_results.Add(result);
        }

        /// <summary>The search started outside the document.</summary>
        public bool PastDocumentEnd { get; }

        public int Count
        {
            get { return m_results.Count; }
        }

        public FindReplaceResult this[int index]
        {
            get { return m_results[index]; }
        }
    }

    /// <summary>Finds text in a document (ordinal, case-sensitive).</summary>
    public class FindReplace
    {
        private readonly Document m_document;

        internal FindReplace(Document document)
        {
            m_document = document;
        }

        /// <summary>Finds the nearest match: searching down, the first that starts at or after
        /// <paramref name="startOffset"/>; searching up, the last that ends at or before it.</summary>
        public FindReplaceResultSet Find(FindReplaceOptions options, int startOffset)
        {
            string text = m_document.Text;
            string find = options.FindText;
            if (startOffset < 0 || startOffset > text.Length)
                return new FindReplaceResultSet(true, null);
            int found;
            if (!options.SearchUp)
                found = text.IndexOf(find, startOffset, StringComparison.Ordinal);
            else if (startOffset < find.Length)
                found = -1;
            else
                found = text.LastIndexOf(find, startOffset - 1, startOffset, StringComparison.Ordinal);
            return new FindReplaceResultSet(false, found < 0 ? null : new FindReplaceResult(found));
        }
    }

    /// <summary>A layer of marked text ranges (such as error tips).</summary>
    public class SpanIndicatorLayer
    {
        private readonly List<KeyValuePair<int, int>> m_spans = new List<KeyValuePair<int, int>>();

        public void Clear()
        {
            m_spans.Clear();
        }
    }

    /// <summary>A document's span indicator layers, found by key.</summary>
    public class SpanIndicatorLayerCollection
    {
        private readonly Dictionary<string, SpanIndicatorLayer> m_layers = new Dictionary<string, SpanIndicatorLayer>();

        /// <summary>The layer with the key, or null.</summary>
        public SpanIndicatorLayer this[string key]
        {
            get
            {
                SpanIndicatorLayer layer;
                return m_layers.TryGetValue(key, out layer) ? layer : null;
            }
        }
    }
}
