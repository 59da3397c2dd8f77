/*
 * Checks the application's start and shutdown on the shared IDE. It covers what the built main
 * window holds, and how the command line is split into window options that the controller applies
 * and the rest, which is handed to the engine. It also covers the first-show handling of -run and
 * -autoexit, the title, the quit path that saves settings and layouts and removes the window
 * manager, the display-driver site, and restoring the saved window placement. Private controller
 * methods are invoked by name through the fixture. Child processes of the executable are started
 * to see the licence refusal and the register switches. Tests that move the window, remove
 * services or change engine state restore them in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Agilent.Vee.Ide;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The start (stopping at the refused licence), the IDE built behind it, the
    /// command line, the first show, the title, shutdown, the display-driver site and the
    /// window placement; then the rules and branches they rest on.
    /// </summary>
    [Collection("IDE")]
    public class StartTests
    {
        /// <summary>
        /// The IDE shared by the 'IDE' collection; its form, site, folder and controller are used
        /// throughout.
        /// </summary>
        private readonly IdeFixture m_ide;

        public StartTests(IdeFixture ide)
        {
            m_ide = ide;
        }

        /// <summary>
        /// Resolves a name in the application base folder, where the tests expect the executable
        /// and DefaultCommandBar.config.
        /// </summary>
        private static string BinFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        private string Preprocess(params string[] args)
        {
            return Preprocess(m_ide.Controller, args);
        }

        /// <summary>
        /// Invokes the controller's PreprocessCommandLineArgs with the argument array and false. It
        /// returns the string built for the engine: options the controller handles are removed, and
        /// the rest is joined with a space after each argument.
        /// </summary>
        private static string Preprocess(AppControllerBase controller, params string[] args)
        {
            object[] parameters = { args, false };
            return (string)IdeFixture.Method("PreprocessCommandLineArgs").Invoke(controller, parameters);
        }

        /// <summary>A second Pro controller whose main form is <paramref name="form"/>.</summary>
        private static AppControllerBase ControllerFor(Form form)
        {
            // Passing true lets Activator use a non-public parameterless constructor.
            AppControllerBase controller = (AppControllerBase)Activator.CreateInstance(typeof(AppControllerPro), true);
            // The form is put into the private m_mainForm field, so window options and the shown
            // handler act on a test form instead of the shared main window.
            typeof(AppControllerBase).GetField("m_mainForm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, form);
            return controller;
        }

        /// <summary>
        /// Depth-first walk that yields every ToolStrip at any depth, each one before the strips
        /// nested inside it.
        /// </summary>
        private static IEnumerable<ToolStrip> Strips(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is ToolStrip)
                    yield return (ToolStrip)child;
                foreach (ToolStrip strip in Strips(child))
                    yield return strip;
            }
        }

        [Fact]
        public void IdeBehindLicenceShowsMenusToolbarsStatusBarAndToolWindows_StartStopsAtLicence()
        {
            MainForm form = m_ide.Form;
            Assert.True(form.Visible);
            Assert.Same(form, AppController.Controller.MainForm);
            // The order of the top-level menus is fixed here; the 'MainMenu.' prefix is cut from
            // each full name.
            Assert.Equal(new[] { "File", "Edit", "View", "Debug", "Device", "Tools", "Window", "Help" },
                form.BarManager.MenuBar.CommandLinks.Select(l => l.CommandCore.FullName.Substring("MainMenu.".Length)));
            foreach (string name in new[] { "Standard", "Debug", "Tools", "Align", "Watch Window" })
            {
                Assert.True(form.BarManager.DockableToolBars[name].CommandLinks.Count > 0, name);
                ToolStrip strip = Strips(form).Single(s => s.Text == name);
                // Each toolbar must be visible, in a panel docked to the top, and end above the
                // display-driver site, so no toolbar covers the drawing area.
                Assert.True(strip.Visible && strip.Parent.Dock == DockStyle.Top && strip.Parent.Bottom <= m_ide.Site.Top, name);
            }
            Assert.True(form.StatusBar.Visible);
            Assert.Equal(DockStyle.Bottom, form.StatusBar.Dock);
            IWindowManager windowManager = IdeFixture.Service<IWindowManager>(typeof(SWindowManager));
            foreach (Guid id in new[] { ToolWindowId.OutputWindow, ToolWindowId.PropertyGridWindow, ToolWindowId.ProgramExplorerWindow })
                Assert.StartsWith("Docked", windowManager.GetToolWindow(id).State.ToString());
            Assert.Equal(13, windowManager.ToolWindows.Count);

            string output;
            // The executable, started as a child process without a licence, exits with a non-zero
            // code and says so; the IDE under test is built by the fixture instead.
            Assert.NotEqual(0, IdeFixture.RunChild(BinFile("AgilentVeeIde.exe"), "-nologo", out output));
            Assert.Contains("no licence was found", output);
        }

        [Fact]
        public void RunOnlyFlavorGetsTheRuntimeControllerWhichAlsoStopsAtLicence()
        {
            // Clearing the static current controller lets CreateController build a new one; it is
            // put back in finally so that AppController.Controller still gives the fixture's
            // controller.
            FieldInfo current = typeof(AppController).GetField("m_currentController", BindingFlags.Static | BindingFlags.NonPublic);
            current.SetValue(null, null);
            try
            {
                Assert.IsType<AppControllerRuntime>(AppController.CreateController(Flavor.VeeRunOnly));
                // Both flavours give AppControllerRuntime in this process.
                Assert.IsType<AppControllerRuntime>(AppController.CreateController(Flavor.VeePro));
            }
            finally
            {
                current.SetValue(null, m_ide.Controller);
            }
            // The run-only start, traced so that its controller's own start-up is seen.
            string output;
            // The trace switch is passed apart from the program arguments.
            Assert.NotEqual(0, IdeFixture.RunChild(BinFile("AgilentVeeIde.exe"), "-runtime -nologo", out output, "--trace=T:Agilent.Vee.Ide.AppControllerRuntime"));
            Assert.Contains("no licence was found", output);
            Assert.Contains("ENTER: Agilent.Vee.Ide.AppControllerRuntime:CustomInitApp", output);
            // -regserver exits with 0 even with -runtime.
            Assert.Equal(0, IdeFixture.RunChild(BinFile("AgilentVeeIde.exe"), "-runtime -regserver", out output));
        }

        [Fact]
        public void WindowOptionsAreTakenAndTheRestHandedToTheEngineWithBackslashPathsQuoted()
        {
            MainForm form = m_ide.Form;
            Rectangle bounds = form.Bounds;
            TextWriter stderr = Console.Error;
            StringWriter errors = new StringWriter();
            try
            {
                // Worked example: '300x200+10-20' gives width 300, height 200 and x 10, while
                // '-20' puts the bottom edge 20 pixels above the primary screen's bottom, so y =
                // screen height − 20 − 200 (860 on a 1080-pixel screen). The geometry pair is
                // removed, the backslash path is quoted and the other arguments pass through.
                Assert.Equal("-r \"C:\\a b.vee\" -nologo ", Preprocess("-geometry", "300x200+10-20", "-r", @"C:\a b.vee", "-nologo"));
                Assert.Equal(new Rectangle(10, SystemInformation.PrimaryMonitorSize.Height - 20 - 200, 300, 200), form.Bounds);
                // The start takes the window options before the form shows.
                using (Form unshown = new Form())
                {
                    AppControllerBase controller = ControllerFor(unshown);
                    // Option names match regardless of case ('-MAXIMIZE'), and the window state is
                    // set on the controller's form.
                    Assert.Equal("", Preprocess(controller, "-MAXIMIZE"));
                    Assert.Equal(FormWindowState.Maximized, unshown.WindowState);
                    Assert.Equal("", Preprocess(controller, "-iconic"));
                    Assert.Equal(FormWindowState.Minimized, unshown.WindowState);
                }

                // stderr is swapped for a StringWriter to capture the error message, and restored
                // in finally.
                Console.SetError(errors);
                // An unparsable geometry is taken out together with its value and reported, while
                // the argument after it still passes through.
                Assert.Equal("x ", Preprocess("-geometry", "abc", "x"));
                string message = "Invalid window geometry 'abc'";
                Assert.Contains("ERROR: " + message, errors.ToString());
                OutputWindowPane general = (OutputWindowPane)IdeFixture.Service<IOutputWindow>(typeof(SOutputWindow)).GetPane("General");
                // The same message also appears in the output window's General pane.
                Assert.Contains(general.Lines, l => l.StartsWith(message));
            }
            finally
            {
                Console.SetError(stderr);
                form.Bounds = bounds;
            }
        }

        [Fact]
        public void FirstShowLoadsAndRunsTheProgramWithoutBreakpoints_AutoExitClosesWhenStopped()
        {
            string program = Path.Combine(m_ide.Folder, "p.vee");
            File.WriteAllText(program, "");
            // The engine gets the command line with -run, -autoexit and the program path first;
            // the shown handler then acts on it.
            VeerunNativeMethods.veerunInitialize(m_ide.Site.Handle, "-run -autoexit " + program, false);
            IDebugger debugger = IdeFixture.Service<IDebugger>(typeof(SDebugger));
            // Starting stopped with breakpoints on lets the test see the handler turn them off.
            debugger.Stop();
            debugger.BreakpointsEnabled = true;
            Form form = new Form();
            form.Show();
            AppControllerBase controller = ControllerFor(form);

            IdeFixture.Method("HandleMainFormShown").Invoke(controller, new object[] { form, EventArgs.Empty });
            Assert.Equal(program, Marshal.PtrToStringAnsi(VeerunNativeMethods.slnGetRootCarrierFilename()));
            Assert.False(debugger.BreakpointsEnabled);
            Assert.Equal(RunState.Running, debugger.RunState);
            // While the program runs, auto-exit keeps the form open.
            Assert.False(form.IsDisposed);

            debugger.Stop();
            ((IDebuggerInternal)debugger).RaiseRunStateChangedEvent(RunState.Stopped);
            // The form is disposed only after the Stopped event has been raised and
            // IdeFixture.Pump has run.
            IdeFixture.Pump();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void TitleShowsModifiedMarkSolutionNameRunStateAndProduct()
        {
            string program = Path.Combine(m_ide.Folder, "Tank Test.vee");
            File.WriteAllText(program, "");
            IDebugger debugger = IdeFixture.Service<IDebugger>(typeof(SDebugger));
            IApplication application = IdeFixture.Service<IApplication>(typeof(SApplication));
            debugger.Stop();
            // Loads the file into the engine; raising solution opened then lets the title pick up
            // its name.
            Assert.True(VeerunNativeMethods.workspaceGetProgram(program, false));
            ((IIdeApplicationInternal)application).RaiseSolutionOpenedEvent();
            string product = " - " + ProductInfo.GetFullProductName(Flavor.VeePro);
            // Title form: an optional '* ' when modified, the file name without extension, an
            // optional ' (Running)', then ' - ' and the product's full name.
            Assert.Equal("Tank Test" + product, m_ide.Form.Text);

            application.Solution.Modified = true;
            // The modified mark is applied by the idle handler, which is called here directly.
            m_ide.Call("HandleApplicationIdle", null, EventArgs.Empty);
            Assert.Equal("* Tank Test" + product, m_ide.Form.Text);
            debugger.Run();
            ((IDebuggerInternal)debugger).RaiseRunStateChangedEvent(RunState.Running);
            Assert.Equal("* Tank Test (Running)" + product, m_ide.Form.Text);

            debugger.Stop();
            application.Solution.Modified = false;
            ((IDebuggerInternal)debugger).RaiseRunStateChangedEvent(RunState.Stopped);
            // With Modified cleared, the raised Stopped event returns the title to its plain form.
            Assert.Equal("Tank Test" + product, m_ide.Form.Text);
        }

        [Fact]
        public void QuitRaisesClosingSavesSettingsAndLayoutsAndShutsDown()
        {
            IApplication application = IdeFixture.Service<IApplication>(typeof(SApplication));
            IWindowManager windowManager = IdeFixture.Service<IWindowManager>(typeof(SWindowManager));
            string folder = ((IUserSettingsInternal)IdeFixture.Service<IUserSettings>(typeof(SUserSettings))).VeeUserFolderPath();
            string[] files = { "user.config", "CommandBar.config", "ToolWindow.config" };
            // Deleted first, so their presence afterwards shows that the closing handler wrote
            // them.
            foreach (string file in files)
                File.Delete(Path.Combine(folder, file));
            bool closing = false;
            EventHandler handler = delegate { closing = true; };
            application.Closing += handler;
            // Cancel starts as false and must still be false afterwards, so the close goes on.
            FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            try
            {
                m_ide.Call("HandleMainFormClosing", m_ide.Form, e);
                Assert.False(e.Cancel);
                Assert.True(closing);
                foreach (string file in files)
                    Assert.True(File.Exists(Path.Combine(folder, file)), file);
                Assert.Contains("AppWindowBounds", File.ReadAllText(Path.Combine(folder, "user.config")));
                // Shutdown removes the window manager from the container; finally adds it back so
                // later tests in the collection can still reach it.
                Assert.Null(IdeFixture.Service<IWindowManager>(typeof(SWindowManager)));
            }
            finally
            {
                application.Closing -= handler;
                ServiceManager.Instance.AddService(typeof(SWindowManager), windowManager);
            }
        }

        [Fact]
        public void DisplayDriverSiteFillsTheWindowAndNoMessageIsDiverted()
        {
            DispDriverSite site = m_ide.Site;
            Assert.Same(m_ide.Form, site.Parent);
            Assert.Equal(DockStyle.Fill, site.Dock);
            Assert.True(VeerunNativeMethods.dispDriverIsHwndSet());
            // A message addressed to the site is offered to the controller's message filter; false
            // means it is left to normal dispatch.
            Message message = Message.Create(site.Handle, 0x0201, IntPtr.Zero, IntPtr.Zero);
            Assert.False(((IMessageFilter)m_ide.Controller).PreFilterMessage(ref message));
            bool painted = false;
            PaintEventHandler paint = delegate { painted = true; };
            site.Paint += paint;
            // Invalidate followed by Update forces a synchronous paint, and Pump covers a paint
            // that arrives later.
            site.Invalidate();
            site.Update();
            IdeFixture.Pump();
            site.Paint -= paint;
            Assert.True(painted);
        }

        [Fact]
        public void SavedPlacementIsRestoredOnlyWhenItLiesOnOneScreen()
        {
            MainForm form = m_ide.Form;
            Rectangle bounds = form.Bounds;
            IUserSettings settings = IdeFixture.Service<IUserSettings>(typeof(SUserSettings));
            try
            {
                settings.Write("AppWindowState", FormWindowState.Normal);
                // Bounds that do not lie within one screen fall back to 20,20 with size 950×750;
                // the test takes 5000×5000 to be such bounds.
                settings.Write("AppWindowBounds", new Rectangle(0, 0, 5000, 5000));
                m_ide.Call("LoadUserSettingsForMainForm");
                Assert.Equal(new Rectangle(20, 20, 950, 750), form.Bounds);
                Rectangle onScreen = new Rectangle(30, 40, 320, 240);
                settings.Write("AppWindowBounds", onScreen);
                m_ide.Call("LoadUserSettingsForMainForm");
                // A rectangle inside the screen is applied just as it was saved.
                Assert.Equal(onScreen, form.Bounds);
            }
            finally
            {
                form.Bounds = bounds;
            }
        }

        [Fact]
        public void GeometryTakesSizeOnlyPositionOnlyAndOffsetsFromTheRightEdge()
        {
            MainForm form = m_ide.Form;
            Rectangle bounds = form.Bounds;
            try
            {
                // Returns true when a size was given; a size alone leaves the position as it was.
                Assert.True((bool)m_ide.Call("ParseGeometryArg", "310x210"));
                Assert.Equal(new Size(310, 210), form.Size);
                // A position alone returns false and keeps the size set just before.
                Assert.False((bool)m_ide.Call("ParseGeometryArg", "+15+25"));
                Assert.Equal(new Rectangle(15, 25, 310, 210), form.Bounds);
                Assert.True((bool)m_ide.Call("ParseGeometryArg", "300x200-10+5"));
                // '-10' on x counts from the right edge: x = screen width − 10 − 300, for example
                // 1920 − 10 − 300 = 1610.
                Assert.Equal(new Point(SystemInformation.PrimaryMonitorSize.Width - 10 - 300, 5), form.Location);
                // A trailing -geometry without its value is dropped; -ioconfig goes on to the engine.
                Assert.Equal("-ioconfig ", Preprocess("-ioconfig", "-geometry"));
            }
            finally
            {
                form.Bounds = bounds;
            }
        }

        [Fact]
        public void BatchSwitchesAndRegisterSwitchesEndTheStartEarly()
        {
            // The array is cast to object so that a params object[] parameter gets it as a single
            // argument instead of its elements.
            Func<string[], bool> batch = args => (bool)m_ide.Call("CheckCommandLineArgsForBatchMode", (object)args);
            // '-R' after a file or '-secure' on its own gives batch mode; '-nologo' and '-run' do
            // not.
            Assert.True(batch(new[] { "x.vee", "-R" }));
            Assert.True(batch(new[] { "-secure" }));
            Assert.False(batch(new[] { "-nologo", "-run" }));

            // Both '-' and '/' prefixes are accepted; these starts exit with 0 without any licence
            // text in their output.
            foreach (string args in new[] { "-regserver", "/unregserver" })
            {
                string output;
                Assert.Equal(0, IdeFixture.RunChild(BinFile("AgilentVeeIde.exe"), args, out output));
                Assert.DoesNotContain("licence", output);
            }
        }

        [Fact]
        public void BatchModeQuitSavesNothingButStillShutsDown()
        {
            IApplication application = IdeFixture.Service<IApplication>(typeof(SApplication));
            IWindowManager windowManager = IdeFixture.Service<IWindowManager>(typeof(SWindowManager));
            string folder = ((IUserSettingsInternal)IdeFixture.Service<IUserSettings>(typeof(SUserSettings))).VeeUserFolderPath();
            File.Delete(Path.Combine(folder, "CommandBar.config"));
            bool closing = false;
            EventHandler handler = delegate { closing = true; };
            application.Closing += handler;
            ((IIdeApplicationInternal)application).SetBatchMode(true);
            try
            {
                m_ide.Call("HandleMainFormClosing", m_ide.Form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                Assert.False(closing);
                Assert.False(File.Exists(Path.Combine(folder, "CommandBar.config")));
                Assert.Null(IdeFixture.Service<IWindowManager>(typeof(SWindowManager)));
            }
            finally
            {
                ((IIdeApplicationInternal)application).SetBatchMode(false);
                application.Closing -= handler;
                // Adds the window manager back so later tests in the collection can still reach
                // it.
                ServiceManager.Instance.AddService(typeof(SWindowManager), windowManager);
            }
        }

        [Fact]
        public void BitmapsAreFoundByNameAndAMissingOneIsNull()
        {
            Bitmap bitmap = AppController.GetBitmapResourceByName("bmpViewOutput");
            Assert.NotNull(bitmap);
            // An unknown name gives null instead of throwing.
            Assert.Null(AppController.GetBitmapResourceByName("bmpNoSuchBitmap"));
        }
    }
}
