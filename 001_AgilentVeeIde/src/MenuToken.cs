/*
 * Mutable token passed from MenuScanner to MenuParser, with its type, text and 1-based line and
 * column as public fields. EofToken is one shared instance with type Eof, an empty lexeme and zero
 * position, and the parser detects it by reference comparison.
 */
using System;

namespace Agilent.Vee.Ide
{
    [Serializable]
    class MenuToken
    {
        public MenuTokenType TokenType;
        public string Lexeme;
        public int Line;
        public int Column;

        static MenuToken m_eofToken = new MenuToken(MenuTokenType.Eof);

        public MenuToken()
            : this(MenuTokenType.Undefined)
        { }


        public MenuToken(MenuTokenType tokenType)
        {
            TokenType = tokenType;
            Lexeme = String.Empty;
        }


        public static MenuToken EofToken
        {
            get
            {
                return m_eofToken;
            }
        }
    }
}
