/*
 * Splits menu description text into MenuTokens, reading a TextReader one character at a time and
 * tracking the 1-based line and column where each token starts. GetNextToken and PeekNextToken
 * share one buffered lookahead token, so any number of peeks followed by one get return the same
 * token and consume it once. ScanForNextToken skips spaces, tabs, carriage returns, newlines, and
 * comments starting with ';' or '#'. It then produces an identifier, a string literal, an embedded
 * object block or a single-character punctuation token. Once input is exhausted, it returns the
 * shared MenuToken.EofToken on every call.
 */
using System;
using System.IO;
using System.Text;
using Agilent.Vee.Ide;
using Agilent.Vee.Ide.Properties;

namespace Agilent.Vee.Ide
{
    // Begin scanner implementation.
    class MenuScanner
    {
        private TextReader m_input;
        /// <summary>
        /// Lookahead buffer; it is non-null only between a PeekNextToken and the next GetNextToken.
        /// </summary>
        private MenuToken m_nextToken;
        /// <summary>
        /// Position of the next unread character, both starting at 1; a token copies them before
        /// its own characters advance them.
        /// </summary>
        private int m_currentLine;
        private int m_currentColumn;


        public MenuScanner(TextReader input)
        {
            m_input = input;
            m_currentLine = 1;
            m_currentColumn = 1;
        }


        public MenuToken GetNextToken()
        {
            MenuToken nextToken;
            if (m_nextToken != null)
            {
                // Return the lookahead token.
                nextToken = m_nextToken;
                // Clearing the buffer makes the following call scan fresh input.
                m_nextToken = null;
            }
            else
            {
                nextToken = ScanForNextToken();
            }

            return nextToken;
        }


        public MenuToken PeekNextToken()
        {
            // Repeated peeks do not scan further; the token stays buffered until GetNextToken
            // takes it.
            if (m_nextToken == null)
            {
                m_nextToken = ScanForNextToken();
            }

            return m_nextToken;
        }


        private MenuToken ScanForNextToken()
        {
            // Loops because whitespace and comments produce no token. Each pass either returns a
            // token, throws, or consumes one skipped character or comment line.
            while (m_input.Peek() != -1)
            {
                MenuToken newToken;
                char peekedChar = (char)m_input.Peek();
                // Identifier, string and embedded-block starts are only peeked here, so their
                // readers consume the first character themselves; the position is captured before
                // that.
                if (IsValidStartCharForIdentifier(peekedChar))
                {
                    newToken = CreateTokenHelper(m_currentLine, m_currentColumn);
                    ReadIdentifier(newToken);

                    return newToken;
                }

                if (peekedChar == '"' || peekedChar == '\'')
                {
                    newToken = CreateTokenHelper(MenuTokenType.StringLiteral, m_currentLine, m_currentColumn);
                    newToken.Lexeme = ReadStringLiteral();

                    return newToken;
                }

                if (peekedChar == '`')
                {
                    newToken = CreateTokenHelper(MenuTokenType.EmbeddedVeeObject, m_currentLine, m_currentColumn);
                    newToken.Lexeme = ReadEmbeddedVeeObject();

                    return newToken;
                }

                // Punctuation tokens are created before the column advances, so their Column is
                // that of the character itself.
                char nextChar = (char)m_input.Read();
                switch (nextChar)
                {
                    case '\t':
                        // A tab counts as four columns regardless of tab stops.
                        m_currentColumn += 4;
                        break;

                    case ' ':
                        ++m_currentColumn;
                        break;

                    // Carriage returns are dropped without moving the column, so CRLF and LF input
                    // give the same positions.
                    case '\r':
                        break;

                    case '\n':
                        UpdateSourcePositionForNewLine();
                        break;

                    case ';':
                        // ReadLine discards the rest of the line including its newline, so the
                        // line count is advanced here rather than by the '\n' case.
                        m_input.ReadLine();
                        UpdateSourcePositionForNewLine();
                        break;

                    case '#':
                        m_input.ReadLine();
                        UpdateSourcePositionForNewLine();
                        break;

                    case '(':
                        newToken = CreateTokenHelper(MenuTokenType.LeftParen);
                        newToken.Lexeme = nextChar.ToString();
                        ++m_currentColumn;
                        return newToken;

                    case ')':
                        newToken = CreateTokenHelper(MenuTokenType.RightParen);
                        newToken.Lexeme = nextChar.ToString();
                        ++m_currentColumn;
                        return newToken;

                    case '[':
                        newToken = CreateTokenHelper(MenuTokenType.LeftSquareBracket);
                        newToken.Lexeme = nextChar.ToString();
                        ++m_currentColumn;
                        return newToken;

                    case ']':
                        newToken = CreateTokenHelper(MenuTokenType.RightSquareBracket);
                        newToken.Lexeme = nextChar.ToString();
                        ++m_currentColumn;
                        return newToken;

                    case '{':
                        newToken = CreateTokenHelper(MenuTokenType.LeftCurlyBrace);
                        newToken.Lexeme = nextChar.ToString();
                        ++m_currentColumn;
                        return newToken;

                    case '}':
                        newToken = CreateTokenHelper(MenuTokenType.RightCurlyBrace);
                        newToken.Lexeme = nextChar.ToString();
                        ++m_currentColumn;
                        return newToken;

                    case ':':
                        newToken = CreateTokenHelper(MenuTokenType.Colon);
                        newToken.Lexeme = nextChar.ToString();
                        ++m_currentColumn;
                        return newToken;

                    case '.':
                        newToken = CreateTokenHelper(MenuTokenType.Period);
                        newToken.Lexeme = nextChar.ToString();
                        ++m_currentColumn;
                        return newToken;

                    default:
                        // Any other character throws MenuScanException, including digits,
                        // non-ASCII letters and symbols such as '-' at a token start.
                        GenerateMenuScanException(nextChar);
                        break;
                }
            }

            // Reached only at end of input, possibly after trailing whitespace or comments.
            return MenuToken.EofToken;
        }


