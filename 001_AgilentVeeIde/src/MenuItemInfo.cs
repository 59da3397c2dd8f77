/*
 * Holds one entry of a menu tree. A menu token's lexeme is split into display text and a keyboard
 * shortcut, child entries are kept in ChildItems, and the parent is held in ParentItem. A
 * separator entry comes from the bool constructor and gets no text or token. Name is derived from
 * Text on first read unless it was set, and the class is marked serializable so a whole tree can
 * be serialized.
 */
using System;
using System.Collections.Generic;
using Agilent.Vee.Ide.Properties;
using System.Windows.Forms;

namespace Agilent.Vee.Ide
{
    [Serializable]
    class MenuItemInfo
    {
        /// <summary>
        /// Backing store for Name; null means not yet derived, so assigning null makes the next
        /// read rebuild it from Text.
        /// </summary>
        private string m_name;
        public MenuItemInfo ParentItem;
        public MenuToken Token;

        public string FullName;
        public string Text;
        public string ImageName;
        public Keys Shortcut;
        public bool IsSeparator;
        public bool IsCreateObjectByName;
        public bool IsCommandLink;
        public string InsertionPoint;

        public string Description;
        public string DescriptionSel;
        public string VisibleWhenSel;
        public string CheckedWhenSel;
        public string ExecSel;
        public string ExecArg1;

        List<MenuItemInfo> m_childItems = new List<MenuItemInfo>();

        public MenuItemInfo(MenuToken token)
        {
            Token = token;
            ParseMenuItemNameString(token);
        }
        public MenuItemInfo(bool isSeparator)
        {
            IsSeparator = isSeparator;
        }

        public string Name
        {
            get
            {
                if (m_name == null)
                {
                    m_name = GenerateNameFromMenuText(Text);
                }
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public List<MenuItemInfo> ChildItems
        {
            get { return m_childItems; }
        }

        private void ParseMenuItemNameString(MenuToken token)
        {
            // A lexeme is text, optionally followed by backslash-a and a '+'-joined list of key
            // names; e.g. "&Open\aCtrl+O" gives Text "&Open" and Shortcut Keys.Control | Keys.O.
            // Only the parts before and after the first separator are read.
            if (token.Lexeme.Contains("\\a"))
            {
                // lexemePos is the offset, within the whole lexeme, of the key name being checked,
                // so an error marker can be placed at it; it starts just past the first separator.
                int lexemePos = token.Lexeme.IndexOf("\\a") + "\\a".Length;
                string[] itemTextAndKbdShortcuts = token.Lexeme.Split(new string[] { "\\a" }, StringSplitOptions.None);
                Text = itemTextAndKbdShortcuts[0];
                string shortcutsString = itemTextAndKbdShortcuts[1];
                string[] shortcuts = shortcutsString.Split('+');
                foreach (string shortcut in shortcuts)
                {
                    switch (shortcut)
                    {
                        case "Ctrl":
                            Shortcut |= Keys.Control;
                            break;
                        case "Shift":
                            Shortcut |= Keys.Shift;
                            break;
                        case "Alt":
                            Shortcut |= Keys.Alt;
                            break;
                        case "Del":
                            Shortcut |= Keys.Delete;
                            break;
                        case "LB":
                            Shortcut |= Keys.LButton;
                            break;
                        case "RB":
                            Shortcut |= Keys.RButton;
                            break;
                        case "HomeKey":
                            Shortcut |= Keys.Home;
                            break;
                        default:
                            // Any other name must match a Keys member exactly, since IsDefined is
                            // case-sensitive even though the Parse below ignores case. Otherwise
                            // the message shows the lexeme with "==>>" inserted at lexemePos, and
                            // the column is the token's column plus that offset.
                            if (!Enum.IsDefined(typeof(Keys), shortcut))
                            {
                                string lexemeWithInvalids = token.Lexeme.Insert(lexemePos, "==>>");
                                string message = string.Format(Resources.MenuParse_InvalidKbdShorcutExFmt3, lexemeWithInvalids, token.Line, token.Column + lexemePos);
                                throw new MenuKbdShortcutParseException(message);
                            }
                            Shortcut |= (Keys)Enum.Parse(typeof(Keys), shortcut, true);
                            break;
                    }
                    // Moves past this name and its '+', so for "Ctrl+O" the offset grows by 5 and
                    // lands on "O".
                    lexemePos += shortcut.Length + 1;  //shortcuts are '+' delimited

                }
            }
            else
            {
                Text = token.Lexeme;
            }
        }
        /// <summary>
        /// Builds an identifier-like name from menu text. '&amp;', whitespace and punctuation are
        /// dropped, digits are kept, and a letter is upper-cased at the start or after whitespace
        /// or a digit, while a letter after punctuation keeps its case. E.g. "&amp;Save as..."
        /// gives "SaveAs" and "Page 2 of" gives "Page2Of".
        /// </summary>
        internal static string GenerateNameFromMenuText(string text)
        {
            System.Text.StringBuilder retVal = new System.Text.StringBuilder();
            bool inNewWord = true;
            foreach (char c in text)
            {
                if (c == '&')
                {
                    continue;
                }
                if (Char.IsWhiteSpace(c))
                {
                    inNewWord = true;
                    continue;
                }
                if (Char.IsDigit(c))
                {
                    retVal.Append(c);
                    inNewWord = true;
                    continue;
                }

                if (Char.IsPunctuation(c))
                {
                    inNewWord = false;
                    continue;
                }
                retVal.Append(inNewWord ? char.ToUpperInvariant(c) : c);
                inNewWord = false;
            }
            return retVal.ToString();
        }
    }
}
