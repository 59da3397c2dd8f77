using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StatusBar = ActiproSoftware.UIStudio.Bar.StatusBar;
using ActiproSoftware.UIStudio.Dock;
using Agilent.Vee.Ide;
using Agilent.Vee.Ide.Commands;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The IDE's services registered as AppControllerBase/AppControllerPro.InitializeBaseServices
    /// register them, on a form with the UI library's dock manager and status bar (shown under
    /// Xvfb). The user's folder is a fresh temporary one.
    /// </summary>
    internal static class Ide
    {
        internal static readonly Form MainForm = new Form();
        internal static readonly StatusBar StatusBar = new StatusBar();
        internal static readonly string UserFolder = Path.Combine(Path.GetTempPath(), "vee-ide-tests-" + Guid.NewGuid().ToString("N"));

        static Ide()
        {
            // The program's configuration declares the settings section; the test runner's doesn't,
            // so the user's file carries the declaration.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", UserFolder);
            string settingsFolder = Path.Combine(UserFolder, ProductInfo.ShortCompanyName,
                ProductInfo.GetProductName(Flavor.VeePro), ProductInfo.MajorVersionString);
            Directory.CreateDirectory(settingsFolder);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Ide).Assembly.Location), "../../../../001_AgilentVeeIde/src/App.config"),
                Path.Combine(settingsFolder, "user.config"));

            DockManager dockManager = new DockManager(MainForm);
            MainForm.Controls.Add(StatusBar);
            MainForm.Show();

            ServiceManager services = ServiceManager.Instance;
            services.AddService(typeof(SWindowManager), new WindowManager(MainForm, dockManager));
            IdleProcessor idleProcessor = new IdleProcessor();
            services.AddService(typeof(SIdleProcessor), idleProcessor);
            IdeApplication application = new IdeApplication();
            services.AddService(typeof(SApplication), application);
            services.AddService(typeof(SUserSettings), new UserSettings(Flavor.VeePro));

            OutputWindow outputWindow = new OutputWindow();
            ((OutputWindowPane)outputWindow.CreatePane("General")).Removable = false;
            IOutputWindowPane debugPane = outputWindow.CreatePane("Debug");
            ((OutputWindowPane)debugPane).Removable = false;
            Trace.Listeners.Add(new OutputWindowTraceListener(debugPane));
            services.AddService(typeof(SOutputWindow), outputWindow);
            services.AddService(typeof(SVeeObjectFactory), new VeeObjectFactory());
            services.AddService(typeof(STrackSelection), new TrackSelection());
            services.AddService(typeof(SStatusBar), new VeeStatusBar(StatusBar, idleProcessor, application,
                Service<IHttpServer>(typeof(SHttpServer)), Service<IDebugger>(typeof(SDebugger))));
        }

        internal static T Service<T>(Type key) where T : class
        {
            return ServiceManager.Instance.GetService(key) as T;
        }

        internal static string[] Lines(string paneName)
        {
            IOutputWindowPane pane = Service<IOutputWindow>(typeof(SOutputWindow)).GetPane(paneName);
            return ((OutputWindowPane)pane).Lines.ToArray();
        }
    }

    /// <summary>
    /// Jobs 8, 33, 16, 37, 40-44 and the output panes' rules (job 20's window is in
    /// ToolWindowsTests): the IDE's services as the program registers them; the tests play the
    /// engine through their *Internal members.
    /// </summary>
    public class IdeServicesTests
    {
        [Fact]
        public void Job8_ErrorsAreReportedUnderMonoAndTheDumpIsNamedByTheTime()
        {
            ExceptionManager.ErrorReport(new InvalidOperationException("failed"));

            string[] before = Directory.GetFiles(Path.GetTempPath(), "VEE-*.dmp");
            Assert.False(WriteMiniDumpWrapper.WriteMiniDump());
            string dump = Directory.GetFiles(Path.GetTempPath(), "VEE-*.dmp").Except(before).Single();
            File.Delete(dump);
            Assert.Matches(@"VEE-\d{6}-\d{6}\.dmp$", dump);
        }

        [Fact]
        public void PaneNamesAreTrimmedAndUniqueTextSplitsIntoLinesAndTheBuiltInPanesStay()
        {
            IOutputWindow output = Ide.Service<IOutputWindow>(typeof(SOutputWindow));
            IOutputWindowPane pane = output.CreatePane(" Build ");
            Assert.Equal("Build", pane.Name);
            Assert.Throws<ArgumentException>(() => output.CreatePane("Build"));
            output.ShowPane("Build");
            string appended = null;
            EventHandler<TextAppendedEventArgs> handler = (s, e) => appended = e.AppendedText;
            ((OutputWindow)output).ActivePaneTextAppended += handler;
            pane.Write("a");
            pane.WriteLine("b" + Environment.NewLine + "c");
            ((OutputWindow)output).ActivePaneTextAppended -= handler;
            Assert.Equal("b" + Environment.NewLine + "c" + Environment.NewLine, appended);
            Assert.Equal(new[] { "ab", "c", "" }, Ide.Lines("Build"));
            output.ClearAllPanes();
            Assert.Empty(Ide.Lines("Build"));

            output.RemovePane("Build");
            Assert.Equal("General", output.GetActivePane().Name);
            Assert.Throws<ArgumentException>(() => output.GetPane("Build"));
            Assert.Throws<OutputWindowPaneRemovalException>(() => output.RemovePane("General"));
            Assert.Throws<OutputWindowPaneRemovalException>(() => output.RemovePane("Debug"));

            Trace.WriteLine("traced");
            Assert.Contains("traced", Ide.Lines("Debug"));
        }

        [Fact]
        public void Job33_StatusBarShowsMessagesAndTheEnginesRunState()
        {
            IStatusBar statusBar = Ide.Service<IStatusBar>(typeof(SStatusBar));
            statusBar.WriteStatus("Loading", StatusBarMessageImportance.Important);
            Assert.Equal("Loading", statusBar.CurrentStatusMessage);
            ToolStripItemCollection items = Ide.StatusBar.Controls.OfType<StatusStrip>().Single().Items;
            Assert.Contains(items.Cast<ToolStripItem>(), item => item.Text == "Loading");

            ((IDebuggerInternal)Ide.Service<IDebugger>(typeof(SDebugger))).RaiseRunStateChangedEvent(RunState.Running);
            Assert.Contains(items.Cast<ToolStripItem>(), item => item.Available && item.ToolTipText == Agilent.Vee.Ide.Properties.Resources.StatusBar_RunStateRunning);
        }

        [Fact]
        public void Job16_ViewStatusBarTogglesTheStatusBarAndItsCheck()
        {
            IStatusBar statusBar = Ide.Service<IStatusBar>(typeof(SStatusBar));
            ViewStatusBarCommand command = new ViewStatusBarCommand(statusBar);
            command.Execute();
            Assert.False(statusBar.Visible);
            Assert.False(command.Checked);
            command.Execute();
            Assert.True(statusBar.Visible);
            Assert.True(command.Checked);
        }

        [Fact]
        public void Job37_SettingsAreSavedAndReadBackByANewInstance()
        {
            IUserSettings settings = Ide.Service<IUserSettings>(typeof(SUserSettings));
            settings.Write("AppStatusBarVisible", false);
            settings.Write("AppWindowState", FormWindowState.Maximized);
            settings.Write("AppWindowBounds", new System.Drawing.Rectangle(1, 2, 3, 4));
            settings.Save();

            IUserSettings reread = new UserSettings(Flavor.VeePro);
            Assert.False(reread.Read<bool>("AppStatusBarVisible", true));
            Assert.Equal(FormWindowState.Maximized, reread.Read<FormWindowState>("AppWindowState"));
            Assert.Equal(new System.Drawing.Rectangle(1, 2, 3, 4), reread.Read<System.Drawing.Rectangle>("AppWindowBounds"));
            Assert.Equal(7, reread.Read("Missing", 7));
            Assert.Throws<ArgumentException>(() => reread.Read<int>("Missing"));
        }

        [Fact]
        public void Job40_AddinsBesideTheProgramAreLoadedOrReported()
        {
            string folder = Path.GetDirectoryName(typeof(AddinManager).Assembly.Location);
            string addinFile = Path.Combine(folder, "tests.addin");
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
                File.Delete(addinFile);
            }
            string[] lines = Ide.Lines("General");
            Assert.Contains("Hello connected", lines);
            Assert.Contains(lines, line => line.Contains("Hello") && line.Contains("loaded"));
            Assert.Contains(lines, line => line.Contains("Plain") && line.Contains("VEEUtils"));
            Assert.Contains(lines, line => line.Contains("Gone") && line.Contains("/nowhere/gone.dll"));

            AddinManager.Instance.UnloadAddins();
            Assert.True(HelloAddin.Disconnected);
        }

        [Fact]
        public void Job41_ObjectTemplatesAreFoundByName()
        {
            IVeeObjectFactory factory = Ide.Service<IVeeObjectFactory>(typeof(SVeeObjectFactory));
            Assert.Contains("Formula", factory.ObjectNames);
            Assert.Contains("BusIOMonitor", factory.ObjectNames);
            Assert.StartsWith("(", factory.GetSerializedObjectByName("Formula").TrimStart());
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => factory.GetSerializedObjectByName("Nothing"));
        }

        [Fact]
        public void Job42_SelectionChangesReachSubscribersAndNoSolutionMeansNothingSelected()
        {
            ITrackSelection selection = Ide.Service<ITrackSelection>(typeof(STrackSelection));
            SelectionType? changed = null;
            EventHandler<SelectionChangedEventArgs> handler = (s, e) => changed = e.SelectionType;
            selection.SelectionChanged += handler;
            ((ITrackSelectionInternal)selection).RaiseSelectionChangedEvent(SelectionType.VeeObject);
            selection.SelectionChanged -= handler;
            Assert.Equal(SelectionType.VeeObject, changed);
            Assert.Equal(0, selection.CountSelectedVeeViews());
            Assert.Empty(selection.GetSelectedItems(SelectionType.VeeObject));
            Assert.Empty(selection.GetSelectableVeeViews());
        }

        [Fact]
        public void Job43_SolutionOpensAsTheEngineOpensItWithItsNameAndModifiedFlag()
        {
            IApplication application = Ide.Service<IApplication>(typeof(SApplication));
            string program = Path.Combine(Ide.UserFolder, "job43.vee");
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
            Assert.Null(application.Solution);
        }

        [Fact]
        public void Job44_IdleProcessingRaisesIdleOnceACall()
        {
            IdleProcessor idle = Ide.Service<IdleProcessor>(typeof(SIdleProcessor));
            int calls = 0;
            EventHandler handler = (s, e) => calls++;
            idle.Idle += handler;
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
        internal static bool Disconnected;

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
