/*
 * Checks the main window that the shared IDE fixture builds. The menu bar is compared with the
 * parsed menu definition resource. Turning on the bar manager's customize mode opens an owned
 * customize form, which selects clicked links and switches toolbars on and off. Window layouts are
 * saved to, loaded from and reset against files in the user's settings folder. Every test changes
 * state of the one IDE instance (toolbar activity, layout files, the default layout file) and puts
 * it back in a finally block, so later tests in the 'IDE' collection see the layout they expect.
 * Engine output is captured by pointing the process's stderr descriptor at a temporary file.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Bar;
using Agilent.Vee.Ide;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The main window built behind the licence: the main menu from its
    /// definition, the customize form, and the window layouts saved, loaded and reset.
    /// </summary>
    [Collection("IDE")]
    public class MainFormTests
    {
        /// <summary>
        /// The IDE shared by the 'IDE' collection, passed in by xUnit through the constructor; the
        /// form, its bar manager and the controller's methods are all reached through it.
        /// </summary>
        private readonly IdeFixture m_ide;

        public MainFormTests(IdeFixture ide)
        {
            m_ide = ide;
        }

        private BarManager Bars
        {
            get { return m_ide.Form.BarManager; }
        }

        /// <summary>
        /// Resolves a name inside the folder that the user-settings service reports, so the tests
        /// look at the same files the IDE reads and writes.
        /// </summary>
        private string UserFile(string name)
        {
            IUserSettingsInternal settings = (IUserSettingsInternal)IdeFixture.Service<IUserSettings>(typeof(SUserSettings));
            return Path.Combine(settings.VeeUserFolderPath(), name);
        }

        /// <summary>
        /// POSIX dup returns a new descriptor for the same open file; here it keeps hold of the
        /// real stderr (descriptor 2) so it can be put back.
        /// </summary>
        [DllImport("libc")]
        private static extern int dup(int fd);

        /// <summary>
        /// POSIX dup2 makes fd2 refer to the same open file as fd, closing what fd2 referred to
        /// before; it is used both to point stderr at the temp file and to restore it.
        /// </summary>
        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        /// <summary>What the engine stand-in writes to stderr while <paramref name="action"/> runs.</summary>
        private static string EngineStderr(Action action)
        {
            string file = Path.GetTempFileName();
            using (FileStream stream = File.OpenWrite(file))
            {
                // Without this second descriptor, nothing would be left to point descriptor 2 back
                // to the real stderr once it has been replaced.
                int saved = dup(2);
                // Points descriptor 2 at the file stream's handle, so native writes to stderr
                // during the action land in the file; Console.SetError would only redirect managed
                // writes.
                dup2(stream.SafeFileHandle.DangerousGetHandle().ToInt32(), 2);
                try
                {
                    action();
                }
                finally
                {
                    // Done in finally so that an exception from the action does not leave the
                    // process's stderr pointing at a file that is about to be deleted.
                    dup2(saved, 2);
                }
            }
            // Read only after the stream is disposed, so the file is closed before it is read and
            // deleted.
            string text = File.ReadAllText(file);
            File.Delete(file);
            return text;
        }

        [Fact]
        public void MainMenuIsBuiltFromTheDefinition()
        {
            Collection<MenuItemInfo> items;
            // Parses the same embedded resource from the controller's assembly, which gives the
            // expected order of the menu bar entries.
            using (StreamReader reader = new StreamReader(typeof(AppController).Assembly.GetManifestResourceStream("MainMenu.txt")))
                items = new MenuParser().Parse(reader);
            // Only top-level items without an insertion point become menu bar entries, so inserted
            // items are left out of the expected list; the 'MainMenu.' prefix matches each
            // command's full name.
            Assert.Equal(items.Where(i => i.InsertionPoint == null).Select(i => "MainMenu." + i.Name),
                Bars.MenuBar.CommandLinks.Select(l => l.CommandCore.FullName));

            // Links are looked up by command full name; the File entry is a popup link whose own
            // links are the submenu items.
            BarPopupButtonLink file = (BarPopupButtonLink)Bars.MenuBar.CommandLinks["MainMenu.File"];
            BarCommand newCommand = file.CommandLinks[0].CommandCore;
            Assert.Equal(new[] { "File.New", "&New" }, new[] { newCommand.FullName, newCommand.Text });
            Assert.Equal(Keys.Control | Keys.N, newCommand.KeyboardShortcuts[0].Key);
            // Group starts come from the definition: Save begins a new group and Save As continues
            // it.
            Assert.True(file.CommandLinks["File.Save"].BeginAGroup);
            Assert.False(file.CommandLinks["File.SaveAs"].BeginAGroup);

            BarPopupButtonLink view = (BarPopupButtonLink)Bars.MenuBar.CommandLinks["MainMenu.View"];
            // The link is keyed by the command name View.OutputWindow while its caption is
            // '&Output', so names and captions can differ.
            Assert.Equal("&Output", view.CommandLinks["View.OutputWindow"].CommandCore.Text);
        }

        [Fact]
        public void CustomizeFormShowsOverTheMainWindowSelectsLinksHidesToolbarsAndEndsTheMode()
        {
            // Taken before customize mode starts, so the same toolbar object can be checked and
            // then reactivated in finally.
            DockableToolBar debug = Bars.DockableToolBars["Debug"];
            Bars.CustomizeMode = BarCustomizeMode.Default;
            IdeFixture.Pump();
            // Single fails if there are no customize forms among the main window's owned forms, or
            // more than one, so a form left over from an earlier test would also fail here.
            Form customize = m_ide.Form.OwnedForms.Single(f => f is BarCustomizeForm);
            try
            {
                Assert.True(customize.Visible);
                BarCommandLink stop = debug.CommandLinks["Debug.Stop"];
                // Finds the tool strip item that shows the Stop link by its Tag, which holds the
                // link. Only strips that are children of the form's direct child controls are
                // searched.
                ToolStripItem item = m_ide.Form.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ToolStrip>())
                    .SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Tag == stop);
                // In customize mode the click selects the link, and the customize form shows the
                // link's command name in a label.
                item.PerformClick();
                Assert.Contains(customize.Controls.OfType<Label>(), l => l.Text == "Debug.Stop");

                CheckedListBox toolbars = customize.Controls.OfType<CheckedListBox>().Single();
                // IndexOf gives -1 if no entry reads 'Debug', and SetItemChecked would then throw.
                int index = toolbars.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("Debug");
                toolbars.SetItemChecked(index, false);
                Assert.False(debug.Active);
            }
            finally
            {
                // Closing the customize form must end customize mode, which is checked after the
                // finally block; the Debug toolbar is reactivated for other tests.
                customize.Close();
                debug.Active = true;
            }
            Assert.Equal(BarCustomizeMode.None, Bars.CustomizeMode);
        }

        [Fact]
        public void LayoutsAreCopiedAtStartSavedForTheUserLoadedAndReset()
        {
            DockableToolBar tools = Bars.DockableToolBars["Tools"];
            // Both layout files already exist in the user folder before any save, copied at start.
            Assert.True(File.Exists(UserFile("CommandBar.config")));
            Assert.True(File.Exists(UserFile("ToolWindow.config")));
            try
            {
                // The inactive Tools toolbar is the marker: the saved layout records it as
                // inactive, so a load that works makes it inactive again.
                tools.Active = false;
                m_ide.Call("SaveUserWindowLayout");
                Assert.True(File.Exists(UserFile("UserToolWindow.config")));
                tools.Active = true;
                // Loading asks for confirmation, and answering Yes applies the saved user layout.
                DialogsTests.Answer(() => m_ide.Call("LoadUserWindowLayout"), box => box.DialogResult = DialogResult.Yes);
                Assert.False(tools.Active);

                // A reset answered No leaves the layout as it is; answered Yes it restores the
                // default layout, in which Tools is active.
                DialogsTests.Answer(() => m_ide.Call("ResetWindowLayout"), box => box.DialogResult = DialogResult.No);
                Assert.False(tools.Active);
                DialogsTests.Answer(() => m_ide.Call("ResetWindowLayout"), box => box.DialogResult = DialogResult.Yes);
                Assert.True(tools.Active);
            }
            finally
            {
                tools.Active = true;
            }
        }

        [Fact]
        public void StartLoadsTheUsersLayoutWhenItExistsInsteadOfTheDefault()
        {
            DockableToolBar align = Bars.DockableToolBars["Align"];
            try
            {
                align.Active = false;
                // Overwrites the user's command-bar file, copied at start, with a layout in which
                // Align is inactive.
                Bars.SaveBarLayoutToFile(UserFile("CommandBar.config"), false);
                align.Active = true;
                // The user's file exists at this point, so loading takes it and Align goes
                // inactive.
                m_ide.Call("LoadControlsSettings");
                Assert.False(align.Active);
                // Without the user's file the default is copied in and loaded over the layout as it is.
                align.Active = true;
                File.Delete(UserFile("CommandBar.config"));
                m_ide.Call("LoadControlsSettings");
                Assert.True(align.Active);
                // Compared as text, so the copy in the user folder must match the default file in
                // the application folder exactly.
                Assert.Equal(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DefaultCommandBar.config")),
                    File.ReadAllText(UserFile("CommandBar.config")));
            }
            finally
            {
                align.Active = true;
            }
        }

        [Fact]
        public void AFailedDefaultLayoutCopyIsReportedToTheEngineAsACaution()
        {
            string defaults = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DefaultCommandBar.config");
            // Moving the default file aside makes the copy fail; it is moved back in finally
            // because later starts and resets in this collection read it.
            File.Move(defaults, defaults + ".away");
            try
            {
                // The caution is reported through the engine, which writes it to native stderr, so
                // it is captured at the descriptor level rather than through Console.Error.
                string caution = EngineStderr(() => m_ide.Call("ResetCommandBarLayout"));
                Assert.Contains("Caution: The default window layout could not be copied.", caution);
                // The message names the user's command-bar file that could not be written.
                Assert.Contains(UserFile("CommandBar.config"), caution);
            }
            finally
            {
                File.Move(defaults + ".away", defaults);
            }
        }
    }
}
