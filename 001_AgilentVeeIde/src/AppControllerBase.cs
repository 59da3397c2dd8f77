/*
 * Provides the startup, event wiring and shutdown shared by the IDE's application controllers,
 * with subclasses supplying the main form, window manager and custom setup through virtual
 * methods. Run applies the product flavor to the native Veerun runtime, exits early for COM
 * registration switches, then calls InitializeApp, which performs native pre-init, builds the main
 * form, hooks form and WinForms events and installs this object as a message filter. The message
 * loop runs unless the native side reports full server mode, and veerunShutdown always supplies
 * the exit code. Services are kept in the shared ServiceManager, and the idle and solution events
 * keep the main window title in step with the solution's name, modified flag and run state.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;
using IApplication = Agilent.Vee.ObjectModel.IApplication;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// Subclasses must override CustomInitApp, InitMainForm and InitWindowManager, and the layout
    /// methods if they are called; the base versions throw InvalidOperationException.
    /// </summary>
    public abstract class AppControllerBase : IMessageFilter
    {
        protected AppControllerBase()
        {
            m_serviceContainer = ServiceManager.Instance;
        }

        #region Properties

        public Form MainForm
        {
            get
            {
                return m_mainForm;
            }
        }

        /// <summary>
        /// Queried from the native runtime on every access rather than cached, so it reflects the
        /// current server mode.
        /// </summary>
        public ServerModeInfo ServerModeInfo
        {
            get
            {
                return (ServerModeInfo)VeerunNativeMethods.callserverGetServerMode();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns 0 straight away, without calling veerunShutdown, when a register or unregister
        /// switch is present. Otherwise any startup or loop exception is handled as a non-thread
        /// exception, and veerunShutdown in finally always supplies the exit code. In full server
        /// mode no WinForms loop runs here, so shutdown follows as soon as InitializeApp returns.
        /// </summary>
        public int Run(int flavor, string[] args)
        {
            int exitCode = 0;

            m_flavor = flavor;
            // The flavor has to be applied to the native runtime before registration or
            // initialization, because both depend on it.
            VeerunNativeMethods.veerunApplyFlavor(flavor);

            // If we're supposed to register/unregister, just do that and exit.
            if (RegisterServer())
                return 0;

            try
            {
                InitializeApp(args);
                if (ServerModeInfo != ServerModeInfo.Full)
                    Application.Run(m_mainForm);
            }
            catch (Exception e)
            {
                HandleException(e, false);
            }
            finally
            {
                exitCode = VeerunNativeMethods.veerunShutdown();
            }

            return exitCode;
        }

        /// <summary>
        /// SUserSettings is cast without a null check, so that service must already be registered
        /// and m_mainForm created. Saved bounds are read from AppWindowBounds for a normal window
        /// and from AppWindowRestoredBounds otherwise.
        /// </summary>
        protected void LoadUserSettingsForMainForm()
        {
            IUserSettings settings = (IUserSettings)m_serviceContainer.GetService(typeof(SUserSettings));
            Rectangle defaultWindowBounds = new Rectangle(20, 20, 950, 750);

            FormWindowState savedWindowState = settings.Read<FormWindowState>("AppWindowState", FormWindowState.Normal);
            if (savedWindowState == FormWindowState.Normal)
                m_mainForm.Bounds = settings.Read<Rectangle>("AppWindowBounds", defaultWindowBounds);
            else
                m_mainForm.Bounds = settings.Read<Rectangle>("AppWindowRestoredBounds", defaultWindowBounds);

            // If our proposed window location is not entirely visible on the desktop, default
            // to keeping the upper-left corner of our window in a visible location.
            Screen[] screens = Screen.AllScreens;
            bool showMainForm = false;
            foreach (Screen screen in screens)
            {
                // The whole rectangle must fit inside a single screen; a window straddling two
                // monitors or lying partly off-screen falls back to 20,20,950x750.
                if (screen.Bounds.Contains(m_mainForm.Bounds))
                {
                    showMainForm = true;
                    break;
                }
            }
            if (!showMainForm)
                m_mainForm.Bounds = defaultWindowBounds;

            // Our proposed window location is OK, show the window in its prior state.
            if (savedWindowState != FormWindowState.Minimized)
                m_mainForm.WindowState = savedWindowState;
        }

        protected virtual void CustomInitApp(DispDriverSite dispDriverSite,
                                             string[] args)
        {
            throw new InvalidOperationException("I'm abstract AppControllerBase, how'd you get here?");
        }

        protected virtual Form InitMainForm(DispDriverSite dispDriverSite, int flavor)
        {
            throw new InvalidOperationException("I'm abstract AppControllerBase, how'd you get here?");
        }

        protected virtual IWindowManager InitWindowManager()
        {
            throw new InvalidOperationException("I'm abstract AppControllerBase, how'd you get here?");
        }

        /// <summary>
        /// Registers the window manager, idle processor, application, user settings and
        /// color-coding services in the shared container. HandleApplicationIdle dereferences
        /// m_idleProcessorService, and the title updates depend on m_application, so this has to
        /// run before the message loop raises Idle.
        /// </summary>
        protected virtual void InitializeBaseServices()
        {
            // IWindowManager service
            IWindowManager windowManager = InitWindowManager();
            m_serviceContainer.AddService(typeof(SWindowManager), windowManager);

            // Idle Processor service
            m_idleProcessorService = new IdleProcessor();
            m_serviceContainer.AddService(typeof(SIdleProcessor), m_idleProcessorService);

            // Application service
            m_application = new IdeApplication();
            m_serviceContainer.AddService(typeof(SApplication), m_application);
            // Opening a solution or renaming it refreshes the title immediately, without waiting
            // for the idle check on the modified flag.
            m_application.SolutionOpened += HandleApplicationSolutionOpened;
            ((IIdeApplicationInternal)m_application).SolutionNameChangedEvent += HandleSolutionNameChangedEvent;

            // UserSettings service
            IUserSettings userSettings = new UserSettings(m_flavor);
            m_serviceContainer.AddService(typeof(SUserSettings), userSettings);

            // ColorCodingSetting service
            IColorCodingSettings ccSettings = new ColorCodingSetting();
            m_serviceContainer.AddService(typeof(SColorCodingSettings), ccSettings);
        }

        protected virtual void ShutdownApp()
        {
            ServiceManager.Instance.RemoveService(typeof(SWindowManager));
        }

        /// <summary>
        /// Consumes -iconic, -maximize and -geometry plus its following value (all
        /// case-insensitive), applying them to m_mainForm, which must already exist. Every other
        /// argument is returned space-separated, each with a trailing space. For
        /// {"-geometry","800x600","C:\p.vee"} the result is "\"C:\p.vee\" ". A later -geometry
        /// replaces the out flag rather than combining with an earlier -iconic or -maximize.
        /// </summary>
        protected string PreprocessCommandLineArgs(string[] args, out bool defaultSizeOverridden)
        {
            StringBuilder sb = new StringBuilder();

            defaultSizeOverridden = false;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                switch (arg.ToLowerInvariant())
                {
                    case "-iconic":
                        m_mainForm.WindowState = FormWindowState.Minimized;
                        defaultSizeOverridden = true;
                        continue;

                    case "-maximize":
                        m_mainForm.WindowState = FormWindowState.Maximized;
                        defaultSizeOverridden = true;
                        continue;

                    case "-geometry":
                        // A trailing -geometry with no value is dropped.
                        if (++i >= args.Length)
                            continue;
                        string geometrySpec = args[i];
                        defaultSizeOverridden = ParseGeometryArg(geometrySpec.ToLowerInvariant());
                        continue;
                }
                // Unlike the switches above, this comparison is case-sensitive, and -ioconfig is
                // still passed on to the native command line.
                if (arg.Equals("-ioconfig"))
                    m_isShowIoConfig = true;

                // If an argument contains a backslash (i.e., a back slash), quote it so that
                // Veerun.dll will be able to interpet it as a command line arg.
                if (arg.Contains("\\"))
                    sb.Append("\"");
                sb.Append(arg);
                if (arg.Contains("\\"))
                    sb.Append("\"");
                sb.Append(" ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Parses an X11-style spec "WxH±X±Y", already lowercased by the caller, so "800X600" also
        /// works. For "800x600+10-20", the first sign is at index 7, giving size 800x600; xY is
        /// "+10-20", the last sign at index 3 splits it into X=10 and Y=-20, and Y becomes the
        /// primary monitor height minus 20 minus the form height. Returns true only when a size was
        /// set, even if the X/Y part then fails to parse.
        /// </summary>
        protected bool ParseGeometryArg(string geometrySpec)
        {
            bool defaultSizeOverridden = false;

            try
            {
                // First, process WxH
                char[] delimiters = { '+', '-' };
                string widthHeight = geometrySpec;
                int idx = geometrySpec.IndexOfAny(delimiters);
                if (idx >= 0)
                    widthHeight = geometrySpec.Substring(0, idx);

                // If provided, grab the W and H spec
                if (!string.IsNullOrEmpty(widthHeight))
                {
                    widthHeight = widthHeight.Replace("x", ",");
                    SizeConverter converter = new SizeConverter();
                    m_mainForm.Size = (Size)converter.ConvertFromInvariantString(widthHeight);
                    m_mainForm.WindowState = FormWindowState.Normal;  // Don't allow Maximized
                    defaultSizeOverridden = true;
                }

                // See if there's X and Y to process
                if (idx >= 0)
                {
                    string xY = geometrySpec.Substring(idx);
                    string y = null;
                    idx = xY.LastIndexOfAny(delimiters);
                    // Requiring the index to be greater than 1 leaves room for a leading sign and
                    // at least one digit, so a lone "+10" or "-10" is treated as X only.
                    if (idx > 1)
                    {
                        y = xY.Substring(idx);
                        xY = xY.Substring(0, idx);
                    }

                    // For X, if negative, then it's relative to the right monitor edge.
                    int x = Int32.Parse(xY);
                    if (x < 0)
                        x = SystemInformation.PrimaryMonitorSize.Width + x - m_mainForm.Width;
                    m_mainForm.Left = x;

                    // For Y, if negative, then it's relative to the bottom monitor edge.
                    if (!string.IsNullOrEmpty(y))
                    {
                        int intY = Int32.Parse(y);
                        if (intY < 0)
                            intY = SystemInformation.PrimaryMonitorSize.Height + intY - m_mainForm.Height;
                        m_mainForm.Top = intY;
                    }
                }

                m_mainForm.Refresh();
            }
            catch (Exception e)
            {
                string fmtStr = Properties.Resources.CmdLineParsing_InvalidGeometrySpecExFmt2;
                string s = string.Format(fmtStr, geometrySpec, e.Message);
                Console.Error.WriteLine("ERROR: " + s);

                IOutputWindow outputWindow = (IOutputWindow)m_serviceContainer.GetService(typeof(SOutputWindow));
                if (outputWindow != null)
                    outputWindow.GetPane("General").WriteLine(s);
            }

            return defaultSizeOverridden;
        }

        internal virtual void ResetWindowLayout()
        {
            throw new InvalidOperationException("I'm abstract AppControllerBase, how'd you get here?");
        }

        internal virtual void SaveUserWindowLayout()
        {
            throw new InvalidOperationException("I'm abstract AppControllerBase, how'd you get here?");
        }

        internal virtual void LoadUserWindowLayout()
        {
            throw new InvalidOperationException("I'm abstract AppControllerBase, how'd you get here?");
        }

        #endregion Methods

        #region Default Event Handlers

        /// <summary>
        /// Runs once the form first appears. It closes at once for a secure program, loads the
        /// user's program file if one was given, shows the welcome box only outside server and
        /// autoexit modes, then applies autoexit, autostart and load-and-run options. The debugger
        /// service is used without a null check, and failures are sent to the error reporter
        /// instead of propagating.
        /// </summary>
        protected virtual void HandleMainFormShown(object sender, EventArgs e)
        {
            try
            {
                if (VeerunNativeMethods.vmainIsSecureProgram())
                {
                    m_mainForm.Close();
                    return;
                }

                bool programLoaded = false;
                IDebugger debugger = (IDebugger)m_serviceContainer.GetService(typeof(SDebugger));
                string progFilePathname = Marshal.PtrToStringAnsi(VeerunNativeMethods.vmainUserProgFile());
                if (progFilePathname != null && progFilePathname.Length > 0)
                {
                    programLoaded = VeerunNativeMethods.workspaceGetProgram(progFilePathname, true);
                }
                else
                {
                    if (ServerModeInfo == ServerModeInfo.None
                        && !VeerunNativeMethods.vmainIsAutoExit())
                    {
                        VeerunNativeMethods.veerunShowWelcomeBox();
                    }
                }

                // If -autoexit specified, set up handler to close app when we stop running.
                // (Needs to be done before we call Run() below, since we can get here before
                // control gets back here)
                if (VeerunNativeMethods.vmainIsAutoExit())
                {
                    debugger.RunStateChanged += (s, ea) =>
                    {
                        if (ea.NewState == RunState.Stopped)
                            m_mainForm.Close();
                    };
                }

                // Handle options to immediately start running (-run and -runonly)
                if (VeerunNativeMethods.vmainIsAutoStart())
                {
                    if (programLoaded)
                    {
                        debugger.BreakpointsEnabled = false;

                        // Override restored size for -runonly, if geometry option is specified
                        uint runOnlyWindowSize = VeerunNativeMethods.workspaceGetGeometryForRunOnly();
                        if (runOnlyWindowSize != 0)
                        {
                            int width = (int)runOnlyWindowSize & 0x0000FFFF;
                            int height = (int)(((int)runOnlyWindowSize) & 0xFFFF0000) >> 16;
                            m_mainForm.ClientSize = new Size(width, height);
                        }

                        // Actually initiate the run
                        debugger.Run();
                    }
                    else
                    {
                        // Can't do a run, simply exit application
                        m_mainForm.Close();
                    }
                }

                // Runs the listed programs through the native runtime, then closes the main
                // window.
                if (VeerunNativeMethods.vmainIsLoadAndRunPrograms())
                {
                    debugger.BreakpointsEnabled = false;
                    VeerunNativeMethods.vmainLoadAndRunPrograms();
                    m_mainForm.Close();
                }

                // For server mode, hide the main form
                if (ServerModeInfo != ServerModeInfo.None)
                    m_mainForm.Hide();
            }
            catch (Exception ex)
            {
                ExceptionManager.ErrorReport(ex);
            }
        }

        /// <summary>
        /// Clearing Modified first means workspaceConfirmQuit will not prompt to save in autoexit
        /// or server mode. Shutdown happens only when the native side confirms the quit, and a
        /// shutdown failure is reported without cancelling the close.
        /// </summary>
        protected virtual void HandleMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // When we're auto-exiting or running in server mode, we don't care about saving
            // modified solution files, so reset the solution to unmodified.
            if (VeerunNativeMethods.vmainIsAutoExit()
                || ServerModeInfo != ServerModeInfo.None)
            {
                IApplication application = (IApplication)m_serviceContainer.GetService(typeof(SApplication));
                if (application != null && application.Solution != null)
                    application.Solution.Modified = false;
            }

            e.Cancel = !VeerunNativeMethods.workspaceConfirmQuit();
            if (!e.Cancel)
            {
                try
                {
                    ShutdownApp();
                }
                catch (Exception ex)
                {
                    ExceptionManager.ErrorReport(ex);
                }
            }
        }

        /// <summary>
        /// Passing true makes the title rebuild only when the solution's modified flag has changed
        /// since the last update, keeping the per-idle cost low.
        /// </summary>
        protected virtual void HandleApplicationIdle(object sender, EventArgs e)
        {
            UpdateMainFormTitleText(true);
            m_idleProcessorService.DoIdleProcessing();
            VeerunNativeMethods.workspaceOnIdle();
        }

        protected virtual void HandleRunStateChanged(object sender, RunStateChangedEventArgs e)
        {
            UpdateMainFormTitleText(false);
        }

        protected virtual void HandleApplicationSolutionOpened(object sender, ApplicationSolutionOpenedEventArgs e)
        {
            UpdateMainFormTitleText(false);
        }

        protected virtual void HandleSolutionNameChangedEvent(object sender, EventArgs e)
        {
            UpdateMainFormTitleText(false);
        }

        protected virtual void HandleApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception, true);
        }

        #endregion Default Event Handlers

        #region Helper Methods

        /// <summary>
        /// Returning true removes the message from normal dispatch; the native display driver
        /// decides which messages it takes over.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            return VeerunNativeMethods.dispDriverPossiblyDivertEvent(ref m);
        }

        /// <summary>
        /// Fails with an exception when the native pre-init returns a negative result. Shown and
        /// FormClosing are hooked before CustomInitApp, and the thread-exception, idle and
        /// message-filter hooks are added only after it, so subclass setup runs before any idle
        /// processing.
        /// </summary>
        void InitializeApp(string[] args)
        {
            int result = VeerunNativeMethods.veerunPreInit();
            if (result < 0)
                throw new Exception("VEERUN DLL initialization failure");

            DispDriverSite dispDriverSite = new DispDriverSite();
            m_mainForm = InitMainForm(dispDriverSite, m_flavor);
            m_mainForm.Shown += HandleMainFormShown;
            m_mainForm.FormClosing += HandleMainFormClosing;

            CustomInitApp(dispDriverSite, args);

            System.Windows.Forms.Application.ThreadException += HandleApplicationThreadException;
            System.Windows.Forms.Application.Idle += HandleApplicationIdle;
            System.Windows.Forms.Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Matches the switches anywhere in the lowercased full command line, with either - or /
        /// prefixes. Only the VeeClassic and VeeRunOnly flavors register COM automation servers;
        /// other flavors still return true and exit, and any exception also returns true so that
        /// Run exits without starting the IDE.
        /// </summary>
        bool RegisterServer()
        {
            bool register = false;

            string cmdLine = Environment.CommandLine.ToLowerInvariant();

            try
            {
                if (cmdLine.Contains("-regserver")
                    || cmdLine.Contains("/regserver"))
                {
                    register = true;
                    if (m_flavor == Flavor.VeeClassic || m_flavor == Flavor.VeeRunOnly)
                        VeerunNativeMethods.callserverRegisterAutomationServers();
                }

                if (cmdLine.Contains("-unregserver")
                    || cmdLine.Contains("/unregserver"))
                {
                    register = true;
                    if (m_flavor == Flavor.VeeClassic || m_flavor == Flavor.VeeRunOnly)
                        VeerunNativeMethods.callserverUnregisterAutomationServers();
                }
            }
            catch
            {
                register = true;
            }

            return register;
        }

        /// <summary>
        /// Builds "[* ]&lt;name or untitled&gt; [(&lt;run state&gt;)] - &lt;product name&gt;",
        /// adding the run state only when the workspace is initialized and the debugger is not
        /// stopped. Server mode leaves the title untouched.
        /// </summary>
        void UpdateMainFormTitleText(bool idleUpdate)
        {
            // If our startup doesn't get far enough to initialize these services (e.g., DCOM),
            // then they won't be available.
            if (m_application == null || m_application.Solution == null)
                return;

            // m_prevModifiedStatus starts as true, so the first idle pass with an unmodified
            // solution still builds the initial title.
            if (idleUpdate)
            {
                if (m_application.Solution.Modified == m_prevModifiedStatus)
                    return;
            }

            // Don't update window title text when in server "instance" mode.
            if (ServerModeInfo != ServerModeInfo.None)
                return;

            StringBuilder sb = new StringBuilder();
            if (m_application.Solution.Modified)
                sb.Append("* ");
            m_prevModifiedStatus = m_application.Solution.Modified;

            if (string.IsNullOrEmpty(m_application.Solution.Name))
                sb.AppendFormat("{0}", Properties.Resources.MainForm_UntitledSolution);
            else
            {
                string solutionFile = Path.GetFileNameWithoutExtension(m_application.Solution.Name);
                sb.Append(solutionFile);
            }

            if (VeerunNativeMethods.workspaceInitialized())
            {
                IDebugger debugger = (IDebugger)m_serviceContainer.GetService(typeof(SDebugger));
                if (debugger.RunState != RunState.Stopped)
                    sb.AppendFormat(" ({0})", debugger.RunState);
            }

            sb.AppendFormat(" - {0}", ProductInfo.GetFullProductName(m_flavor));

            m_mainForm.Text = sb.ToString();
        }

        /// <summary>
        /// Thread exceptions go to the error reporter once it is initialized. Every other case
        /// writes the event log and, outside batch mode, writes a minidump and shows a dialog, but
        /// only while a message loop is running.
        /// </summary>
        void HandleException(Exception ex, bool isThreadException)
        {
            // If this method is being called after the ErrorReporter component has been
            // initialized, use the ErrorReporter framework.
            if (isThreadException
                && VeerunNativeMethods.errorReporterIsInitialized())
            {
                ExceptionManager.ErrorReport(ex);
                return;
            }

            string appName = ProductInfo.GetFullProductName(m_flavor);
            VeerunNativeMethods.veerunWriteErrorEventLog(ex.ToString());

            if (m_application == null || !m_application.BatchMode)
            {
                WriteMiniDumpWrapper.WriteMiniDump();

                // Simulate mimic the Veerun DLL's reporting feature.
                DateTime now = DateTime.Now;
                string date = now.ToString("yyMMdd");
                // The time field is always four digits followed by the literal "xx".
                string time = now.ToString("HHmm") + "xx";

                string caption = string.Format(Properties.Resources.UnhandledExDialogTitle_Fmt1, appName);
                string msg = string.Format(Properties.Resources.UnhandledExDialogBody_Fmt4,
                                           new object[] { appName, date, time, ex.ToString() });
                if (System.Windows.Forms.Application.MessageLoop)
                    // Standard Windows Message Loop
                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Treats magenta pixels as transparent. Returns null when the resource is absent or the
        /// resource manifest is missing; only MissingManifestResourceException is swallowed, so a
        /// non-bitmap resource still throws from the cast.
        /// </summary>
        public static Bitmap GetBitmapResourceByName(string name)
        {
            Bitmap bitmap = null;

            try
            {
                bitmap = (Bitmap)Properties.Resources.ResourceManager.GetObject(name,
                                                                                Properties.Resources.Culture);
                if (bitmap != null)
                    bitmap.MakeTransparent(Color.Magenta);
            }
            catch (MissingManifestResourceException)
            {
            }

            return bitmap;
        }

        #endregion Helper Methods

        #region Members

        /// <summary>
        /// Holds the shared ServiceManager instance, so services added here are visible to the
        /// whole IDE.
        /// </summary>
        protected IServiceContainer m_serviceContainer;
        protected IApplication m_application;

        private Form m_mainForm;
        private IdleProcessor m_idleProcessorService;

        /// <summary>
        /// Compared against the Flavor constants to choose registration behavior, and passed to
        /// UserSettings and ProductInfo.
        /// </summary>
        protected int m_flavor;
        protected bool m_isShowIoConfig;

        // Used by our idle time handling to update the window text when the 'modified'
        // status of the application changes.
        bool m_prevModifiedStatus = true;

        #endregion Members
    }
}
