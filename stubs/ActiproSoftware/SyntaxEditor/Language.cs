// Stand-in for the third-party ActiproSoftware UI library: the SyntaxEditor's language definition,
// lexical parser, tokens and triggers, as DotNetFormulaBox uses them.
//
// Language definition read by Document.LoadLanguageFromXml (a plain XML of this stand-in's own):
//
//   <SyntaxLanguage Key="Name" DocumentEndTokenKey="EndOfDocumentToken">
//     <Styles>
//       <Style Key="NumberStyle" ForeColor="Purple" />           colour name or #RRGGBB
//     </Styles>
//     <States>                                                  the first state is the document's own
//       <State Key="DefaultState" DefaultTokenKey="DefaultToken" Style="DefaultStyle"
//              ChildStates="StringState CommentState">
//         <Token Key="WhitespaceToken" Pattern="[ \t]+" Whitespace="true" />
//         <Token Key="NumberToken" Pattern="\d+" Style="NumberStyle" />
//       </State>
//       <State Key="StringState" DefaultTokenKey="StringDefaultToken" Style="StringStyle">
//         <Start Key="StringStartToken" Pattern="&quot;" />      enters the state from its parent
//         <End Key="StringEndToken" Pattern="&quot;" />          leaves it (none: it runs to the end)
//         <Token Key="StringEscapeToken" Pattern="\\." />
//       </State>
//     </States>
//     <Triggers>
//       <Trigger Key="MemberListTrigger" Character="." TokenKey="MemberAccessToken" />
//     </Triggers>
//     <Brackets>
//       <Bracket Open="OpenParenthesisToken" Close="CloseParenthesisToken" />
//     </Brackets>
//   </SyntaxLanguage>
//
// Lexing: at each offset the current state's End pattern is tried first, then the Start patterns
// of its child states in the order named, then its tokens in document order; the first match
// wins. Patterns are .NET regular expressions matched at the offset. Characters that nothing
// matches make tokens keyed with the state's DefaultTokenKey (neighbours join into one). Start and
// End tokens belong to the state that they open and close. A token is drawn in its own Style, else
// in its state's. After the text one empty token keyed DocumentEndTokenKey ends the list, in the
// state in effect at the end. A trigger fires when its Character is typed and the token that
// begins at the typed character has its TokenKey. Brackets name the token keys that the bracket
// highlighting pairs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>A lexical state: a kind of text (code, string, comment) with its own tokens.</summary>
    public class LexicalState
    {
        internal readonly List<TokenRule> Rules = new List<TokenRule>();
        internal readonly List<LexicalState> ChildStates = new List<LexicalState>();
        internal TokenRule Start;
        internal TokenRule End;
        internal Color ForeColor = Color.Empty;

        internal LexicalState(string key, string defaultTokenKey)
        {
            Key = key;
            DefaultTokenKey = defaultTokenKey;
        }

        /// <summary>The state's key.</summary>
        public string Key { get; }

        /// <summary>The key of the tokens made of text that no pattern of the state matches.</summary>
        public string DefaultTokenKey { get; }
    }

    /// <summary>One token pattern of a lexical state.</summary>
    internal class TokenRule
    {
        public string Key;
        public Regex Pattern;
        public Color ForeColor = Color.Empty;
        public bool IsWhitespace;
    }

    /// <summary>A token of the document's text.</summary>
    public interface IToken
    {
        string Key { get; }

        int StartOffset { get; }

        int Length { get; }

        LexicalState LexicalState { get; }

        bool IsWhitespace { get; }

        bool IsDocumentEnd { get; }
    }

    /// <summary>A token found by the lexical parser.</summary>
    internal class Token : IToken
    {
        public string Key { get; set; }

        public int StartOffset { get; set; }

        public int Length { get; set; }

        public LexicalState LexicalState { get; set; }

        public bool IsWhitespace { get; set; }

        public bool IsDocumentEnd { get; set; }

        public int Index;
        public Color ForeColor;
    }

    /// <summary>A trigger of the language: a typed character that asks for IntelliPrompt.</summary>
    public class Trigger
    {
        internal char Character;
        internal string TokenKey;

        /// <summary>The trigger's key.</summary>
        public string Key { get; internal set; }
    }

    /// <summary>The language definition that a document loads, and its lexical parser.</summary>
    internal class SyntaxLanguage
    {
        public LexicalState RootState = new LexicalState("DefaultState", "DefaultToken");
        public string DocumentEndTokenKey = "EndOfDocumentToken";
        public readonly List<Trigger> Triggers = new List<Trigger>();
        public readonly List<KeyValuePair<string, string>> Brackets = new List<KeyValuePair<string, string>>();

        /// <summary>Reads a language definition in the format described at the top of this file.</summary>
        public static SyntaxLanguage Load(Stream stream)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(stream);
            XmlElement root = xml.DocumentElement;
            SyntaxLanguage language = new SyntaxLanguage();
            if (root.HasAttribute("DocumentEndTokenKey"))
                language.DocumentEndTokenKey = root.GetAttribute("DocumentEndTokenKey");

            Dictionary<string, Color> styles = new Dictionary<string, Color>();
            foreach (XmlElement style in root.SelectNodes("Styles/Style"))
                styles[style.GetAttribute("Key")] = ColorTranslator.FromHtml(style.GetAttribute("ForeColor"));

            Dictionary<string, LexicalState> states = new Dictionary<string, LexicalState>();
            List<KeyValuePair<LexicalState, string>> children = new List<KeyValuePair<LexicalState, string>>();
            foreach (XmlElement element in root.SelectNodes("States/State"))
            {
                LexicalState state = new LexicalState(element.GetAttribute("Key"), element.GetAttribute("DefaultTokenKey"));
                state.ForeColor = StyleColor(styles, element);
                foreach (XmlNode node in element.ChildNodes)
                {
                    XmlElement child = node as XmlElement;
                    if (child == null)
                        continue;
                    TokenRule rule = new TokenRule();
                    rule.Key = child.GetAttribute("Key");
                    rule.Pattern = new Regex(@"\G(?:" + child.GetAttribute("Pattern") + ")");
                    rule.ForeColor = StyleColor(styles, child);
                    rule.IsWhitespace = child.GetAttribute("Whitespace") == "true";
                    if (child.Name == "Start")
                        state.Start = rule;
                    else if (child.Name == "End")
                        state.End = rule;
                    else
                        state.Rules.Add(rule);
                }
                if (states.Count == 0)
                    language.RootState = state;
                states[state.Key] = state;
                children.Add(new KeyValuePair<LexicalState, string>(state, element.GetAttribute("ChildStates")));
            }
            foreach (KeyValuePair<LexicalState, string> pair in children)
            {
                foreach (string key in pair.Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    pair.Key.ChildStates.Add(states[key]);
            }

            foreach (XmlElement element in root.SelectNodes("Triggers/Trigger"))
            {
                Trigger trigger = new Trigger();
                trigger.Key = element.GetAttribute("Key");
                trigger.Character = element.GetAttribute("Character")[0];
                trigger.TokenKey = element.GetAttribute("TokenKey");
                language.Triggers.Add(trigger);
            }
            foreach (XmlElement element in root.SelectNodes("Brackets/Bracket"))
                language.Brackets.Add(new KeyValuePair<string, string>(element.GetAttribute("Open"), element.GetAttribute("Close")));
            return language;
        }

        private static Color StyleColor(Dictionary<string, Color> styles, XmlElement element)
        {
            Color color;
            return styles.TryGetValue(element.GetAttribute("Style"), out color) ? color : Color.Empty;
        }

        /// <summary>Splits text into tokens, ending with the document-end token.</summary>
        public List<Token> Lex(string text)
        {
            List<Token> tokens = new List<Token>();
            Stack<LexicalState> stack = new Stack<LexicalState>();
            stack.Push(RootState);
            int offset = 0;
            int unmatched = -1;
            while (offset < text.Length)
            {
                LexicalState state = stack.Peek();
                LexicalState next = state;
                Match match = null;
                TokenRule rule = null;
                if (state.End != null && (match = Matched(state.End, text, offset)) != null)
                {
                    rule = state.End;
                    stack.Pop();
                }
                for (int i = 0; rule == null && i < state.ChildStates.Count; i++)
                {
                    LexicalState child = state.ChildStates[i];
                    if (child.Start != null && (match = Matched(child.Start, text, offset)) != null)
                    {
                        rule = child.Start;
                        next = child;
                        stack.Push(child);
                    }
                }
                for (int i = 0; rule == null && i < state.Rules.Count; i++)
                {
                    if ((match = Matched(state.Rules[i], text, offset)) != null)
                        rule = state.Rules[i];
                }
                if (rule == null)
                {
                    if (unmatched < 0)
                        unmatched = offset;
                    offset++;
                    continue;
                }
                FlushUnmatched(tokens, text, ref unmatched, offset, state);
                Color color = rule.ForeColor.IsEmpty ? next.ForeColor : rule.ForeColor;
                Add(tokens, rule.Key, offset, match.Length, next, rule.IsWhitespace, color);
                offset += match.Length;
            }
            FlushUnmatched(tokens, text, ref unmatched, offset, stack.Peek());
            Add(tokens, DocumentEndTokenKey, text.Length, 0, stack.Peek(), false, Color.Empty).IsDocumentEnd = true;
            return tokens;
        }

        private static Match Matched(TokenRule rule, string text, int offset)
        {
            Match match = rule.Pattern.Match(text, offset);
            return match.Success && match.Length > 0 ? match : null;
        }

        private static void FlushUnmatched(List<Token> tokens, string text, ref int unmatched, int offset, LexicalState state)
        {
            if (unmatched < 0)
                return;
            Add(tokens, state.DefaultTokenKey, unmatched, offset - unmatched, state, false, state.ForeColor);
            unmatched = -1;
        }

        private static Token Add(List<Token> tokens, string key, int offset, int length, LexicalState state, bool whitespace, Color color)
        {
            Token token = new Token();
            token.Key = key;
            token.StartOffset = offset;
            token.Length = length;
            token.LexicalState = state;
            token.IsWhitespace = whitespace;
            token.ForeColor = color;
            token.Index = tokens.Count;
            tokens.Add(token);
            return token;
        }
    }

    /// <summary>The document's tokens, found by offset.</summary>
    public class TokenCollection
    {
        private readonly Document m_document;

        internal TokenCollection(Document document)
        {
            m_document = document;
        }

        /// <summary>The token that covers an offset: the first one before the text, the document-end
        /// token after it.</summary>
        public IToken GetTokenAtOffset(int offset)
        {
            List<Token> tokens = m_document.GetTokens();
            int low = 0;
            int high = tokens.Count - 1;
            while (low < high)
            {
                int middle = (low + high + 1) / 2;
                if (tokens[middle].StartOffset <= offset)
                    low = middle;
                else
                    high = middle - 1;
            }
            return tokens[low];
        }
    }

    /// <summary>Reads the tokens backwards from a token.</summary>
    public class TokenStream
    {
        private readonly List<Token> m_tokens;
        private int m_index;

        internal TokenStream(List<Token> tokens, int index)
        {
            m_tokens = tokens;
            m_index = index;
        }

        /// <summary>Steps back and returns the token before the last one read (at first: before the
        /// token the stream was made at). Reading before the first token throws.</summary>
        public IToken ReadReverse()
        {
            return m_tokens[--m_index];
        }
    }
}
