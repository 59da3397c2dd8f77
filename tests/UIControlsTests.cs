/*
 * Builds the engine's panel controls on a shown WinForms form and checks their behaviour: typed
 * text, token colours, triggers, text box styles, transaction list edits, combo box placement and
 * the trace editor dialogs. Keystrokes go through Type, which uses reflection to call the
 * protected WndProc directly, so no message loop is needed. Each test shows its form before typing
 * or reading state, and disposes the form when the test ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using Agilent.Vee.UIControls;
using Agilent.Vee.VeerunInterop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The controls that the engine places on its panels, created and shown on a form
    /// under Xvfb, with the engine stand-in answering.
    /// </summary>
    public class UIControlsTests
    {
        /// <summary>
        /// WndProc is protected, so it is looked up once here and invoked through reflection.
        /// </summary>
        private static readonly MethodInfo s_wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Types text into a control as key-down, character and key-up messages.</summary>
        internal static void Type(Control control, string text)
        {
            foreach (char c in text)
            {
                // For letters the virtual-key code equals the upper-case character code, so 'a'
                // and 'A' both give 0x41; the lParam of 1 is a repeat count of one.
                IntPtr key = (IntPtr)(int)char.ToUpperInvariant(c);
                // Down, character and up are sent in the order a real keystroke produces them;
                // only the character message carries the original case.
                s_wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x0100, key, (IntPtr)1) });
                s_wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x0102, (IntPtr)c, (IntPtr)1) });
                s_wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x0101, key, (IntPtr)1) });
            }
        }

        /// <summary>
        /// Records the key of every trigger that fires, then hands it to the base class so normal
        /// handling still runs.
        /// </summary>
        private class FormulaBox : DotNetFormulaBox
        {
            public readonly List<string> Triggers = new List<string>();

            /// <summary>
            /// Only the final flag, ignoreInput, varies between instances; handle, position, size
            /// and the other flags are fixed.
            /// </summary>
            public FormulaBox(bool ignoreInput) : base((IntPtr)1, IntPtr.Zero, 0, 0, 200, 60, true, true, false, ignoreInput)
            {
            }

            protected override void OnTriggerActivated(TriggerEventArgs e)
            {
                Triggers.Add(e.Trigger.Key);
                base.OnTriggerActivated(e);
            }
        }

        [Fact]
        public void FormulaBoxKeepsTypedTextColoursItsTokensAndAnswersItsTriggers()
        {
            using (Form form = new Form())
            {
                var box = new FormulaBox(false);
                var locked = new FormulaBox(true);
                form.Controls.Add(box);
                form.Controls.Add(locked);
                form.Show();
                Type(box, "x = a.b(1) // c");
                Assert.Equal("x = a.b(1) // c", box.Text);
                // Selects one character and reads its colour, which also moves the box's
                // selection.
                Func<int, Color> colourAt = offset => { box.Select(offset, 1); return box.SelectionColor; };
                // In "x = a.b(1) // c", offset 8 is the number 1, offset 14 is the c inside the
                // comment, and offset 2 is the equals sign.
                Assert.Equal(Color.Purple, colourAt(8));
                Assert.Equal(Color.Green, colourAt(14));
                Assert.Equal(Color.Blue, colourAt(2));
                // The triggers reach the box; the engine says IntelliSense is off, so no list shows.
                Assert.Equal(new[] { "EquationTrigger", "MemberListTrigger" }, box.Triggers);
                Assert.False(box.IntelliPrompt.MemberList.Visible);

                // The box built with ignoreInput true is expected to stay read-only even when told
                // otherwise.
                locked.ReadOnly = false;
                Assert.True(locked.ReadOnly);
            }
        }

        [Fact]
        public void TextBoxFollowsItsStyleKeepsTypedTextAndLeavesTabsToThePanel()
        {
            using (Form form = new Form())
            {
                // The three boxes differ only in their first, second and last flags, and the
                // assertions below tie each combination to its wrap, URL and scroll bar settings.
                var locked = new DotNetTextBox((IntPtr)1, IntPtr.Zero, 0, 0, 200, 40, false, true, false, true);
                var note = new DotNetTextBox((IntPtr)2, IntPtr.Zero, 0, 50, 200, 40, true, true, false, false);
                var rich = new DotNetTextBox((IntPtr)3, IntPtr.Zero, 0, 100, 200, 40, false, false, false, false);
                form.Controls.AddRange(new Control[] { locked, note, rich });
                form.Show();
                Assert.False(locked.WordWrap);
                Assert.False(locked.DetectUrls);
                Assert.Equal(RichTextBoxScrollBars.Vertical, locked.ScrollBars);
                Assert.Equal(RichTextBoxScrollBars.Both, note.ScrollBars);
                Assert.True(rich.WordWrap);
                locked.ReadOnly = false;
                // Reads ReadOnly through TextBoxBase, so the check covers the base property and
                // not only whatever the derived type exposes.
                Assert.True(((TextBoxBase)locked).ReadOnly);

                // The tab is expected to be dropped, so "Note\t1" leaves "Note1".
                Type(note, "Note\t1");
                Type(rich, "Rich");
                Assert.Equal("Note1", note.Text);
                Assert.Contains("Rich", rich.Rtf);
                note.AppendText("\nend");
                Assert.Equal(new[] { "Note1", "end" }, note.Lines);
                Assert.Equal(new Rectangle(0, 50, 200, 40), note.Bounds);
            }
        }

        [Fact]
        public void TransactionListStartsWithTheDefaultLineAndEditsAroundIt()
        {
            using (Form form = new Form())
            {
                var list = new DotNetListView((IntPtr)1, IntPtr.Zero, 5, 5, 150, 80, true);
                form.Controls.Add(list);
                form.Show();
                // A new list already holds one empty default line.
                Assert.Equal(new[] { "" }, list.Items.Cast<string>());
                list.InsertItemAtPos(0, "READ TEXT x");
                list.InsertItemAtPos(1, "WRITE TEXT y");
                // Position 9 is past the end and is expected to be ignored, as is the non-string
                // content given to item 0 below; both inserts land before the default line, which
                // ends at index 2.
                list.InsertItemAtPos(9, "lost");
                list.EditItemContent(1, "WRITE TEXT z");
                list.EditItemContent(0, 42);
                Assert.Equal(new[] { "READ TEXT x", "WRITE TEXT z", "" }, list.Items.Cast<string>());
                Assert.Equal(2, list.DefaultItemIndex);

                list.HighlightAtLine(1);
                list.HighlightAtLine(7);
                Assert.Equal(new[] { 1, -1 }, list.CurrentSelectedItems);
                list.DeleteItemAtIndex(0);
                // Deleting index 0 moves "WRITE TEXT z" to the front, and the out-of-range delete
                // changes nothing.
                list.DeleteItemAtIndex(9);
                Assert.Equal("WRITE TEXT z", list.GetItemTextAt(0));
                list.HighlightAtLine(0);
                list.MoveToNextLine();
                list.MoveToNextLine();
                list.MoveToPreLine();
                Assert.Equal(new[] { 1 }, list.SelectedIndices.Cast<int>());

                list.UpdateColors(1, 2, 3, 4, 5, 6);
                Assert.Equal(Color.FromArgb(0, 0, 0), list.HighlightedBackColor);
                // The rendered bitmap must match the control's size.
                Assert.Equal(list.Size, list.RenderToBitmap().Size);
            }
        }

        [Fact]
        public void EnumComboBoxTakesItsPlaceAndOffersOnlyItsItems()
        {
            using (Form form = new Form())
            {
                var combo = new DotNetComboBox((IntPtr)1, IntPtr.Zero, 10, 20, 120, 21);
                form.Controls.Add(combo);
                form.Show();
                combo.Items.AddRange(new object[] { "Off", "On" });
                combo.SelectedIndex = 1;
                // A typed tab must not change the selected item.
                Type(combo, "\t");
                Assert.Equal("On", combo.SelectedItem);
                Assert.Equal(ComboBoxStyle.DropDownList, combo.DropDownStyle);
                Assert.Equal(new Point(10, 20), combo.Location);
                Assert.Equal(120, combo.Width);
            }
        }

        [Fact]
        public void TraceEditorsShowTheEnginesTraceAndLockItWhenReadOnly()
        {
            IntPtr display = (IntPtr)1;
            // Takes the first trace (index 0) of display 1 from the engine.
            IntPtr trace = VeerunNativeMethods.xyDisplayGetTraceAt(display, 0);
            using (var editor = new DotNetXyTraceEditor(trace, display))
            {
                editor.Show();
                // The expected title keeps its trailing space.
                Assert.Equal("Trace ", editor.Text);
                var control = editor.Controls.OfType<DotNetXyTraceEditControl>().Single();
                Assert.Equal(0, control.IndexOfLineType);
                control.TraceName = "Ramp";
                control.IndexOfLineType = 2;
                // Presses the button named m_btnOK after editing the name and line type.
                DialogsTests.Click(editor, "m_btnOK");
            }

            foreach (bool readOnly in new[] { true, false })
            {
                using (var editor = new DotNetXyTracesEditor(display, readOnly))
                {
                    editor.Show();
                    // The list box is expected to hold one empty entry.
                    Assert.Equal(new[] { "" }, editor.Controls.OfType<ListBox>().Single().Items.Cast<string>());
                    var control = editor.Controls.OfType<GroupBox>().Single().Controls.OfType<DotNetXyTraceEditControl>().Single();
                    // The edit control is enabled only when the editor is not read-only.
                    Assert.Equal(!readOnly, control.Enabled);
                    DialogsTests.Click(editor, "m_btnOK");
                }
            }
        }
    }
}
