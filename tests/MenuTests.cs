/*
 * Tests the menu definition language. Text is scanned and parsed into a tree of MenuItemInfo, and
 * scanner or parser errors carry line and column. Each item can be wrapped as a RoutedObjcCommand,
 * whose state update and execution go to the engine's native interface, and item names are derived
 * from menu text. Parse reads from a string so that each test can state its definition inline. The
 * routing tests change the engine's loaded program and run state and check them back through the
 * native calls.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Agilent.Vee.Ide;
using Agilent.Vee.Ide.Commands;
using Agilent.Vee.VeerunInterop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// A menu definition parsed and its items routed to the engine, and the
    /// scanner's, parser's and routed commands' rules.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// Wraps the text in a StringReader so the parser reads it the same way it reads the
        /// embedded menu resource.
        /// </summary>
        internal static Collection<MenuItemInfo> Parse(string text)
        {
            return new MenuParser().Parse(new StringReader(text));
        }

        [Fact]
        public void DefinitionGivesItsItemsSeparatorsShortcutsAndSelectors()
        {
            // Covers each construct once. ';' and '#' start comments. A parenthesised name
            // followed by child lists makes a menu. In a quoted caption, '\a' splits the text from
            // the shortcut. A bare word or a quoted string after the name is the selector, and the
            // string after it is its argument. [key value] gives a setting, and [separator] stands
            // alone. Backquoted text is an embedded object. A leading quoted 'MENU->...' path
            // gives an insertion point, and {commandLinkFor X} makes a command link.
            var items = Parse("; the file menu\n(&File (\"&New\\aCtrl+Shift+N\" new [desc \"New\"] [imageResourceName bmpFileNew])\n"
                + "  [separator] (\"Open...\" open: \"a.vee\" [visibleWhen notRunning]) # comment\n  (E&xit exit))\n"
                + "(Device (Formula createObject: `(device \"F(\" ; note\n (a \"b;c\"))) (Help \"help:\" \"t.htm\"))\n"
                + "\"MENU->File->Exit\" (Quit {commandLinkFor File.Quit})");
            // Three top-level items (File, Device and the inserted Quit); the comment lines add
            // none.
            Assert.Equal(3, items.Count);
            var file = items[0];
            Assert.Equal("File", file.Name);
            Assert.Equal(4, file.ChildItems.Count);
            var newItem = file.ChildItems[0];
            Assert.Equal("&New", newItem.Text);
            // The text after '\a', 'Ctrl+Shift+N', becomes the combined Keys flags.
            Assert.Equal(Keys.Control | Keys.Shift | Keys.N, newItem.Shortcut);
            Assert.Equal(new[] { "new", "New", "bmpFileNew" }, new[] { newItem.ExecSel, newItem.Description, newItem.ImageName });
            Assert.True(file.ChildItems[1].IsSeparator);
            // The name 'Open' comes from the caption 'Open...' with its dots dropped.
            Assert.Equal(new[] { "Open", "open:", "a.vee", "notRunning" },
                new[] { file.ChildItems[2].Name, file.ChildItems[2].ExecSel, file.ChildItems[2].ExecArg1, file.ChildItems[2].VisibleWhenSel });
            // Every child points back to the menu that holds it.
            Assert.Same(file, file.ChildItems[3].ParentItem);
            var formula = items[1].ChildItems[0];
            Assert.Equal("createObject:", formula.ExecSel);
            // Inside the embedded object, the '; note' comment is dropped up to the line end, the
            // ';' inside the string "b;c" stays, the line break becomes Environment.NewLine, and
            // the object ends where its parentheses balance.
            Assert.Equal("(device \"F(\" " + Environment.NewLine + " (a \"b;c\"))", formula.ExecArg1);
            Assert.Equal(new[] { "help:", "t.htm" }, new[] { items[1].ChildItems[1].ExecSel, items[1].ChildItems[1].ExecArg1 });
            // The 'MENU->File->Exit' path is rewritten into the dotted form, with 'MainMenu' in
            // place of 'MENU'.
            Assert.Equal("MainMenu.File.Exit", items[2].InsertionPoint);
            Assert.True(items[2].IsCommandLink);
            Assert.Equal("File.Quit", items[2].FullName);
        }

        /// <summary>
        /// Worked cases: in "(A\t5)" the expected column 7 for '5' means the tab moves the column
        /// on by four; a second bare word repeats the selector; a second '&amp;' in one word is
        /// refused; a bad shortcut part is marked with '==&gt;&gt;'; and an unclosed list fails
        /// with the empty end-of-input token ''.
        /// </summary>
        [Theory]
        [InlineData("(File\n [bogus x])", typeof(MenuParseException), "unexpected 'bogus' at line 2, column 3")]
        [InlineData("]", typeof(MenuParseException), "unexpected ']' at line 1, column 1")]
        [InlineData("(A [desc \"x\"] [desc \"y\"])", typeof(MenuDuplicateItemParseException), "'y' at line 1, column 21 repeats a setting already given as 'x'")]
        [InlineData("(A a b)", typeof(MenuDuplicateItemParseException), "'b' at line 1, column 6")]
        [InlineData("(\"Save\\aCtrl+Foo\" s)", typeof(MenuKbdShortcutParseException), "\"Save\\aCtrl+==>>Foo\" (line 1, column 13)")]
        [InlineData("(A\t5)", typeof(MenuScanException), "invalid character '5' at line 1, column 7")]
        [InlineData("(A &B&C)", typeof(MenuScanException), "invalid character '&' at line 1, column 6")]
        [InlineData("(A \"x\ny\")", typeof(MenuScanException), "string starting at line 1, column 4")]
        [InlineData("(A createObject: `(a (b)", typeof(MenuScanException), "embedded object starting at line 1, column 18")]
        [InlineData("(A (B b)", typeof(MenuParseException), "unexpected ''")]
        public void EachErrorGivesItsExceptionWithLineAndColumn(string text, Type exceptionType, string message)
        {
            // Record.Exception returns whatever was thrown (or null), and Assert.IsType requires
            // that exact type, so a base exception type in place of the specific one would fail.
            Exception e = Record.Exception(() => Parse(text));
            Assert.IsType(exceptionType, e);
            Assert.Contains(message, e.Message);
        }

        [Fact]
        public void ItemsReachTheEnginesCommandTargetWithTheirArgument()
        {
            // The file has to exist: as the next test shows, opening a missing path leaves the
            // engine's loaded program unchanged.
            string program = Path.GetTempFileName();
            var debug = Parse("(Debug (&Run run [desc \"Run it\"]) (\"&Open\\aCtrl+O\" open: \"" + program
                + "\" [visibleWhen notRunning] [commandName File.OpenIt]) (Other other) (Stop stop))")[0].ChildItems;
            // Every command is given the menu name 'Debug'; its full name is menu name plus item
            // name unless commandName overrides it, as File.OpenIt does.
            var run = new RoutedObjcCommand("Debug", debug[0]);
            var open = new RoutedObjcCommand("Debug", debug[1]);
            var other = new RoutedObjcCommand("Debug", debug[2]);
            Assert.Equal(new[] { "Debug.Run", "File.OpenIt" }, new[] { run.FullName, open.FullName });
            // The caption keeps its '&' mnemonic, the shortcut comes from the text after '\a', and
            // the tooltip comes from desc.
            Assert.Equal(new object[] { "&Open", Keys.Control | Keys.O, "Run it" }, new object[] { open.Caption, open.KeyBinding, run.ToolTipText });

            open.UpdateState();
            other.UpdateState();
            Assert.True(open.Enabled);
            Assert.False(other.Enabled);
            open.Execute();
            // Executing Open passes ExecArg1 to the engine, which then reports it as the root
            // program file.
            Assert.Equal(program, Marshal.PtrToStringAnsi(VeerunNativeMethods.slnGetRootCarrierFilename()));
            run.Execute();
            Assert.True(VeerunNativeMethods.dbgGetRunStateIsRunning());
            // Once the engine runs, the notRunning condition switches Open off.
            open.UpdateState();
            Assert.False(open.Enabled);
            new RoutedObjcCommand("Debug", debug[3]).Execute();
            Assert.True(VeerunNativeMethods.dbgGetRunStateIsStopped());
            File.Delete(program);
        }

        [Fact]
        public void AnItemWithoutSelectorOrAMissingFileGoesNowhere()
        {
            // An item with no selector fails when the command is built, not when it is executed.
            Assert.Throws<MenuParseException>(() => new RoutedObjcCommand("File", Parse("(File (Nothing [desc \"x\"]))")[0].ChildItems[0]));

            // The program loaded before is kept so the test can check that an open of a missing
            // file leaves it in place.
            string loaded = Marshal.PtrToStringAnsi(VeerunNativeMethods.slnGetRootCarrierFilename());
            var open = new RoutedObjcCommand("File", Parse("(Open open: \"/nowhere/gone.vee\")")[0]);
            open.Execute();
            Assert.Equal(loaded, Marshal.PtrToStringAnsi(VeerunNativeMethods.slnGetRootCarrierFilename()));
        }

        [Fact]
        public void NamesDropMnemonicsSpacesAndPunctuation()
        {
            // Worked cases: '&' mnemonics, spaces, '/', '.' and '...' are removed, and 'Zoom 2x'
            // shows the letter after a digit turned to upper case.
            Assert.Equal(new[] { "Exit", "RunResume", "DefaultPreferences", "AdditionalNETControls", "Zoom2X" },
                new[] { "E&xit", "Run/Resume", "&Default Preferences...", "Additional .&NET Controls", "Zoom 2x" }
                    .Select(MenuItemInfo.GenerateNameFromMenuText));
        }
    }
}
