/*
 * Turns a textual menu description into a tree of MenuItemInfo objects by recursive descent over
 * tokens from MenuScanner. One token of lookahead from PeekNextToken picks each rule, and
 * MatchToken consumes and checks each token. Parse creates a fresh scanner per call and stores it
 * in m_scanner, which all other methods read, so the private methods only make sense during a
 * Parse call. A top-level entry is either a parenthesised item or a quoted insertion path followed
 * by an item. Items nest through ParsePopupMenuItem and take properties from bracketed info
 * blocks, selectors and command links. Any syntax error or repeated property ends parsing with an
 * exception, so Parse returns no partial result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Agilent.Vee.Ide.Properties;

namespace Agilent.Vee.Ide
{
    internal class MenuParser
    {
        /// <summary>
        /// Scanner for the current Parse call; it is replaced each time Parse runs, so overlapping
        /// Parse calls on one instance would share it.
        /// </summary>
        private MenuScanner m_scanner;

        // This code parses a file describing the application's menu.  It is a recursive
        // descent parser implemented by hand coding.
        internal Collection<MenuItemInfo> Parse(System.IO.TextReader menuSource)
        {
            List<MenuItemInfo> rootMenuItemCollection = new List<MenuItemInfo>();

            m_scanner = new MenuScanner(menuSource);

            MenuToken nextToken;
            // The cast makes this a reference comparison with the shared EofToken instance, which
            // the scanner returns once input is exhausted; the loop ends there.
            while ((object)(nextToken = m_scanner.PeekNextToken()) != MenuToken.EofToken)
            {
                MenuItemInfo menuItemInfo = null;
                // A leading string literal means an insertion into an existing menu and a left
                // paren means a new root item; anything else throws.
                if (nextToken.TokenType == MenuTokenType.StringLiteral)
                {
                    // Menu insertion definition.
                    menuItemInfo = ParseMenuInsertion();
                }
                else if (nextToken.TokenType == MenuTokenType.LeftParen)
                {
                    // Regular menu definition.
                    menuItemInfo = ParseMenuItem();
                }
                else
                    GenerateMenuParseException(nextToken);

                // Reached only after one of the branches above succeeded, because
                // GenerateMenuParseException always throws, so null is never added.
                rootMenuItemCollection.Add(menuItemInfo);
            }

            // Root items appear in the order they occur in the source.
            return new Collection<MenuItemInfo>(rootMenuItemCollection);
        }


        /// <summary>
        /// Reads a quoted path such as "MENU-&gt;File" and turns it into a dotted InsertionPoint
        /// for the item that follows: "MENU" becomes "MainMenu", the text is split on "-&gt;", each
        /// part goes through MenuItemInfo.GenerateNameFromMenuText, and the results are joined with
        /// periods.
        /// </summary>
        private MenuItemInfo ParseMenuInsertion()
        {
            // Parse the menu insertion target.  Ensure that it begins at the application 
            // root even if the user does not say it explicitly.
            MenuToken menuResourceName = MatchToken(MenuTokenType.StringLiteral);
            // Replace acts on every occurrence of "MENU" anywhere in the path, and it overwrites
            // the token's Lexeme in place.
            menuResourceName.Lexeme = menuResourceName.Lexeme.Replace("MENU", "MainMenu");

            // StringSplitOptions.None keeps empty parts, so a path like "A->->B" yields an empty
            // middle segment that is still passed on.
            string[] menuNames = menuResourceName.Lexeme.Split(new string[] { "->" }, 
                StringSplitOptions.None);

            StringBuilder insertionPoint = new StringBuilder(128);
            bool first = true;
            foreach (string menuName in menuNames)
            {
                // Puts a period before every segment except the first.
                if (!first)
                    insertionPoint.Append(".");
                
                string itemName = MenuItemInfo.GenerateNameFromMenuText(menuName);
                insertionPoint.Append(itemName);
                first = false;
            }

            // Now parse the actual menu item.
            MenuItemInfo item = ParseMenuItem();
            item.InsertionPoint = insertionPoint.ToString();
            return item;
        }


        /// <summary>
        /// Parses '(' label body ')'. The label may be a string literal, an identifier containing
        /// '&amp;', or a plain identifier. The next token picks the body: '(' starts child items,
        /// '{' starts a command link, and anything else starts a run of info blocks, exec selectors
        /// and help selectors in any order until ')'.
        /// </summary>
        private MenuItemInfo ParseMenuItem()
        {
            MatchToken(MenuTokenType.LeftParen);

            MenuToken nextToken;
            // Peeking before matching tries each alternative without consuming it; if none fits,
            // MatchToken for Identifier consumes the token and throws.
            if (m_scanner.PeekNextToken().TokenType == MenuTokenType.StringLiteral)
                nextToken = MatchToken(MenuTokenType.StringLiteral);
            else if (m_scanner.PeekNextToken().TokenType == MenuTokenType.MenuIdentifier)
                nextToken = MatchToken(MenuTokenType.MenuIdentifier);
            else
                nextToken = MatchToken(MenuTokenType.Identifier);


            MenuItemInfo newMenuItem = new MenuItemInfo(nextToken);

            // Parse the menu item information.  Handle two separate cases here:
            // 1.  Menu item is a popup and has sub menu item definitions.
            // 2.  Menu item has separator and command information.
            if (m_scanner.PeekNextToken().TokenType == MenuTokenType.LeftParen)
            {
                // It is a popup menu item.
                ParsePopupMenuItem(newMenuItem);
            }
            else if (m_scanner.PeekNextToken().TokenType == MenuTokenType.LeftCurlyBrace)
            {
                // It is a top level menu item definition.
                ParseCommandName(newMenuItem);
            }
            else
            {
                // An item with no body, such as (Exit), skips this loop and gets no properties.
                // End of input also ends the loop; the RightParen match below then receives the
                // Eof token and throws.
                while ((nextToken = m_scanner.PeekNextToken()) != MenuToken.EofToken && nextToken.TokenType != MenuTokenType.RightParen)
                {
                    // Dispatches on the first token of each clause: '[' for an info block, an
                    // identifier for an exec selector, a string literal for a help selector.
                    if (nextToken.TokenType == MenuTokenType.LeftSquareBracket)
                        ParseMenuInfoBlock(newMenuItem);
                    else if (nextToken.TokenType == MenuTokenType.Identifier)
                        ParseExecSelector(newMenuItem);
                    else if (nextToken.TokenType == MenuTokenType.StringLiteral)
                        ParseHelpTopicSelector(newMenuItem);
                    else
                        GenerateMenuParseException(nextToken);
                }
            }

            MatchToken(MenuTokenType.RightParen);

            return newMenuItem;
        }


        /// <summary>
        /// Children are either [separator] entries or nested items, appended in source order; the
        /// caller matches the closing ')'.
        /// </summary>
        private void ParsePopupMenuItem(MenuItemInfo popupMenuItemInfo)
        {
            // Keep parsing separators and menu items until we get the right paren.
            MenuToken nextToken;
            while ((nextToken = m_scanner.PeekNextToken()) != MenuToken.EofToken && nextToken.TokenType != MenuTokenType.RightParen)
            {
                MenuItemInfo newMenuItem = null;
                if (nextToken.TokenType == MenuTokenType.LeftSquareBracket)
                    newMenuItem = ParseSeparator();
                else if (nextToken.TokenType == MenuTokenType.LeftParen)
                    newMenuItem = ParseMenuItem();
                else
                    GenerateMenuParseException(nextToken);

                // newMenuItem is non-null here because the else branch above always throws.
                newMenuItem.ParentItem = popupMenuItemInfo;
                popupMenuItemInfo.ChildItems.Add(newMenuItem);
            }
        }


        private void ParseMenuInfoBlock(MenuItemInfo menuItemInfo)
        {
            // Each info block sets a single menu item property.  This has two benefits:
            // 1.  Definitions may come in an arbitrary order.
            // 2.  Potentially extensible.  New menu item properties can be added,
            //     provided that the properties can be represented as strings.
            MatchToken(MenuTokenType.LeftSquareBracket);

            // The first identifier names the property; an unknown name throws at the default case.
            MenuToken nextToken = MatchToken(MenuTokenType.Identifier);
            switch (nextToken.Lexeme)
            {
                case "commandName":
                    {
                        nextToken = MatchToken(MenuTokenType.Identifier);
                        string fullName = nextToken.Lexeme;

                        // Collects a dotted name: for [commandName a.b.c] the loop runs twice and
                        // fullName becomes "a.b.c". The peek stops at the first non-period token
                        // without consuming it.
                        while ((nextToken = m_scanner.PeekNextToken()).TokenType == MenuTokenType.Period)
                        {
                            MatchToken(MenuTokenType.Period);
                            nextToken = MatchToken(MenuTokenType.Identifier);
                            fullName = fullName + "." + nextToken.Lexeme;
                        }

                        // A property already set on this item raises
                        // MenuDuplicateItemParseException, so each property may appear once per
                        // item. Here the token used for the message is the peeked token after the
                        // name.
                        CheckForExistingValue(nextToken, menuItemInfo.FullName);
                        menuItemInfo.FullName = fullName;
                    }
                    break;

                case "visibleWhen":
                    {
                        nextToken = MatchToken(MenuTokenType.Identifier);
                        CheckForExistingValue(nextToken, menuItemInfo.VisibleWhenSel);
                        menuItemInfo.VisibleWhenSel = nextToken.Lexeme;
                    }
                    break;

                case "checkWhen":
                    {
                        nextToken = MatchToken(MenuTokenType.Identifier);
                        CheckForExistingValue(nextToken, menuItemInfo.CheckedWhenSel);
                        menuItemInfo.CheckedWhenSel = nextToken.Lexeme;
                    }
                    break;

                case "getDescFrom":
                    {
                        nextToken = MatchToken(MenuTokenType.Identifier);
                        CheckForExistingValue(nextToken, menuItemInfo.DescriptionSel);
                        menuItemInfo.DescriptionSel = nextToken.Lexeme;
                    }
                    break;

                case "imageResourceName":
                    {
                        nextToken = MatchToken(MenuTokenType.Identifier);
                        CheckForExistingValue(nextToken, menuItemInfo.ImageName);
                        menuItemInfo.ImageName = nextToken.Lexeme;
                    }
                    break;

                // Only desc takes a quoted string; the other properties take a single identifier.
                case "desc":
                    {
                        nextToken = MatchToken(MenuTokenType.StringLiteral);
                        CheckForExistingValue(nextToken, menuItemInfo.Description);
                        menuItemInfo.Description = nextToken.Lexeme;
                    }
                    break;

                default:
                    GenerateMenuParseException(nextToken);
                    break;
            }

            // Each bracketed block holds exactly one property and must close right after its
            // value.
            MatchToken(MenuTokenType.RightSquareBracket);
        }


        /// <summary>
        /// A help selector is two string literals. The first must be exactly "help:" and is stored
        /// as ExecSel; the second becomes ExecArg1. Since it shares ExecSel with ParseExecSelector,
        /// an item can have one or the other, not both.
        /// </summary>
        private void ParseHelpTopicSelector(MenuItemInfo menuItemInfo)
        {
            MenuToken nextToken = MatchToken(MenuTokenType.StringLiteral);
            if (nextToken.Lexeme != "help:")
                GenerateMenuParseException(nextToken);

            CheckForExistingValue(nextToken, menuItemInfo.ExecSel);
            menuItemInfo.ExecSel = nextToken.Lexeme;

            nextToken = MatchToken(MenuTokenType.StringLiteral);
            menuItemInfo.ExecArg1 = nextToken.Lexeme;
        }


        private void ParseExecSelector(MenuItemInfo menuItemInfo)
        {
            // Parse the executable selector and its optional argument.

            MenuToken nextToken = MatchToken(MenuTokenType.Identifier);

            CheckForExistingValue(nextToken, menuItemInfo.ExecSel);
            menuItemInfo.ExecSel = nextToken.Lexeme;
            // Keeps the colon-free name for the comparisons below, since ExecSel is about to
            // change.
            string execSel = nextToken.Lexeme;

            // Handle the case where the exec argument is specified.
            if (m_scanner.PeekNextToken().TokenType == MenuTokenType.Colon)
            {
                MatchToken(MenuTokenType.Colon);
                // With an argument, the stored selector gains a trailing colon:
                // createObjectByName: Foo gives ExecSel "createObjectByName:" and ExecArg1 "Foo".
                // Without an argument, ExecSel stays bare and ExecArg1 is untouched.
                menuItemInfo.ExecSel += ":";

                if (execSel == "createObjectByName")
                {
                    nextToken = MatchToken(MenuTokenType.Identifier);
                    menuItemInfo.ExecArg1 = nextToken.Lexeme;
                    menuItemInfo.IsCreateObjectByName = true;
                }
                else if ((execSel == CreateObjectLexeme) || (execSel == "createUserFunction"))
                {
                    // These two selectors take a backtick embedded object block, whose whole text
                    // becomes ExecArg1.
                    nextToken = MatchToken(MenuTokenType.EmbeddedVeeObject);
                    menuItemInfo.ExecArg1 = nextToken.Lexeme;
                }
                else
                {
                    // Every other selector takes a quoted string argument.
                    nextToken = MatchToken(MenuTokenType.StringLiteral);
                    menuItemInfo.ExecArg1 = nextToken.Lexeme;
                }
            }
        }


        /// <summary>
        /// Parses { commandLinkFor a.b.c }, storing "a.b.c" in FullName and marking the item as a
        /// command link. Any other identifier is consumed and sets nothing, after which '}' is
        /// still required.
        /// </summary>
        private void ParseCommandName(MenuItemInfo menuItemInfo)
        {
            MatchToken(MenuTokenType.LeftCurlyBrace);

            MenuToken nextToken = MatchToken(MenuTokenType.Identifier);

            switch (nextToken.Lexeme)
            {
                case "commandLinkFor":
                    {
                        nextToken = MatchToken(MenuTokenType.Identifier);
                        string fullName = nextToken.Lexeme;

                        while ((nextToken = m_scanner.PeekNextToken()).TokenType == MenuTokenType.Period)
                        {
                            MatchToken(MenuTokenType.Period);
                            nextToken = MatchToken(MenuTokenType.Identifier);
                            fullName = fullName + "." + nextToken.Lexeme;
                        }

                        CheckForExistingValue(nextToken, menuItemInfo.FullName);
                        menuItemInfo.FullName = fullName;
                        menuItemInfo.IsCommandLink = true;
                    }
                    break;
            }

            MatchToken(MenuTokenType.RightCurlyBrace);
        }


        private MenuItemInfo ParseSeparator()
        {
            MatchToken(MenuTokenType.LeftSquareBracket);
            // The lexeme check rejects any word but separator, so a separator is exactly
            // [separator].
            MatchToken(MenuTokenType.Identifier, "separator");
            MatchToken(MenuTokenType.RightSquareBracket);

            return new MenuItemInfo(true);
        }



        private MenuToken MatchToken(MenuTokenType expectedTokenType)
        {
            return MatchToken(expectedTokenType, null);
        }


        /// <summary>
        /// Always consumes one token. It throws if the token's type differs, or, when
        /// expectedLexeme is non-null, if its text differs, so callers can rely on the returned
        /// token matching.
        /// </summary>
        private MenuToken MatchToken(MenuTokenType expectedTokenType, string expectedLexeme)
        {
            MenuToken token = m_scanner.GetNextToken();
            if (
                (token.TokenType != expectedTokenType) || 
                ((token.TokenType == MenuTokenType.Eof && expectedTokenType != MenuTokenType.Eof)) ||
                (expectedLexeme != null && token.Lexeme != expectedLexeme)
               )
            {
                GenerateMenuParseException(token);
            }

            return token;
        }


        private void CheckForExistingValue(MenuToken token, string value)
        {
            // Any non-null current value, even an empty string, counts as already set.
            if (value != null)
                GenerateMenuDuplicateItemParseException(token, value);
        }


        /// <summary>
        /// Builds a current-culture message from the token's line, column and lexeme, then throws;
        /// callers rely on it never returning.
        /// </summary>
        private static void GenerateMenuParseException(MenuToken token)
        {
            string parseError = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, 
                                                Resources.MenuParse_UnexpectedTokenExFmt3, 
                                                token.Line, 
                                                token.Column,
                                                token.Lexeme);
            throw new MenuParseException(parseError);
        }


        private static void GenerateMenuDuplicateItemParseException(MenuToken token, string originalItem)
        {
            // Message arguments are the existing value, the offending token's lexeme and its line
            // and column.
            string duplicateItemMessage = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, 
                                                Resources.Menu_DuplicateInfoExFmt4, 
                                                originalItem, 
                                                token.Lexeme,
                                                token.Line,
                                                token.Column);


            throw new MenuDuplicateItemParseException(duplicateItemMessage);
        }


        /// <summary>
        /// Selector name that ParseExecSelector compares against to decide that its argument is an
        /// embedded object block.
        /// </summary>
        public static readonly string CreateObjectLexeme = "createObject";
    }
}