        // Identifiers may contain at most one '&'; such an identifier is a menu identifier.
        private void ReadIdentifier(MenuToken token)
        {
            StringBuilder identifierLexeme = new StringBuilder();

            // Starts as a plain Identifier and becomes MenuIdentifier at the first '&': "&File"
            // and "Save&As" are menu identifiers, while "a&b&c" throws at the second '&'.
            token.TokenType = MenuTokenType.Identifier;
            int peekedCharacter;
            while ((peekedCharacter = m_input.Peek()) != -1)
            {
                // Stops at the first character that cannot continue an identifier and leaves it
                // unread for the next scan.
                if (!IsValidIdentifierChar((char)peekedCharacter))
                {
                    break;
                }

                if (peekedCharacter == '&')
                {
                    // If an ampersand shows up after we've already encountered one, this is 
                    // an invalid identifier
                    if (token.TokenType == MenuTokenType.MenuIdentifier)
                        GenerateMenuScanException((char)peekedCharacter);

                    token.TokenType = MenuTokenType.MenuIdentifier;
                }

                identifierLexeme.Append((char)m_input.Read());
                ++m_currentColumn;
            }

            token.Lexeme = identifierLexeme.ToString();
        }


        private bool IsValidStartCharForIdentifier(char aChar)
        {
            // Lower-casing with the invariant culture lets A–Z pass the a–z test; '_' and '&' may
            // also start an identifier.
            char charToOperateOn = Char.ToLowerInvariant(aChar);

            if ((charToOperateOn >= 'a' && charToOperateOn <= 'z') ||
                (charToOperateOn == '_') || (charToOperateOn == '&'))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        private bool IsValidIdentifierChar(char aChar)
        {
            // Digits are allowed after the first character, so "item2" is one identifier, while
            // "2item" is rejected by ScanForNextToken.
            if (aChar >= '0' && aChar <= '9')
                return true;

            return IsValidStartCharForIdentifier(aChar);
        }


        /// <summary>
        /// Reads a literal opened by either quote character and closed by the same one, returning
        /// the text without the quotes; the other quote kind may appear inside. A quote preceded by
        /// a backslash does not close it and the backslash is kept, so 'it\'s' yields it\'s. If
        /// input ends first, the text read so far is returned without an error.
        /// </summary>
        private string ReadStringLiteral()
        {
            StringBuilder stringLiteralLexeme = new StringBuilder();

            int tokenLine = m_currentLine;
            int tokenColumn = m_currentColumn;

            // startChar is the opening quote, which the caller only peeked.
            char startChar = (char)m_input.Read();
            ++m_currentColumn;

            char previousChar = '\0';
            while (m_input.Peek() != -1)
            {
                char previousRead = (char)m_input.Read();
                ++m_currentColumn;

                // Note that the language doesn't allow newlines inside a string literal.  
                if (previousRead == '\n')
                {
                    // Reports both where the literal began and where the newline was found.
                    GenerateMenuScanException("string", tokenLine, tokenColumn);
                }

                // previousChar is the last character appended, so only a backslash immediately
                // before the quote keeps the literal open.
                if (previousRead == startChar && previousChar != '\\')
                    break;

                stringLiteralLexeme.Append(previousRead);
                previousChar = previousRead;
            }

            return stringLiteralLexeme.ToString();
        }


        /// <summary>
        /// Reads a block opened by a backtick that ends at the ')' bringing parenthesis depth back
        /// to zero: `(a (b) c) yields "(a (b) c)". No closing backtick is expected. Quoted strings
        /// inside are read by ReadStringLiteral, so their parentheses are not counted. Running out
        /// of input before the depth returns to zero throws.
        /// </summary>
        private string ReadEmbeddedVeeObject()
        {
            StringBuilder stringLiteralLexeme = new StringBuilder();

            int tokenLine = m_currentLine;
            int tokenColumn = m_currentColumn;

            int openParenLevel = 0;

            m_input.Read();
            ++m_currentColumn;

            while (m_input.Peek() != -1)
            {
                char nextPeekChar = (char)m_input.Peek();
                if ((nextPeekChar == '"') || (nextPeekChar == '\''))
                {
                    // The string is copied back with its original quote character on both sides;
                    // backslashes stay as read.
                    stringLiteralLexeme.Append(nextPeekChar);
                    stringLiteralLexeme.Append(ReadStringLiteral());
                    stringLiteralLexeme.Append(nextPeekChar);
                    continue;
                }

                char previousRead = (char)m_input.Read();
                stringLiteralLexeme.Append(previousRead);
                ++m_currentColumn;

                switch (previousRead)
                {
                    case '\n':
                        // The column was already incremented above; resetting here puts the next
                        // character at column 1 of the next line.
                        UpdateSourcePositionForNewLine();
                        break;

                    case '\t':
                        // Adds three on top of the increment above, matching the four columns the
                        // main scanner gives a tab.
                        m_currentColumn += 3;
                        break;

                    case ';':
                    case '#':
                        // Strip out the comment to make it easier to detect
                        // end of embedded VEE code block.
                        m_input.ReadLine();
                        // Replaces the comment marker and the discarded rest of the line with
                        // Environment.NewLine, so comment text never reaches the lexeme and its
                        // parentheses are never counted.
                        stringLiteralLexeme.Remove(stringLiteralLexeme.Length - 1, 1);
                        stringLiteralLexeme.Append(Environment.NewLine);
                        UpdateSourcePositionForNewLine();
                        continue;

                    case '(':
                        ++openParenLevel;
                        break;

                    case ')':
                        --openParenLevel;
                        if (openParenLevel == 0)
                        {
                            return stringLiteralLexeme.ToString();
                        }
                        break;
                }
            }

            GenerateMenuScanException(Resources.MenuScan_EmbeddedVeeObj,
                                        tokenLine,
                                        tokenColumn);

            // Not reached, because the call above always throws.
            return String.Empty;
        }


        /// <summary>
        /// The overloads fill in defaults: the current position when none is given, an empty
        /// lexeme, and Undefined type for identifiers, whose reader later sets the real type.
        /// </summary>
        private MenuToken CreateTokenHelper(MenuTokenType tokenType)
        {
            return CreateTokenHelper(tokenType, String.Empty);
        }


        private MenuToken CreateTokenHelper(MenuTokenType tokenType, string lexeme)
        {
            return CreateTokenHelper(tokenType, lexeme, m_currentLine, m_currentColumn);
        }


        private MenuToken CreateTokenHelper(int line, int column)
        {
            return CreateTokenHelper(MenuTokenType.Undefined, String.Empty, line, column);
        }


        private MenuToken CreateTokenHelper(MenuTokenType tokenType, int line, int column)
        {
            return CreateTokenHelper(tokenType, String.Empty, line, column);
        }


        private MenuToken CreateTokenHelper(MenuTokenType tokenType, string lexeme, int line, int column)
        {
            MenuToken myToken = new MenuToken();
            myToken.TokenType = tokenType;
            myToken.Lexeme = lexeme;
            myToken.Line = line;
            myToken.Column = column;
            return myToken;
        }


        private void UpdateSourcePositionForNewLine()
        {
            // Called wherever a newline is consumed, including the one ReadLine swallows after a
            // comment.
            ++m_currentLine;
            m_currentColumn = 1;
        }


        /// <summary>
        /// Reports the current position; at each call site this is the offending character, because
        /// the column has not yet been advanced past it.
        /// </summary>
        private void GenerateMenuScanException(char ch)
        {
            string invalidCharacterError = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture,
                                                            Resources.MenuScan_InvalidCharExFmt3,
                                                            ch,
                                                            m_currentLine,
                                                            m_currentColumn);

            throw new MenuScanException(invalidCharacterError);
        }


        private void GenerateMenuScanException(string info, int startingLine, int startingColumn)
        {
            // Formats the token kind, its starting line and column, and the current position; used
            // for a newline inside a string and for an unterminated embedded block.
            string unterminatedStringError = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture,
                                                            Resources.MenuScan_UnterminatedTokenExFmt5,
                                                            info,
                                                            startingLine,
                                                            startingColumn,
                                                            m_currentLine,
                                                            m_currentColumn);

            throw new MenuScanException(unterminatedStringError);
        }
    }
}
