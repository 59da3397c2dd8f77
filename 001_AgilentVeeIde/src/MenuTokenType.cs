namespace Agilent.Vee.Ide
{
    /// <summary>
    /// The kinds of token that MenuScanner reads from a menu definition and MenuParser matches.
    /// </summary>
    enum MenuTokenType
    {
        /// <summary>A token whose kind is not known yet.</summary>
        Undefined,
        /// <summary>The end of the input.</summary>
        Eof,
        /// <summary>A name: a letter, '_' or '&amp;' followed by letters, digits, '_' or '&amp;'.</summary>
        Identifier,
        /// <summary>An identifier holding one '&amp;': a menu label with its accelerator.</summary>
        MenuIdentifier,
        /// <summary>Text between single or double quotes.</summary>
        StringLiteral,
        /// <summary>A backquoted engine object, read until its parentheses balance.</summary>
        EmbeddedVeeObject,
        /// <summary>'('</summary>
        LeftParen,
        /// <summary>')'</summary>
        RightParen,
        /// <summary>'['</summary>
        LeftSquareBracket,
        /// <summary>']'</summary>
        RightSquareBracket,
        /// <summary>'{'</summary>
        LeftCurlyBrace,
        /// <summary>'}'</summary>
        RightCurlyBrace,
        /// <summary>':'</summary>
        Colon,
        /// <summary>'.'</summary>
        Period
    }
}
