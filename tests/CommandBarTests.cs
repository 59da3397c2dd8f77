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
    /// The command bars as AppControllerPro.CustomInitApp builds them, in its order: the manager on
    /// the form's bar manager, the five toolbars, the code commands, the hidden ones, a menu in
    /// MainMenu.txt's shape (the popups and links that start-up looks up), the toolbar links, then
    /// the recent files, recent controls and active windows services.
    /// </summary>
    internal static class CommandBars
    {
        internal static readonly string[] ToolbarNames = { "Standard", "Debug", "Tools", "Align", "Watch Window" };
        internal static readonly CommandBarManager Manager;

        const string c_menu = "(&File (\"&New\\aCtrl+N\" new) (&Open open) [separator] (E&xit exit))\n"
            + "(&View (\"&Status Bar\" {commandLinkFor View.StatusBar}) (\"Tool&bars\" (&Standard {commandLinkFor View.Toolbars.Standard})"
            + " (&Debug {commandLinkFor View.Toolbars.Debug}) (T&ools {commandLinkFor View.Toolbars.Tools}) (&Align {commandLinkFor View.Toolbars.Align})"
            + " (\"&Watch Window\" {commandLinkFor View.Toolbars.WatchWindow})))\n"
            + "(&Debug (\"&Run/Resume\" run) (&Stop stop))\n"
            + "(De&vice (\"Function && Object &Browser\" {commandLinkFor Device.FunctionObjectBrowser}) [separator]"
            + " (\"&Windows Forms Controls\" (Empty noop)) (\"Additional .&NET Controls\" (Empty noop)) (\"Active&X Controls\" (Empty noop)))\n"
            + "(&Tools (\"&Bus I/O Monitor\" {commandLinkFor IO.BusMonitor}))\n"
            + "(&Window (\"&Load User Window Layout\" {commandLinkFor Window.LoadUserWindowLayout}) (\"Active &Windows\" (Empty noop)))";

        static CommandBars()
        {
            IWindowManager windowManager = Ide.Service<IWindowManager>(typeof(SWindowManager));
            Manager = new CommandBarManager(Ide.BarManager);
            ServiceManager.Instance.AddService(typeof(SCommandBarManager), Manager);
            ICommandCollection commands = Manager.Commands;

            for (int i = 0; i < ToolbarNames.Length; i++)
            {
                ICommandBarToolBar toolBar = Manager.Toolbars.AddToolBar(ToolbarNames[i]);
                toolBar.Text = ToolbarNames[i];
                toolBar.DockTo(ToolBarDockPosition.Top, 1, i + 1, false);
            }

            commands.AddButtonCommand(new IoBusMonitorCommand(windowManager));
            commands.AddButtonCommand(new LoadUserWindowLayoutCommand());
            commands.AddButtonCommand(new ViewStatusBarCommand(Ide.Service<IStatusBar>(typeof(SStatusBar))));
            commands.AddButtonCommand(new ViewToolbarsStandardCommand(Manager.Toolbars["Standard"]));
            commands.AddButtonCommand(new ViewToolbarsDebugCommand(Manager.Toolbars["Debug"]));
            commands.AddButtonCommand(new ViewToolbarsToolsCommand(Manager.Toolbars["Tools"]));
            commands.AddButtonCommand(new ViewToolbarsAlignCommand(Manager.Toolbars["Align"]));
            commands.AddButtonCommand(new ViewToolbarsWatchWindowCommand(Manager.Toolbars["Watch Window"]));
            commands.AddButtonCommand(new DeviceFOBWindowCommand(windowManager));

            commands.AddButtonCommand(new InternalDebugStepOverCommand());
            commands.AddButtonCommand(new InternalDebugStepIntoCommand());
            commands.AddButtonCommand(new InternalDebugStepOutCommand());
            commands.AddButtonCommand(new InternalRunProgramCommand());
            commands.AddButtonCommand(new InternalStopProgramCommand());
            commands.AddButtonCommand(new EventBrowserCommand());
            commands.AddButtonCommand(new UserFunctionBrowserCommand());

            new MenuGenerator(Manager, Ide.Service<IVeeObjectFactory>(typeof(SVeeObjectFactory)))
                .AddMenuItemsToMainMenu(MenuTests.Parse(c_menu));

            Manager.Toolbars["Standard"].CommandLinks.AddCommandLink(commands["File.New"]).BeginGroup = true;
            Manager.Toolbars["Debug"].CommandLinks.AddCommandLink(commands["Debug.RunResume"]);
            Manager.Toolbars["Tools"].CommandLinks.AddCommandLink(commands["IO.BusMonitor"]);

            ServiceManager.Instance.AddService(typeof(SMruFiles),
                new MruFiles(Manager, Ide.Service<IApplication>(typeof(SApplication)), Ide.Service<IUserSettings>(typeof(SUserSettings))));
            ServiceManager.Instance.AddService(typeof(SMruBuiltInDotNetControls), new MruBuiltInDotNetControls(Manager, "Device.WindowsFormsControls"));
            ServiceManager.Instance.AddService(typeof(SMruDotNetControls), new MruDotNetControls(Manager, "Device.AdditionalNETControls"));
            ServiceManager.Instance.AddService(typeof(SMruActiveXControls), new MruActiveXControls(Manager, "Device.ActiveXControls"));
            ServiceManager.Instance.AddService(typeof(SMruWindowsInternal), new MruWindows(Manager));
        }

        /// <summary>The popup link that a menu path such as "MainMenu.Device", "Device.ActiveXControls" names.</summary>
        internal static ICommandLinkPopupButton Popup(params string[] path)
        {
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
        internal static string[] Captions(ICommandLinkCollection links)
        {
            ICommandExpanderButton expander = (ICommandExpanderButton)links.Single(l => l.Command is ICommandExpanderButton).Command;
            return expander.CommandLinks.Select(l => l.Command.Caption).ToArray();
        }
    }

    /// <summary>
    /// Jobs 11, 13, 15, 17, 34, 35, 36: the command-bar service, its toolbars and commands, the menu
    /// definitions and the services that keep menu entries, as the program builds them.
    /// </summary>
    public class CommandBarTests
    {
        [Fact]
        public void Job13_CommandsAndToolbarsAreAddedAndRaisedByName()
        {
            ICommandBarManager manager = CommandBars.Manager;
            int runs = 0;
            ICommandButton hello = manager.Commands.AddButtonCommand("Tools", "Hello", "Hello", (s, e) => runs++);
            ICommandBarToolBar toolBar = manager.Toolbars.AddToolBar("Add-in");
            toolBar.CommandLinks.AddCommandLink(hello);
            Assert.Same(toolBar, manager.Toolbars["Add-in"]);
            Assert.Null(manager.Toolbars["MainMenu"]);

            manager.RaiseCommand("Tools.Hello");
            Assert.Equal(1, runs);
            hello.Enabled = false;
            manager.RaiseCommand("Tools.Hello");
            Assert.Equal(1, runs);
            manager.RaiseCommand("Tools.Nope");
            Assert.Contains("Commands collection doesn't contain a command named: Tools.Nope", Ide.Lines("Debug"));
            Assert.Throws<ArgumentException>(() => manager.Commands["Tools.Nope"]);

            ICommandContextMenu menu = manager.ContextMenus.AddContextMenu("Hello menu", manager);
            menu.CommandLinks.AddCommandLink(hello);
            Assert.Same(menu, manager.ContextMenus["Hello menu"]);
            Assert.Throws<ArgumentException>(() => manager.ContextMenus["Nope"]);
            Assert.Same(toolBar, manager.Toolbars.RemoveToolBar("Add-in"));
        }

        [Fact]
        public void Job15_ToolbarsShowTheirLinksAndViewToolbarsTogglesThem()
        {
            ICommandBarManager manager = CommandBars.Manager;
            Assert.Equal(CommandBars.ToolbarNames, manager.Toolbars.Select(t => t.Name).Where(CommandBars.ToolbarNames.Contains));
            Assert.Equal("File.New", manager.Toolbars["Standard"].CommandLinks[0].Command.FullName);

            ICommandBarToolBar align = manager.Toolbars["Align"];
            ICommandButton toggle = (ICommandButton)manager.Commands["View.Toolbars.Align"];
            Assert.Equal("&Align", toggle.Caption);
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
            CommandBars.Manager.Commands[fullName].UpdateState();
            CommandBars.Manager.RaiseCommand(fullName);
        }

        [Fact]
        public void Job17_HiddenKeysRunAndStopTheProgramAndOpenTheBrowser()
        {
            ICommandBarManager manager = CommandBars.Manager;
            Assert.Equal(Keys.F5, manager.Commands["Internal.RunProgram"].KeyBinding);
            Assert.True(Ide.BarManager.Commands["Internal.RunProgram"].KeyboardShortcuts[0].Enabled);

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

            FOBInternal fob = new FOBInternal();
            ServiceManager.Instance.AddService(typeof(SFOBInternal), fob);
            IToolWindow fobWindow = Ide.Service<IWindowManager>(typeof(SWindowManager)).CreateToolWindow(ToolWindowId.FOBWindow, new Panel(), "FOB", null);
            try
            {
                Press("Device.EventBrowser");
                Assert.Equal(FobMode.EventOnly, fob.FobMode);
                Assert.False(fob.OnlyFirstTime);
                fob.Activated = true;
                manager.RaiseCommand("Device.FunctionObjectBrowser");
                Assert.Equal(ToolWindowState.Closed, fobWindow.State);
                fob.Activated = false;
                manager.RaiseCommand("Device.FunctionObjectBrowser");
                Assert.Equal(FobMode.General, fob.FobMode);
                Assert.NotEqual(ToolWindowState.Closed, fobWindow.State);
            }
            finally
            {
                ServiceManager.Instance.RemoveService(typeof(SFOBInternal));
            }
        }

        [Fact]
        public void Job34_RecentFilesKeepTheNewestTenThatExistAndAreSaved()
        {
            IMruFiles recent = Ide.Service<IMruFiles>(typeof(SMruFiles));
            string[] files = Enumerable.Range(0, 12).Select(i => Path.Combine(Ide.UserFolder, "Recent" + i + ".vee")).ToArray();
            foreach (string file in files)
            {
                File.WriteAllText(file, "");
                recent.Add(file);
            }
            recent.Add(files[5].ToUpperInvariant(), true);
            Assert.Equal(10, recent.Count);
            Assert.Equal(files[5].ToLowerInvariant(), recent[0]);
            Assert.False(recent.Contains(files[0]));

            File.Delete(files[11]);
            recent.Add(files[10]);
            Assert.False(recent.Contains(files[11]));
            ICommandLinkPopupButton recentFiles = CommandBars.Popup("MainMenu.File", "File.RecentFiles");
            Assert.Equal(9, CommandBars.Captions(recentFiles.CommandLinks).Length);
            Assert.StartsWith("&1 ", CommandBars.Captions(recentFiles.CommandLinks)[0]);
            ICommandLinkCollection fileMenu = CommandBars.Popup("MainMenu.File").CommandLinks;
            Assert.InRange(fileMenu.IndexOf("File.RecentFiles"), 0, fileMenu.IndexOf("File.Exit") - 1);

            ((IIdeApplicationInternal)Ide.Service<IApplication>(typeof(SApplication))).RaiseClosingEvent();
            string saved = Ide.Service<IUserSettings>(typeof(SUserSettings)).Read<string>("MruFiles");
            Assert.StartsWith("O" + files[10] + ";O" + files[5] + ";O" + files[9] + ";", saved);
        }

        [Fact]
        public void Job35_RecentControlsGoUnderTheirMenusOnce()
        {
            IMruControls builtIn = Ide.Service<IMruControls>(typeof(SMruBuiltInDotNetControls));
            ICommandLinkPopupButton windowsForms = CommandBars.Popup("MainMenu.Device", "Device.WindowsFormsControls");
            Assert.False(windowsForms.Command.Enabled);
            builtIn.Add("Button", "addDotNetControl:", "System.Windows.Forms.Button");
            builtIn.Add("button", "addDotNetControl:", "System.Windows.Forms.Button");
            builtIn.Add("MyControl", "addDotNetControl:", "My.Control");
            Assert.True(windowsForms.Command.Enabled);
            Assert.Equal(new[] { "Button" }, CommandBars.Captions(((ICommandLinkPopupButton)windowsForms.CommandLinks["WinFormsControls.Controls.CommonControls"]).CommandLinks));
            Assert.Equal(new[] { "MyControl" }, CommandBars.Captions(windowsForms.CommandLinks));

            IMruControls activeX = Ide.Service<IMruControls>(typeof(SMruActiveXControls));
            activeX.Add("Calendar", "addActiveXControl:", "MSCAL.Calendar");
            ICommandLinkPopupButton activeXMenu = CommandBars.Popup("MainMenu.Device", "Device.ActiveXControls");
            Assert.Equal(new[] { "Calendar" }, CommandBars.Captions(activeXMenu.CommandLinks));
            activeX.RemoveAll();
            Assert.Empty(CommandBars.Captions(activeXMenu.CommandLinks));
            Assert.False(activeXMenu.Command.Enabled);
        }

        [Fact]
        public void Job36_ActiveWindowsListTheEnginesWindows()
        {
            IMruWindowsInternal windows = Ide.Service<IMruWindowsInternal>(typeof(SMruWindowsInternal));
            ICommandLinkPopupButton activeWindows = CommandBars.Popup("MainMenu.Window", "Window.ActiveWindows");
            Assert.False(activeWindows.Command.Enabled);
            windows.Add(0, new IntPtr(1));
            windows.Add(10, new IntPtr(2));
            Assert.True(activeWindows.Command.Enabled);
            Assert.Equal(new[] { "&1 ", Agilent.Vee.Ide.Properties.Resources.Window_ActiveWindowsCmd_Caption },
                CommandBars.Captions(activeWindows.CommandLinks));
            windows.RemoveAll();
            Assert.Empty(CommandBars.Captions(activeWindows.CommandLinks));
            Assert.False(activeWindows.Command.Enabled);
        }

        [Fact]
        public void Job11_ACustomMenuInsertsItsItemsAndABadOneFailsWithItsPosition()
        {
            MenuGenerator generator = new MenuGenerator(CommandBars.Manager, Ide.Service<IVeeObjectFactory>(typeof(SVeeObjectFactory)));
            generator.AddMenuItemsToMainMenu(MenuTests.Parse("\"MENU->Tools->END\" (\"My Item\" mySel)\n\"MENU->File->Open\" (\"&Close\" close)"));
            ICommandLinkCollection tools = CommandBars.Popup("MainMenu.Tools").CommandLinks;
            Assert.Equal(tools.Count - 1, tools.IndexOf("Tools.MyItem"));
            ICommandLinkCollection file = CommandBars.Popup("MainMenu.File").CommandLinks;
            Assert.Equal(file.IndexOf("File.Open") - 1, file.IndexOf("File.Close"));

            Exception e = Record.Exception(() => generator.AddMenuItemsToMainMenu(MenuTests.Parse("(Bad\n  (Item sel [desc 3]))")));
            Assert.IsType<MenuScanException>(e);
            Assert.Contains("line 2", e.Message);
            Assert.Throws<ArgumentException>(() => generator.AddMenuItemsToMainMenu(MenuTests.Parse("(Linked {commandLinkFor Nowhere.ToBeFound})")));
        }
    }
}
