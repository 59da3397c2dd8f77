using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.Vee.Ide;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The output panes' rules (the Output window itself is in ToolWindowsTests) and the IDE's
    /// services on the IDE built behind the licence; the tests play
    /// the engine through their *Internal members.
    /// </summary>
    [Collection("IDE")]
    public class IdeServicesTests
    {
        /// <summary>
        /// The fixture is shared by the "IDE" collection, so panes, settings and the status bar
        /// carry over between tests. Each test leaves them as it found them.
        /// </summary>
        private readonly IdeFixture m_ide;

        public IdeServicesTests(IdeFixture ide)
        {
            m_ide = ide;
        }

        private static string[] Lines(string paneName)
        {
            IOutputWindowPane pane = IdeFixture.Service<IOutputWindow>(typeof(SOutputWindow)).GetPane(paneName);
            // Lines is reached only through the concrete OutputWindowPane.
            return ((OutputWindowPane)pane).Lines.ToArray();
        }

        [Fact]
        public void ErrorsAreReportedUnderMonoAndTheDumpIsNamedByTheTime()
        {
            ExceptionManager.ErrorReport(new InvalidOperationException("failed"));

            // Files present beforehand are excluded, so Single finds exactly the dump written here
            // and fails if there is none or more than one.
            string[] before = Directory.GetFiles(Path.GetTempPath(), "VEE-*.dmp");
            // WriteMiniDump returns false, yet it still leaves a dump file.
            Assert.False(WriteMiniDumpWrapper.WriteMiniDump());
            string dump = Directory.GetFiles(Path.GetTempPath(), "VEE-*.dmp").Except(before).Single();
            File.Delete(dump);
            // The name holds two six-digit groups taken from the time.
            Assert.Matches(@"VEE-\d{6}-\d{6}\.dmp$", dump);
        }

        [Fact]
        public void PaneNamesAreTrimmedAndUniqueTextSplitsIntoLinesAndTheBuiltInPanesStay()
        {
            IOutputWindow output = IdeFixture.Service<IOutputWindow>(typeof(SOutputWindow));
            // Named to sort after General in the Output window's sorted list: Mono's ComboBox
            // briefly selects the item before the selected one when an earlier item is removed,
            // and the window makes that pane active.
            IOutputWindowPane pane = output.CreatePane(" Test ");
            // The name is trimmed, and creating the trimmed name again is rejected.
            Assert.Equal("Test", pane.Name);
            Assert.Throws<ArgumentException>(() => output.CreatePane("Test"));
            output.ShowPane("Test");
            string appended = null;
            EventHandler<TextAppendedEventArgs> handler = (s, e) => appended = e.AppendedText;
            ((OutputWindow)output).ActivePaneTextAppended += handler;
            pane.Write("a");
            pane.WriteLine("b" + Environment.NewLine + "c");
            ((OutputWindow)output).ActivePaneTextAppended -= handler;
            // Only the last write's text is reported, with the newline that WriteLine adds.
            Assert.Equal("b" + Environment.NewLine + "c" + Environment.NewLine, appended);
            // "a" and "b" share a line. The trailing newline leaves an empty last line.
            Assert.Equal(new[] { "ab", "c", "" }, Lines("Test"));
            output.ClearAllPanes();
            Assert.Empty(Lines("Test"));

            output.RemovePane("Test");
            // Removing the active pane makes General active.
            Assert.Equal("General", output.GetActivePane().Name);
            Assert.Throws<ArgumentException>(() => output.GetPane("Test"));
            // The built-in General and Debug panes cannot be removed.
            Assert.Throws<OutputWindowPaneRemovalException>(() => output.RemovePane("General"));
            Assert.Throws<OutputWindowPaneRemovalException>(() => output.RemovePane("Debug"));

            // Trace output is routed to the Debug pane.
            Trace.WriteLine("traced");
            Assert.Contains("traced", Lines("Debug"));
        }

        [Fact]
        public void StatusBarShowsMessagesAndTheEnginesRunState()
        {
            IStatusBar statusBar = IdeFixture.Service<IStatusBar>(typeof(SStatusBar));
            statusBar.WriteStatus("Loading", StatusBarMessageImportance.Important);
            Assert.Equal("Loading", statusBar.CurrentStatusMessage);
            ToolStripItemCollection items = m_ide.Form.StatusBar.Controls.OfType<StatusStrip>().Single().Items;
            Assert.Contains(items.Cast<ToolStripItem>(), item => item.Text == "Loading");

            ((IDebuggerInternal)IdeFixture.Service<IDebugger>(typeof(SDebugger))).RaiseRunStateChangedEvent(RunState.Running);
            // The run-state item becomes available, with the Running tooltip.
            Assert.Contains(items.Cast<ToolStripItem>(), item => item.Available && item.ToolTipText == Agilent.Vee.Ide.Properties.Resources.StatusBar_RunStateRunning);
        }

        [Fact]
        public void ViewStatusBarHidesAndShowsTheStatusBarWhileTheMessageLoopRuns()
        {
            ICommandBarManager bars = IdeFixture.Service<ICommandBarManager>(typeof(SCommandBarManager));
            IStatusBar statusBar = IdeFixture.Service<IStatusBar>(typeof(SStatusBar));
            ICommandButton command = (ICommandButton)bars.Commands["View.StatusBar"];
            var seen = new System.Collections.Generic.List<bool>();
            int ticks = 0;
            // Application.Run raises Application.Idle between the commands, as the start's loop does.
            using (ApplicationContext loop = new ApplicationContext())
            using (Timer timer = new Timer { Interval = 100 })
            {
                // The WinForms timer ticks on the loop's thread. The command is raised on the
                // first and third ticks, with a quiet tick between them so Idle can run, and the
                // loop exits after the fourth.
                timer.Tick += delegate
                {
                    if (ticks++ % 2 == 0)
                    {
                        bars.RaiseCommand("View.StatusBar");
                        seen.Add(statusBar.Visible);
                        seen.Add(command.Checked);
                    }
                    if (ticks == 4)
                        loop.ExitThread();
                };
                timer.Start();
                Application.Run(loop);
            }
            // The first toggle hides the bar and unchecks the command. The second shows and checks
            // them again.
            Assert.Equal(new[] { false, false, true, true }, seen);
            // The bar ends visible because the fixture is shared with other tests.
            Assert.True(m_ide.Form.StatusBar.Visible);
        }

        [Fact]
        public void SettingsAreSavedAndReadBackByANewInstance()
        {
            IUserSettings settings = IdeFixture.Service<IUserSettings>(typeof(SUserSettings));
            settings.Write("AppStatusBarVisible", true);
            settings.Write("AppWindowState", FormWindowState.Minimized);
            settings.Save();
            // After the second Save, Maximized replaces the Minimized saved earlier.
            settings.Write("AppWindowState", FormWindowState.Maximized);
            settings.Write("AppWindowBounds", new System.Drawing.Rectangle(1, 2, 3, 4));
            settings.Save();
            Assert.Equal(FormWindowState.Maximized, settings.Read<FormWindowState>("AppWindowState"));

            // A new instance reads only what was saved.
            IUserSettings reread = new UserSettings(Flavor.VeePro);
            Assert.True(reread.Read<bool>("AppStatusBarVisible", false));
            Assert.Equal(FormWindowState.Maximized, reread.Read<FormWindowState>("AppWindowState"));
            Assert.Equal(new System.Drawing.Rectangle(1, 2, 3, 4), reread.Read<System.Drawing.Rectangle>("AppWindowBounds"));
            // A missing key returns the given default. Without a default, it throws.
            Assert.Equal(7, reread.Read("Missing", 7));
            Assert.Throws<ArgumentException>(() => reread.Read<int>("Missing"));
        }

        [Fact]
        public void FirstStartOfThisVersionTakesTheNewestOlderVersionsSettingsAndIoConfiguration()
        {
            string home = Path.Combine(m_ide.Folder, "upgrade");
            string product = Path.Combine(home, ProductInfo.ShortCompanyName, ProductInfo.GetProductName(Flavor.VeePro));
            string config = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AgilentVeeIde.exe.config"));
            // 8.0 is the newest of the two older versions, so its settings and vee.io are the ones
            // copied.
            foreach (string version in new[] { "8.0", "7.5" })
            {
                Directory.CreateDirectory(Path.Combine(product, version));
                // Each copy holds a From setting naming its version, so the value read back shows
                // which copy was taken.
                File.WriteAllText(Path.Combine(product, version, "user.config"), config.Replace("<Agilent.Vee.Properties.Settings />",
                    "<Agilent.Vee.Properties.Settings><setting name=\"From\" serializeAs=\"String\"><value>" + version + "</value></setting></Agilent.Vee.Properties.Settings>"));
                File.WriteAllText(Path.Combine(product, version, "vee.io"), version);
            }
            // The new UserSettings looks under home. The variable is set back to the fixture's
            // folder afterwards, because other tests share it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            try
            {
                UserSettings settings = new UserSettings(Flavor.VeePro);
                Assert.True(((IUserSettingsInternal)settings).IsFirstTimeLaunching);
                Assert.Equal("8.0", ((IUserSettings)settings).Read<string>("From"));
                Assert.Equal("8.0", File.ReadAllText(Path.Combine(((IUserSettingsInternal)settings).VeeUserFolderPath(), "vee.io")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_ide.Folder);
            }
        }

        [Fact]
        public void AddinsBesideTheProgramAreLoadedOrReported()
        {
            string folder = Path.GetDirectoryName(typeof(AddinManager).Assembly.Location);
            string addinFile = Path.Combine(folder, "tests.addin");
            // Three entries: an assembly that has an add-in, one that has none (reported with
            // "VEEUtils"), and a path that does not exist.
            File.WriteAllText(addinFile, "<Addins>"
                + "<Addin><DisplayName>Hello</DisplayName><Assembly>" + typeof(HelloAddin).Assembly.Location + "</Assembly></Addin>"
                + "<Addin><DisplayName>Plain</DisplayName><Assembly>" + typeof(Agilent.VEE.Utils.VeeResolver).Assembly.Location + "</Assembly></Addin>"
                + "<Addin><DisplayName>Gone</DisplayName><Assembly>/nowhere/gone.dll</Assembly></Addin></Addins>");
            try
            {
                AddinManager.Instance.LoadAddins();
            }
            finally
            {
                // The file is deleted in finally so that later add-in loads never see it.
                File.Delete(addinFile);
            }
            string[] lines = Lines("General");
            Assert.Contains("Hello connected", lines);
            Assert.Contains(lines, line => line.Contains("Hello") && line.Contains("loaded"));
            Assert.Contains(lines, line => line.Contains("Plain") && line.Contains("VEEUtils"));
            Assert.Contains(lines, line => line.Contains("Gone") && line.Contains("/nowhere/gone.dll"));

            AddinManager.Instance.UnloadAddins();
            Assert.True(HelloAddin.Disconnected);
        }

        [Fact]
        public void ObjectTemplatesAreFoundByName()
        {
            IVeeObjectFactory factory = IdeFixture.Service<IVeeObjectFactory>(typeof(SVeeObjectFactory));
            Assert.Contains("Formula", factory.ObjectNames);
            Assert.Contains("BusIOMonitor", factory.ObjectNames);
            // A serialized template starts with "(" once leading whitespace is trimmed.
            Assert.StartsWith("(", factory.GetSerializedObjectByName("Formula").TrimStart());
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => factory.GetSerializedObjectByName("Nothing"));
        }

        [Fact]
        public void SelectionChangesReachSubscribersAndNoSolutionMeansNothingSelected()
        {
            ITrackSelection selection = IdeFixture.Service<ITrackSelection>(typeof(STrackSelection));
            SelectionType? changed = null;
            EventHandler<SelectionChangedEventArgs> handler = (s, e) => changed = e.SelectionType;
            selection.SelectionChanged += handler;
            ((ITrackSelectionInternal)selection).RaiseSelectionChangedEvent(SelectionType.VeeObject);
            selection.SelectionChanged -= handler;
            Assert.Equal(SelectionType.VeeObject, changed);
            // No solution is open, so nothing is selected.
            Assert.Equal(0, selection.CountSelectedVeeViews());
            Assert.Empty(selection.GetSelectedItems(SelectionType.VeeObject));
            Assert.Empty(selection.GetSelectableVeeViews());
        }

        [Fact]
        public void SolutionOpensAsTheEngineOpensItWithItsNameAndModifiedFlag()
        {
            IApplication application = IdeFixture.Service<IApplication>(typeof(SApplication));
            string program = Path.Combine(m_ide.Folder, "Opened.vee");
            // The program file must exist. Empty content is enough here.
            File.WriteAllText(program, "");
            Assert.True(Agilent.Vee.VeerunInterop.VeerunNativeMethods.workspaceGetProgram(program, false));
            ISolution opened = null;
            EventHandler<ApplicationSolutionOpenedEventArgs> handler = (s, e) => opened = e.Solution;
            application.SolutionOpened += handler;
            ((IIdeApplicationInternal)application).RaiseSolutionOpenedEvent();
            application.SolutionOpened -= handler;

            ISolution solution = application.Solution;
            Assert.Same(solution, opened);
            Assert.Equal(program, solution.Name);
            Assert.False(solution.Modified);
            solution.Modified = true;
            Assert.True(solution.Modified);
            ICodeProject project = (ICodeProject)solution.ActiveProject;
            project.ExecutionMode = ExecutionMode.VEE67;
            Assert.Equal(ExecutionMode.VEE67, project.ExecutionMode);
            Assert.Equal(ProductEdition.VeePro, application.ProductEdition);

            ((IIdeApplicationInternal)application).RaiseSolutionClosedEvent();
            // Closing clears Solution.
            Assert.Null(application.Solution);
        }

        [Fact]
        public void IdleProcessingRaisesIdleOnceACall()
        {
            IdleProcessor idle = IdeFixture.Service<IdleProcessor>(typeof(SIdleProcessor));
            int calls = 0;
            EventHandler handler = (s, e) => calls++;
            idle.Idle += handler;
            // Idle is raised once per DoIdleProcessing call. After unsubscribing, the count stays
            // at 1.
            idle.DoIdleProcessing();
            idle.Idle -= handler;
            idle.DoIdleProcessing();
            Assert.Equal(1, calls);
        }
    }

    /// <summary>
    /// An add-in, as the add-in manager finds it in an assembly named by a .addin file.
    /// </summary>
    public class HelloAddin : IVeeAddin
    {
        /// <summary>
        /// Static, because UnloadAddins disconnects the instance the add-in manager created, not
        /// one the test holds.
        /// </summary>
        internal static bool Disconnected;

        /// <summary>
        /// Writes the "Hello connected" line that the add-in test looks for in General.
        /// </summary>
        public void OnConnection(IServiceProvider serviceProvider)
        {
            ((IOutputWindow)serviceProvider.GetService(typeof(SOutputWindow))).GetPane("General").WriteLine("Hello connected");
        }

        public void OnDisconnection()
        {
            Disconnected = true;
        }
    }
}
