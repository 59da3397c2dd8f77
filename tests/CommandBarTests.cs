/*
 * Exercises the IDE's command-bar service as the shared fixture builds it. Commands are added,
 * bound to keys, raised by their dotted full names and removed, and toolbars and context menus are
 * looked up and removed by name. The recent-file, recent-control and active-window services are
 * checked through the main-menu popups they fill. The Manager property fetches the service from
 * the fixture on each use. Popup walks from the main menu bar down a path of link names, and
 * Captions reads the entries under the expander found there. The tests sit in the "IDE" xUnit
 * collection, so they share one fixture instance and never run in parallel with each other.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Bar;
using Agilent.Vee.Ide;
using Agilent.Vee.Ide.Commands;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// On the IDE built behind the licence: the command-bar service,
    /// its toolbars and commands, the menu definitions and the services that keep menu entries, as
    /// the start builds them.
    /// </summary>
    [Collection("IDE")]
    public class CommandBarTests
    {
        /// <summary>
        /// The built-in toolbars in the order they are expected among the manager's toolbars; any
        /// other toolbar is filtered out before the comparison.
        /// </summary>
        private static readonly string[] s_toolbarNames = { "Standard", "Debug", "Tools", "Align", "Watch Window" };
        /// <summary>
        /// Fixture that xUnit injects for the "IDE" collection; the tests use its main form, that
        /// form's bar manager and its scratch folder.
        /// </summary>
        private readonly IdeFixture m_ide;

        public CommandBarTests(IdeFixture ide)
        {
            m_ide = ide;
        }

        /// <summary>
        /// Looked up from the fixture's services under the SCommandBarManager key on every access
        /// rather than cached in a field.
        /// </summary>
        private static ICommandBarManager Manager
        {
            get { return IdeFixture.Service<ICommandBarManager>(typeof(SCommandBarManager)); }
        }

        /// <summary>The popup link that a menu path such as "MainMenu.Device", "Device.ActiveXControls" names.</summary>
        private static ICommandLinkPopupButton Popup(params string[] path)
        {
            // Each name is looked up in the links of the popup found before it, starting at the
            // main menu bar. For example, ("MainMenu.Device", "Device.ActiveXControls") finds the
            // Device menu's link first and then the ActiveX submenu inside it. A name that is not
            // a popup link fails the test, and an empty path returns null.
            ICommandLinkCollection links = Manager.MainMenuBar.CommandLinks;
            ICommandLinkPopupButton popup = null;
            foreach (string name in path)
            {
                popup = (ICommandLinkPopupButton)links[name];
                links = popup.CommandLinks;
            }
            return popup;
        }

        /// <summary>The captions of the entries under an expander.</summary>
        private static string[] Captions(ICommandLinkCollection links)
        {
            // Single throws unless exactly one link carries an expander command, so a menu with
            // none or with several fails here instead of returning the wrong captions.
            ICommandExpanderButton expander = (ICommandExpanderButton)links.Single(l => l.Command is ICommandExpanderButton).Command;
            return expander.CommandLinks.Select(l => l.Command.Caption).ToArray();
        }

        [Fact]
        public void CommandsAndToolbarsAreAddedAndRaisedByName()
        {
            ICommandBarManager manager = Manager;
            int runs = 0;
            // The handler only counts runs, so the count shows how many raises actually reached
            // it.
            ICommandButton hello = manager.Commands.AddButtonCommand("Tools", "Hello", "Hello", (s, e) => runs++);
            ICommandBarToolBar toolBar = manager.Toolbars.AddToolBar("Add-in");
            toolBar.CommandLinks.AddCommandLink(hello);
            Assert.Same(toolBar, manager.Toolbars["Add-in"]);
            // The form's bar manager does hold a MainMenu bar (checked below), but the service's
            // toolbar lookup returns null for it instead of throwing.
            Assert.Null(manager.Toolbars["MainMenu"]);

            manager.RaiseCommand("Tools.Hello");
            Assert.Equal(1, runs);
            hello.Enabled = false;
            // A disabled command is not run when raised, so the count stays at one.
            manager.RaiseCommand("Tools.Hello");
            Assert.Equal(1, runs);
            // Raising an unknown name does not throw; it writes a message to the Output window's
            // Debug pane. The Commands indexer, by contrast, throws ArgumentException for the same
            // name.
            manager.RaiseCommand("Tools.Nope");
            Assert.Contains("Commands collection doesn't contain a command named: Tools.Nope",
                ((OutputWindowPane)IdeFixture.Service<IOutputWindow>(typeof(SOutputWindow)).GetPane("Debug")).Lines);
            Assert.Throws<ArgumentException>(() => manager.Commands["Tools.Nope"]);

            // Context menus, unlike toolbars, throw ArgumentException when a name is unknown.
            ICommandContextMenu menu = manager.ContextMenus.AddContextMenu("Hello menu", manager);
            menu.CommandLinks.AddCommandLink(hello);
            Assert.Same(menu, manager.ContextMenus["Hello menu"]);
            Assert.Throws<ArgumentException>(() => manager.ContextMenus["Nope"]);
            // RemoveToolBar hands back the removed toolbar. For MainMenu it returns null, and the
            // bar stays on the form's bar manager.
            Assert.Same(toolBar, manager.Toolbars.RemoveToolBar("Add-in"));
            Assert.Null(manager.Toolbars.RemoveToolBar("MainMenu"));
            Assert.NotNull(m_ide.Form.BarManager.DockableToolBars["MainMenu"]);

            // Setting a second key replaces the first binding rather than adding to it.
            hello.KeyBinding = Keys.F7;
            hello.KeyBinding = Keys.F8;
            Assert.Equal(Keys.F8, hello.KeyBinding);

            // A command built outside the manager can be added and removed. Contains finds it by
            // the full name formed from its first two arguments, "Tests.Find".
            ICommandButton find = new ProgramExplorerDocumentFindCommand("Tests", "Find", "Find");
            manager.Commands.AddButtonCommand(find);
            Assert.True(manager.Commands.Contains("Tests.Find"));
            manager.Commands.Remove(find);
            Assert.False(manager.Commands.Contains("Tests.Find"));

            ICommandPopupButton generate = manager.Commands.AddPopupButtonCommand("Tests", "Generate", "Generate");
            // A link created straight from the popup command holds child links of its own.
            ICommandLinkPopupButton generateLink = (ICommandLinkPopupButton)((BarCommand)generate).CreateCommandLink();
            generateLink.CommandLinks.AddCommandLink(hello);
            Assert.Equal(1, generateLink.CommandLinks.Count);
        }

        [Fact]
        public void ToolbarsShowTheirLinksAndViewToolbarsTogglesThem()
        {
            ICommandBarManager manager = Manager;
            // Where keeps only the built-in names, so the check is that all five are present and
            // in this order, whatever else the manager holds.
            Assert.Equal(s_toolbarNames, manager.Toolbars.Select(t => t.Name).Where(s_toolbarNames.Contains));
            Assert.Equal("File.New", manager.Toolbars["Standard"].CommandLinks[0].Command.FullName);

            ICommandBarToolBar align = manager.Toolbars["Align"];
            ICommandButton toggle = (ICommandButton)manager.Commands["View.Toolbars.Align"];
            Assert.Equal("&Align", toggle.Caption);
            // Each raise of the View.Toolbars entry toggles the toolbar's visibility and keeps the
            // command's check mark in step. The Align toolbar starts visible, so two raises hide
            // it and then show it again.
            manager.RaiseCommand("View.Toolbars.Align");
            Assert.False(align.Visible);
            Assert.False(toggle.Checked);
            manager.RaiseCommand("View.Toolbars.Align");
            Assert.True(align.Visible);
            Assert.True(toggle.Checked);
        }

        /// <summary>What the bar manager does for a command's key: update its state, then raise it.</summary>
        static void Press(string fullName)
        {
            Manager.Commands[fullName].UpdateState();
            Manager.RaiseCommand(fullName);
        }

        [Fact]
        public void HiddenKeysRunAndStopTheProgramAndOpenTheBrowser()
        {
            ICommandBarManager manager = Manager;
            // F5 is bound to a hidden Internal command, and the form's bar manager has that
            // shortcut enabled.
            Assert.Equal(Keys.F5, manager.Commands["Internal.RunProgram"].KeyBinding);
            Assert.True(m_ide.Form.BarManager.Commands["Internal.RunProgram"].KeyboardShortcuts[0].Enabled);

            // Stopping first puts the program in a known state. The expected sequence is: run
            // gives running; step over while running stays running; stop; step into from stopped
            // gives paused. A final stop leaves the program stopped.
            Press("Internal.StopProgram");
            Assert.True(VeerunNativeMethods.dbgGetRunStateIsStopped());
            Press("Internal.RunProgram");
            Assert.True(VeerunNativeMethods.dbgGetRunStateIsRunning());
            Press("Internal.DebugStepOver");
            Assert.True(VeerunNativeMethods.dbgGetRunStateIsRunning());
            Press("Internal.StopProgram");
            Assert.True(VeerunNativeMethods.dbgGetRunStateIsStopped());
            Press("Internal.DebugStepInto");
            Assert.True(VeerunNativeMethods.dbgGetRunStateIsPaused());
            Press("Internal.StopProgram");

            FOBInternal fob = IdeFixture.Service<FOBInternal>(typeof(SFOBInternal));
            IToolWindow fobWindow = IdeFixture.Service<IWindowManager>(typeof(SWindowManager)).GetToolWindow(ToolWindowId.FOBWindow);
            // The engine has filled the browser's categories by the time it is shown.
            ((IFOBInternal)fob).BeginModifyCategoryTree((int)CategoryUpdateMode.AddAll);
            ((IFOBInternal)fob).AddRootToCategory("Built-in Functions", "BuiltIn", "", false);
            ((IFOBInternal)fob).EndModifyCategoryTree(null);
            // The event browser command switches the browser to events-only mode.
            Press("Device.EventBrowser");
            Assert.Equal(FobMode.EventOnly, fob.FobMode);
            Assert.False(fob.OnlyFirstTime);
            // While the browser is marked activated, the function browser command closes its tool
            // window. Once it is deactivated, the same command reopens the window in General mode.
            fob.Activated = true;
            manager.RaiseCommand("Device.FunctionObjectBrowser");
            Assert.Equal(ToolWindowState.Closed, fobWindow.State);
            fob.Activated = false;
            manager.RaiseCommand("Device.FunctionObjectBrowser");
            Assert.Equal(FobMode.General, fob.FobMode);
            Assert.NotEqual(ToolWindowState.Closed, fobWindow.State);
        }

        [Fact]
        public void RecentFilesKeepTheNewestTenThatExistAndAreSaved()
        {
            IMruFiles recent = IdeFixture.Service<IMruFiles>(typeof(SMruFiles));
            // Twelve empty .vee files are created in the fixture folder and added oldest first,
            // two more than the list keeps.
            string[] files = Enumerable.Range(0, 12).Select(i => Path.Combine(m_ide.Folder, "Recent" + i + ".vee")).ToArray();
            foreach (string file in files)
            {
                File.WriteAllText(file, "");
                recent.Add(file);
            }
            // Adding an existing path again in different case moves it to the top instead of
            // making a duplicate, and it comes back lower-cased.
            recent.Add(files[5].ToUpperInvariant(), true);
            // Of the twelve added, the two oldest (Recent0 and Recent1) drop out, leaving ten.
            Assert.Equal(10, recent.Count);
            Assert.Equal(files[5].ToLowerInvariant(), recent[0]);
            Assert.False(recent.Contains(files[0]));

            // Once Recent11 is gone from disk, the next Add drops it. That leaves nine entries,
            // which the Recent Files submenu numbers from "&1".
            File.Delete(files[11]);
            recent.Add(files[10]);
            Assert.False(recent.Contains(files[11]));
            ICommandLinkPopupButton recentFiles = Popup("MainMenu.File", "File.RecentFiles");
            Assert.Equal(9, Captions(recentFiles.CommandLinks).Length);
            Assert.StartsWith("&1 ", Captions(recentFiles.CommandLinks)[0]);
            ICommandLinkCollection fileMenu = Popup("MainMenu.File").CommandLinks;
            // The Recent Files popup must sit somewhere before Exit in the File menu.
            Assert.InRange(fileMenu.IndexOf("File.RecentFiles"), 0, fileMenu.IndexOf("File.Exit") - 1);

            ((IIdeApplicationInternal)IdeFixture.Service<IApplication>(typeof(SApplication))).RaiseClosingEvent();
            string saved = IdeFixture.Service<IUserSettings>(typeof(SUserSettings)).Read<string>("MruFiles");
            Assert.StartsWith("O" + files[10] + ";O" + files[5] + ";O" + files[9] + ";", saved);
        }

        [Fact]
        public void RecentControlsGoUnderTheirMenusOnce()
        {
            IMruControls builtIn = IdeFixture.Service<IMruControls>(typeof(SMruBuiltInDotNetControls));
            ICommandLinkPopupButton windowsForms = Popup("MainMenu.Device", "Device.WindowsFormsControls");
            // The Windows Forms submenu stays disabled until a control is added.
            Assert.False(windowsForms.Command.Enabled);
            builtIn.Add("Button", "addDotNetControl:", "System.Windows.Forms.Button");
            // "button" with the same type as "Button" makes no second entry. System.Windows.Forms
            // types go under the CommonControls submenu, while My.Control is listed directly in
            // the Windows Forms menu.
            builtIn.Add("button", "addDotNetControl:", "System.Windows.Forms.Button");
            builtIn.Add("MyControl", "addDotNetControl:", "My.Control");
            Assert.True(windowsForms.Command.Enabled);
            Assert.Equal(new[] { "Button" }, Captions(((ICommandLinkPopupButton)windowsForms.CommandLinks["WinFormsControls.Controls.CommonControls"]).CommandLinks));
            Assert.Equal(new[] { "MyControl" }, Captions(windowsForms.CommandLinks));
            // After RemoveAll, adding Button again lists it once more, so clearing also forgets
            // the names already seen.
            builtIn.RemoveAll();
            builtIn.Add("Button", "addDotNetControl:", "System.Windows.Forms.Button");
            Assert.Equal(new[] { "Button" }, Captions(((ICommandLinkPopupButton)windowsForms.CommandLinks["WinFormsControls.Controls.CommonControls"]).CommandLinks));

            // The ActiveX list follows the same pattern and disables its menu once it is emptied.
            IMruControls activeX = IdeFixture.Service<IMruControls>(typeof(SMruActiveXControls));
            activeX.Add("Calendar", "addActiveXControl:", "MSCAL.Calendar");
            ICommandLinkPopupButton activeXMenu = Popup("MainMenu.Device", "Device.ActiveXControls");
            Assert.Equal(new[] { "Calendar" }, Captions(activeXMenu.CommandLinks));
            activeX.RemoveAll();
            Assert.Empty(Captions(activeXMenu.CommandLinks));
            Assert.False(activeXMenu.Command.Enabled);
        }

        [Fact]
        public void ActiveWindowsListTheEnginesWindows()
        {
            IMruWindowsInternal windows = IdeFixture.Service<IMruWindowsInternal>(typeof(SMruWindowsInternal));
            ICommandLinkPopupButton activeWindows = Popup("MainMenu.Window", "Window.ActiveWindows");
            Assert.False(activeWindows.Command.Enabled);
            // Windows are added by an integer and a window handle. After two are added the menu is
            // enabled. The first entry's caption is only the number prefix "&1 ", and the second
            // shows the resource caption of the window-list command.
            windows.Add(0, new IntPtr(1));
            windows.Add(10, new IntPtr(2));
            Assert.True(activeWindows.Command.Enabled);
            Assert.Equal(new[] { "&1 ", Agilent.Vee.Ide.Properties.Resources.Window_ActiveWindowsCmd_Caption },
                Captions(activeWindows.CommandLinks));
            windows.RemoveAll();
            Assert.Empty(Captions(activeWindows.CommandLinks));
            Assert.False(activeWindows.Command.Enabled);
        }

        [Fact]
        public void ACustomMenuInsertsItsItemsAndABadOneFailsWithItsPosition()
        {
            MenuGenerator generator = new MenuGenerator(Manager, IdeFixture.Service<IVeeObjectFactory>(typeof(SVeeObjectFactory)));
            // Two definitions are added. One appends "My Item" at the end of the Tools menu as
            // Tools.MyItem. The other places "&Close" directly before Open in the File menu as
            // File.Close.
            generator.AddMenuItemsToMainMenu(MenuTests.Parse("\"MENU->Tools->END\" (\"My Item\" mySel)\n\"MENU->File->Open\" (\"&Close\" close)"));
            ICommandLinkCollection tools = Popup("MainMenu.Tools").CommandLinks;
            Assert.Equal(tools.Count - 1, tools.IndexOf("Tools.MyItem"));
            ICommandLinkCollection file = Popup("MainMenu.File").CommandLinks;
            Assert.Equal(file.IndexOf("File.Open") - 1, file.IndexOf("File.Close"));

            Exception e = Record.Exception(() => generator.AddMenuItemsToMainMenu(MenuTests.Parse("(Bad\n  (Item sel [desc 3]))")));
            Assert.IsType<MenuScanException>(e);
            Assert.Contains("line 2", e.Message);
            Assert.Throws<ArgumentException>(() => generator.AddMenuItemsToMainMenu(MenuTests.Parse("(Linked {commandLinkFor Nowhere.ToBeFound})")));
        }
    }
}
