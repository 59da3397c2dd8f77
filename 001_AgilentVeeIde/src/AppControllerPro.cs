using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Bar;
using Agilent.Vee.Ide.Commands;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.ToolWindows;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;
namespace Agilent.Vee.Ide
{
/// <summary>
/// Class derived from AppControllerBase for VEE Pro.
/// </summary>
internal class AppControllerPro : AppControllerBase
{
/// <summary>
/// The name of the standard toolbar.
/// </summary>
const string c_standardToolbarName = "Standard";
/// <summary>
/// The name of the debug toolbar.
/// </summary>
const string c_debugToolbarName = "Debug";
/// <summary>
/// The name of the tools toolbar.
/// </summary>
const string c_toolsToolbarName = "Tools";
/// <summary>
/// The name of the align toolbar.
/// </summary>
const string c_alignToolbarName = "Align";
/// <summary>
/// The name of the watch window toolbar.
/// </summary>
const string c_watchWindowToolbarName = "Watch Window";
/// <summary>
/// The name of the default tool window layout config file.
/// </summary>
const string c_defaultToolWindowLayoutFilename = "DefaultToolWindow.config";
/// <summary>
/// The name of the default command bar layout config file.
/// </summary>
const string c_defaultCommandBarLayoutFilename = "DefaultCommandBar.config";
/// <summary>
/// The name of the user tool window layout config file.
/// </summary>
const string c_userToolWindowLayoutFilename = "UserToolWindow.config";
/// <summary>
/// The name of the user command bar layout config file.
/// </summary>
const string c_userCommandBarLayoutFilename = "UserCommandBar.config";
/// <summary>
/// The main form of the application.
/// </summary>
MainForm m_mainAppForm;
/// <summary>
/// The idle processor service.
/// </summary>
IdleProcessor m_idleProcessorService;
/// <summary>
/// The path to the tool window layout file.
/// </summary>
string m_toolWindowLayoutFilePath;
/// <summary>
/// The path to the command bar layout file.
/// </summary>
string m_commandBarsLayoutFilePath;
/// <summary>
/// The path to the user tool window layout file.
/// </summary>
string m_userToolWindowLayoutFilePath;
/// <summary>
/// The path to the user command bar layout file.
/// </summary>
string m_userCommandBarsLayoutFilePath;
/// <summary>
/// The list of Standard menu files.
/// </summary>
string[] m_standardMnuFiles = new string[] { "ExcelLibrary.mnu", "System.mnu" };
/// <summary>
/// Singleton instance of this class.
/// </summary>
private static readonly AppControllerPro m_instance = new AppControllerPro();
/// <summary>
/// Private constructor for singleton pattern.
/// </summary>
private AppControllerPro()
{
}
/// <summary>
/// Singleton instance of the derived AppController class.
/// </summary>
public static new AppControllerBase Instance
{
// Returns the single instance created when the type is first used. Because of the "new" modifier,
// callers only get this instance when they go through the derived type.
get { return m_instance; }
}
/// <summary>
/// Initialize the main form of the app.
/// </summary>
/// <param name="dispDriverSite">The main window dispatch driver.</param>
/// <param name="flavor">The flavor to ship.</param>
protected override Form InitMainForm(DispDriverSite dispDriverSite, int flavor)
{
// The form must exist before InitWindowManager and InitializeBaseServices run, because both read
// its DockManager, BarManager and StatusBar.
m_mainAppForm = new MainForm(dispDriverSite);
m_mainAppForm.Text = ProductInfo.GetFullProductName(m_flavor);
if (m_flavor == Flavor.VeeExpress)
{
m_mainAppForm.Icon = Properties.Resources.iconVeeExpress;
}
else
{
m_mainAppForm.Icon = Properties.Resources.iconVeePro;
}
return m_mainAppForm;
}
/// <summary>
/// Custom init function for the app.
/// </summary>
protected override void CustomInitApp(DispDriverSite dispDriverSite, string[] args)
{
// Licensing is checked first, before the logo or any service is set up.
VeerunNativeMethods.veeCheckLicensing();
// The logo comes before the rest of start-up so that it shows while the slower steps run.
ShowLogo(args);
// Base services must come first. Every later step gets the command bar manager, output window or
// status bar from the service container.
InitializeBaseServices();
// Toolbars are created before the commands, because CreateCommandObjects looks up each toolbar by
// name to build its visibility command.
CreateToolbars();
// Commands must be registered before the menu and toolbars are built, because both look up
// commands by key.
CreateCommandObjects();
CreateInternalCommandObjects();
InitializeMainMenu();
// InitializeToolbars also records each toolbar's default links, so it must run after all commands
// are placed.
InitializeToolbars();
// Tool windows need the services and commands registered above.
CreateToolWindows();
// The MRU file list depends on the command bar manager and user settings already being in place.
InitializeServicesRequiringUI();
InitializeServicesRequiringDynamicBind();
AddinManager.Instance.LoadAddins();
// The batch flag is decided after add-ins load. The saved window settings are only applied outside
// batch mode.
bool isBatchMode = CheckCommandLineArgsForBatchMode(args);
((IIdeApplicationInternal)m_application).SetBatchMode(isBatchMode);
if (!isBatchMode)
{
LoadUserSettingsForMainForm();
}
bool RunInBackground;
string extraArg = PreprocessCommandLineArgs(args, out RunInBackground);
// The native runtime is started only after the whole managed UI is built.
VeerunNativeMethods.veerunInitialize(dispDriverSite.Handle, extraArg, RunInBackground);
// In batch or server mode this returns before LoadControlsSettings. The layout file paths then
// stay null, and no saved layout is applied.
if (isBatchMode || (ServerModeInfo != ServerModeInfo.NotRunning))
return;
LoadControlsSettings();
}
/// <summary>
/// Cleanup the app before shutting down.
/// </summary>
protected override void ShutdownApp()
{
// In batch mode nothing is saved, no closing event is raised and add-ins are not unloaded. This
// matches start-up, where batch mode skipped loading the user settings.
if (!m_application.BatchMode)
{
((IIdeApplicationInternal)m_application).RaiseClosingEvent();
SaveUserSettingsForMainForm();
AddinManager.Instance.UnloadAddins();
}
// The base shutdown always runs, batch mode or not.
base.ShutdownApp();
}
/// <summary>
/// Create the window and dock manager.
/// </summary>
/// <returns>Created window manager.</returns>
protected override IWindowManager InitWindowManager()
{
return new WindowManager(m_mainAppForm, m_mainAppForm.DockManager);
}
/// <summary>
/// Initialize services not needing dynamically loaded external libraries.
/// </summary>
protected override void InitializeBaseServices()
{
base.InitializeBaseServices();
// The cast uses "as", so this field is null if the registered service is not an IdleProcessor. It
// is passed to the status bar as it stands.
m_idleProcessorService =
m_serviceContainer.GetService(typeof(SIdleProcessor)) as IdleProcessor;
IDebugger debugger = m_serviceContainer.GetService(typeof(SDebugger)) as IDebugger;
// Any change in the debugger's run state refreshes the toolbar command states through
// HandleRunStateChanged.
debugger.RunStateChanged += HandleRunStateChanged;
// The manager wraps the form's bar manager. Later steps in this class get it only from the service
// container.
CommandBarManager commandBarManager = new CommandBarManager(m_mainAppForm.BarManager);
m_serviceContainer.AddService(typeof(SCommandBarManager), commandBarManager);
IOutputWindow outputWindowService = new OutputWindow();
// The "General" pane is the one custom menu loading writes to. It cannot be removed, so those
// writes always find it.
IOutputWindowPane outputPane = outputWindowService.CreatePane("General");
((OutputWindowPane)outputPane).Removable = false;
// The debug pane is named by the debug toolbar constant, so the pane is called "Debug". It cannot
// be removed either.
IOutputWindowPane debugPane = outputWindowService.CreatePane(c_debugToolbarName);
((OutputWindowPane)debugPane).Removable = false;
// Trace output goes to the Debug pane.
Trace.Listeners.Add(new OutputWindowTraceListener(debugPane));
m_serviceContainer.AddService(typeof(SOutputWindow), outputWindowService);
m_serviceContainer.AddService(typeof(SVeeObjectFactory), new VeeObjectFactory());
ITrackSelection trackSelectionService = new TrackSelection();
m_serviceContainer.AddService(typeof(STrackSelection), trackSelectionService);
IPropertiesWindowInternal PropwindowService = new PropertiesWindowInternal();
m_serviceContainer.AddService(typeof(SPropertiesWindowInternal), PropwindowService);
IInstrumentManagerInternal instrumentManagerInternalService = new InstrumentManagerInternal();
m_serviceContainer.AddService(typeof(SInstrumentManagerInternal), instrumentManagerInternalService);
IProgramExplorerInternal programExplorerInternalService = new ProgramExplorerInternal();
m_serviceContainer.AddService(typeof(SProgramExplorerInternal), programExplorerInternalService);
// The HTTP server service is read here but not created, so it must already be registered by the
// base services.
IHttpServer httpServerService = m_serviceContainer.GetService(typeof(SHttpServer)) as IHttpServer;
IStatusBar statusBarService = new VeeStatusBar(m_mainAppForm.StatusBar, m_idleProcessorService, m_application, httpServerService, debugger);
m_serviceContainer.AddService(typeof(SStatusBar), statusBarService);
}
/// <summary>
/// Show the startup logo.
/// </summary>
/// <param name="args">Command line args.</param>
void ShowLogo(string[] args)
{
// The logo is shown unless at least one argument below appears anywhere on the command line.
bool bShowLogo = true;
for (int i = 0; i < args.Length; ++i)
{
string arg = args[i];
// Arguments are matched without regard to case, so "-NoLogo" counts the same as "-nologo". Both
// the dash and slash forms of automation and callserver are accepted.
switch (arg.ToLowerInvariant())
{
case "-secure":
case "-nologo":
case "-r":
case "-s1":
case "-s2":
case "-automation":
case "/automation":
case "-callserver":
case "/callserver":
bShowLogo = false;
break;
default:
// Unknown arguments are skipped and do not change the result.
continue;
}
}
if (bShowLogo)
VeerunNativeMethods.veerunShowLogo();
}
/// <summary>
/// Check the command-line arg string for the presence of any arguments necessitating running in batch mode.
/// </summary>
/// <returns>
/// True if we must run in batch mode.
/// </returns>
bool CheckCommandLineArgsForBatchMode(string[] args)
{
// Only "-r" and "-secure" force batch mode, in any case. Both of them also suppress the logo in
// ShowLogo. An empty argument array gives false.
bool batchMode = false;
for (int i = 0; i < args.Length; ++i)
{
string arg = args[i];
switch (arg.ToLowerInvariant())
{
case "-r":
case "-secure":
batchMode = true;
break;
default:
continue;
}
}
return batchMode;
}
/// <summary>
/// Create any services that rely on certain UI to already have been created.
/// </summary>
void InitializeServicesRequiringUI()
{
ICommandBarManager commandBarManager = (ICommandBarManager)m_serviceContainer.GetService(typeof(SCommandBarManager));
IUserSettings settings = (IUserSettings)m_serviceContainer.GetService(typeof(SUserSettings));
IMruFiles mruService = new MruFiles(commandBarManager, m_application, settings);
m_serviceContainer.AddService(typeof(SMruFiles), mruService);
}
void InitializeServicesRequiringDynamicBind()
{
ICommandBarManager commandBarManager = (ICommandBarManager)m_serviceContainer.GetService(typeof(SCommandBarManager));
// The string passed to each MRU service is the command key prefix it manages.
IMruControls mruDotNetControlService = new MruBuiltInDotNetControls(commandBarManager, "Device.WindowsFormsControls");
m_serviceContainer.AddService(typeof(SMruBuiltInDotNetControls), mruDotNetControlService);
IMruControls mruAdditionalDotNetControlService = new MruDotNetControls(commandBarManager, "Device.AdditionalNETControls");
m_serviceContainer.AddService(typeof(SMruDotNetControls), mruAdditionalDotNetControlService);
IMruControls mruActiveXControlService = new MruActiveXControls(commandBarManager, "Device.ActiveXControls");
m_serviceContainer.AddService(typeof(SMruActiveXControls), mruActiveXControlService);
IMruWindowsInternal mruWindowsService = new MruWindows(commandBarManager);
m_serviceContainer.AddService(typeof(SMruWindowsInternal), mruWindowsService);
}
/// <summary>
/// Create Command objects that will not be run from the Menu bar or Tool bar, and have hidden keyboard shortcuts
/// </summary>
void CreateInternalCommandObjects()
{
// This reads from the shared ServiceManager rather than m_serviceContainer. The code assumes both
// resolve the same command bar manager.
ICommandBarManager commandBarManager = (ICommandBarManager)Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SCommandBarManager));
commandBarManager.Commands.AddButtonCommand(new InternalDebugStepOverCommand());
commandBarManager.Commands.AddButtonCommand(new InternalDebugStepIntoCommand());
commandBarManager.Commands.AddButtonCommand(new InternalDebugStepOutCommand());
commandBarManager.Commands.AddButtonCommand(new InternalRunProgramCommand());
commandBarManager.Commands.AddButtonCommand(new InternalStopProgramCommand());
commandBarManager.Commands.AddButtonCommand(new EventBrowserCommand());
commandBarManager.Commands.AddButtonCommand(new UserFunctionBrowserCommand());
}
/// <summary>
/// Update the state of all commands associated with all visible toolbars.
/// </summary>
void UpdateStateOfAllCommandsOnVisibleToolbars()
{
// Only active toolbars are refreshed. Hidden toolbars keep stale states until they are shown and
// the next idle or run-state event arrives.
foreach (DockableToolBar toolbar in this.m_mainAppForm.BarManager.DockableToolBars)
{
if(toolbar.Active)
{
foreach (BarCommandLink cmdLink in toolbar.CommandLinks)
{
BarCommand cmd = cmdLink.CommandCore;
// Each command gets its own event args built from the form's bar manager, so that UpdateState can
// set enabled or checked state.
BarCommandLinkEventArgs e = new BarCommandLinkEventArgs(this.m_mainAppForm.BarManager, cmd);
cmd.UpdateState(e);
}
}
}
}
/// <summary>
/// Create the commands for the view, layout and toolbar visibility items.
/// </summary>
void CreateCommandObjects()
{
ICommandBarManager commandBarManager = (ICommandBarManager)Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SCommandBarManager));
IWindowManager windowManager = m_serviceContainer.GetService(typeof(SWindowManager)) as IWindowManager;
commandBarManager.Commands.AddButtonCommand(new ViewDockableMiniMapCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewCallStackCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewProfilerCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new IoBusMonitorCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewOutputWindowCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewInstrumentManagerCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewProgramExplorerWindowCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewPropertiesWindowCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewGlobalWatchWindowCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewLocalWatchWindowCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewTerminalWatchWindowCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ViewVariableWatchWindowCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new ResetWindowLayoutCommand());
commandBarManager.Commands.AddButtonCommand(new SaveUserWindowLayoutCommand());
commandBarManager.Commands.AddButtonCommand(new LoadUserWindowLayoutCommand());
IStatusBar statusBarService = m_serviceContainer.GetService(typeof(SStatusBar)) as IStatusBar;
commandBarManager.Commands.AddButtonCommand(new ViewStatusBarCommand(statusBarService));
ICommandBarToolBar toolbar;
// Each toolbar indexer needs the toolbar to have been added already by CreateToolbars, under
// exactly these constant names.
toolbar = commandBarManager.Toolbars[c_standardToolbarName];
commandBarManager.Commands.AddButtonCommand(new ViewToolbarsStandardCommand(toolbar));
toolbar = commandBarManager.Toolbars[c_debugToolbarName];
commandBarManager.Commands.AddButtonCommand(new ViewToolbarsDebugCommand(toolbar));
toolbar = commandBarManager.Toolbars[c_toolsToolbarName];
commandBarManager.Commands.AddButtonCommand(new ViewToolbarsToolsCommand(toolbar));
toolbar = commandBarManager.Toolbars[c_alignToolbarName];
commandBarManager.Commands.AddButtonCommand(new ViewToolbarsAlignCommand(toolbar));
toolbar = commandBarManager.Toolbars[c_watchWindowToolbarName];
commandBarManager.Commands.AddButtonCommand(new ViewToolbarsWatchWindowCommand(toolbar));
commandBarManager.Commands.AddButtonCommand(new DeviceFOBWindowCommand(windowManager));
commandBarManager.Commands.AddButtonCommand(new FindResultsCommand(windowManager));
}
/// <summary>
/// Initialize the main application menu.
/// </summary>
void InitializeMainMenu()
{
ICommandBarManager commandBarManager = (ICommandBarManager)Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SCommandBarManager));
IVeeObjectFactory objectFactory = (IVeeObjectFactory)Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SVeeObjectFactory));
MenuGenerator menuGenerator = new MenuGenerator(commandBarManager, objectFactory);
Assembly thisAssembly = this.GetType().Assembly;
// The menu definition is an embedded resource. The name must match the manifest resource name
// exactly.
Stream stream = thisAssembly.GetManifestResourceStream("MainMenu.txt");
using (StreamReader reader = new StreamReader(stream))
{
MenuParser parser = new MenuParser();
Collection<MenuItemInfo> items = parser.Parse(reader);
menuGenerator.AddMenuItemsToMainMenu(items);
}
// Custom menus are loaded after the built-in menu, so their items are added to a main menu that
// already exists.
LoadCustomMenus(menuGenerator);
}
void LoadCustomMenus(MenuGenerator menuGenerator)
{
IOutputWindow outputSvc = (IOutputWindow)m_serviceContainer.GetService(typeof(SOutputWindow));
string execAssemblyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
DirectoryInfo systemDirectory = new DirectoryInfo(execAssemblyPath);
// Every *.mnu file in the executable's folder is loaded, in the order GetFiles returns them.
FileInfo[] fileInfos = systemDirectory.GetFiles("*.mnu");
foreach (FileInfo file in fileInfos)
{
using (StreamReader streamReader = new StreamReader(file.FullName))
{
// A file that fails to parse or add is logged to the General pane and skipped. The remaining files
// still load.
try
{
MenuParser mnuParser = new MenuParser();
Collection<MenuItemInfo> menuInfos = mnuParser.Parse(streamReader);
menuGenerator.AddMenuItemsToMainMenu(menuInfos);
//Add to user custom pane for standard libraries like svexceldll and system.
//just exclude standard exception library from user libraries list.
string fileName = file.Name.ToLower();
// The standard menu files are compared by name without regard to case. Only non-standard files get
// a "loaded" line in the output pane.
if (!Array.Exists(m_standardMnuFiles,
delegate(string item)
{
return (string.Compare(item, file.Name, /*ignorecase=*/true) == 0);
}))
{
//Add debug information - name of user library loaded.
string loadMnuFile = string.Format(Properties.Resources.MenuParse_LoadCustomMenuFmt1, file.FullName);
outputSvc.GetPane("General").WriteLine(loadMnuFile);
}
}
catch (Exception e)
{
if (outputSvc != null)
{
//Add debug information showing that library load fails.
string loadFailed = string.Format(Properties.Resources.MenuParse_LoadCustomFailedFmt2, file.FullName, e.Message);
outputSvc.GetPane("General").WriteLine(loadFailed);
}
}
}
}
}
/// <summary>
/// Create the toolbars and put them in their default locations.
/// </summary>
void CreateToolbars()
{
ICommandBarManager commandBarManager = (ICommandBarManager)Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SCommandBarManager));
ICommandBarToolBar toolBar;
toolBar = commandBarManager.Toolbars.AddToolBar(c_standardToolbarName);
toolBar.Text = c_standardToolbarName;
// All five toolbars share the first row. The third argument sets their left-to-right order, from 1
// to 5.
toolBar.DockTo(ToolBarDockPosition.RowOne, 1, 1, false);
toolBar = commandBarManager.Toolbars.AddToolBar(c_debugToolbarName);
toolBar.Text = c_debugToolbarName;
toolBar.DockTo(ToolBarDockPosition.RowOne, 1, 2, false);
toolBar = commandBarManager.Toolbars.AddToolBar(c_toolsToolbarName);
toolBar.Text = c_toolsToolbarName;
toolBar.DockTo(ToolBarDockPosition.RowOne, 1, 3, false);
toolBar = commandBarManager.Toolbars.AddToolBar(c_alignToolbarName);
toolBar.Text = c_alignToolbarName;
toolBar.DockTo(ToolBarDockPosition.RowOne, 1, 4, false);
toolBar = commandBarManager.Toolbars.AddToolBar(c_watchWindowToolbarName);
toolBar.Text = c_watchWindowToolbarName;
toolBar.DockTo(ToolBarDockPosition.RowOne, 1, 5, false);
}
/// <summary>
/// Place all the commands onto the toolbars.
/// </summary>
void InitializeToolbars()
{
ICommandBarManager commandBarManager = (ICommandBarManager)Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SCommandBarManager));
ICommandBarToolBar toolbar;
toolbar = commandBarManager.Toolbars[c_standardToolbarName];
IntializeStandardToolbar(toolbar, commandBarManager.Commands);
toolbar = commandBarManager.Toolbars[c_debugToolbarName];
IntializeDebugToolbar(toolbar, commandBarManager.Commands);
toolbar = commandBarManager.Toolbars[c_toolsToolbarName];
IntializeToolsToolbar(toolbar, commandBarManager.Commands);
toolbar = commandBarManager.Toolbars[c_alignToolbarName];
IntializeAlignToolbar(toolbar, commandBarManager.Commands);
toolbar = commandBarManager.Toolbars[c_watchWindowToolbarName];
IntializeWatchWindowToolbar(toolbar, commandBarManager.Commands);
// save the default layout so we can reset it later
DockableToolBar dockableToolBar = m_mainAppForm.BarManager.DockableToolBars[c_standardToolbarName];
dockableToolBar.DefaultCommandLinks.AddRange(dockableToolBar.CommandLinks.ToArray());
dockableToolBar = m_mainAppForm.BarManager.DockableToolBars[c_debugToolbarName];
dockableToolBar.DefaultCommandLinks.AddRange(dockableToolBar.CommandLinks.ToArray());
dockableToolBar = m_mainAppForm.BarManager.DockableToolBars[c_toolsToolbarName];
dockableToolBar.DefaultCommandLinks.AddRange(dockableToolBar.CommandLinks.ToArray());
dockableToolBar = m_mainAppForm.BarManager.DockableToolBars[c_alignToolbarName];
dockableToolBar.DefaultCommandLinks.AddRange(dockableToolBar.CommandLinks.ToArray());
dockableToolBar = m_mainAppForm.BarManager.DockableToolBars[c_watchWindowToolbarName];
dockableToolBar.DefaultCommandLinks.AddRange(dockableToolBar.CommandLinks.ToArray());
}
/// <summary>
/// Add standard toolbar commands.
/// </summary>
void IntializeStandardToolbar(ICommandBarToolBar toolbar, ICommandCollection commands)
{
// BeginGroup starts a separated group on the toolbar. For example, Cut, Copy and Paste form one
// group, and Undo and Redo form the next.
toolbar.CommandLinks.AddCommandLink(commands["File.New"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["File.Open"]);
toolbar.CommandLinks.AddCommandLink(commands["File.Save"]);
toolbar.CommandLinks.AddCommandLink(commands["File.PrintScreen"]);
toolbar.CommandLinks.AddCommandLink(commands["Edit.Cut"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["Edit.Copy"]);
toolbar.CommandLinks.AddCommandLink(commands["Edit.Paste"]);
toolbar.CommandLinks.AddCommandLink(commands["Edit.Undo"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["Edit.Redo"]);
toolbar.CommandLinks.AddCommandLink(commands["Edit.AddToPanel"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["Edit.DeleteLine"]);
toolbar.CommandLinks.AddCommandLink(commands["Edit.Home"]);
}
/// <summary>
/// Add debug toolbar commands.
/// </summary>
void IntializeDebugToolbar(ICommandBarToolBar toolbar, ICommandCollection commands)
{
toolbar.CommandLinks.AddCommandLink(commands["Debug.RunResume"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["Debug.Pause"]);
toolbar.CommandLinks.AddCommandLink(commands["Debug.Stop"]);
toolbar.CommandLinks.AddCommandLink(commands["Debug.StepInto"]);
toolbar.CommandLinks.AddCommandLink(commands["Debug.StepOver"]);
toolbar.CommandLinks.AddCommandLink(commands["Debug.StepOut"]);
toolbar.CommandLinks.AddCommandLink(commands["Debug.ToggleBreakpoint"]).BeginGroup = true;
// View.CallStack is registered in CreateCommandObjects. The order of start-up steps therefore
// matters here too.
toolbar.CommandLinks.AddCommandLink(commands["View.CallStack"]);
toolbar.CommandLinks.AddCommandLink(commands["Debug.ShowExecutionFlow"]);
toolbar.CommandLinks.AddCommandLink(commands["Debug.ShowDataFlow"]);
}
/// <summary>
/// Add Tools toolbar commands.
/// </summary>
void IntializeToolsToolbar(ICommandBarToolBar toolbar, ICommandCollection commands)
{
toolbar.CommandLinks.AddCommandLink(commands["View.DockableMiniMap"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["Edit.Find"]);
toolbar.CommandLinks.AddCommandLink(commands["Edit.FindResults"]);
toolbar.CommandLinks.AddCommandLink(commands["File.DefaultPreferences"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["IO.InstrumentManager"]);
toolbar.CommandLinks.AddCommandLink(commands["Device.FunctionObjectBrowser"]);
toolbar.CommandLinks.AddCommandLink(commands["View.ProgramExplorerWindow"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["View.PropertiesWindow"]);
toolbar.CommandLinks.AddCommandLink(commands["View.OutputWindow"]);
toolbar.CommandLinks.AddCommandLink(commands["View.Profiler"]);
toolbar.CommandLinks.AddCommandLink(commands["IO.BusMonitor"]);
}
/// <summary>
/// Add Align toolbar commands.
/// </summary>
void IntializeAlignToolbar(ICommandBarToolBar toolbar, ICommandCollection commands)
{
toolbar.CommandLinks.AddCommandLink(commands["View.Align.Left"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["View.Align.HorizontalCenter"]);
toolbar.CommandLinks.AddCommandLink(commands["View.Align.Right"]);
toolbar.CommandLinks.AddCommandLink(commands["View.Align.Top"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["View.Align.VerticalCenter"]);
toolbar.CommandLinks.AddCommandLink(commands["View.Align.Bottom"]);
}
/// <summary>
/// Add WatchWindow toolbar commands.
/// </summary>
void IntializeWatchWindowToolbar(ICommandBarToolBar toolbar, ICommandCollection commands)
{
toolbar.CommandLinks.AddCommandLink(commands["View.WatchWindow.Global"]).BeginGroup = true;
toolbar.CommandLinks.AddCommandLink(commands["View.WatchWindow.Local"]);
toolbar.CommandLinks.AddCommandLink(commands["View.WatchWindow.Terminal"]);
toolbar.CommandLinks.AddCommandLink(commands["View.WatchWindow.Variable"]);
}
/// <summary>
/// Create the tool windows and put them in their default locations.
/// </summary>
void CreateToolWindows()
{
// The window creation order below is also the order in which default docking is applied before any
// saved layout is loaded.
IWindowManager windowManager = m_serviceContainer.GetService(typeof(SWindowManager)) as IWindowManager;
CreateOutputToolWindow(windowManager);
CreatePropertiesToolWindow(windowManager);
CreateProgramExplorerToolWindow(windowManager);
InstrumentManagerPresenter.InitializeInstrumentManagerPresenter(windowManager);
DockableMiniMapPresenter.CreateDockableMinimapWindow(windowManager);
FOBWindowPresenter.CreateToolWindow(windowManager);
FindResultsPresenter.CreateToolWindow(windowManager);
CallStackWindowPresenter.CreateCallStackWindow(windowManager);
ProfilerWindowPresenter.CreateProfilerWindow(windowManager);
CreateWatchWindows(windowManager);
}
/// <summary>
/// Create The Output tool window.
/// </summary>
void CreateOutputToolWindow(IWindowManager windowManager)
{
OutputWindow outputWindowService = (OutputWindow)m_serviceContainer.GetService(typeof(SOutputWindow));
OutputWindowControl outputWindowControl = new OutputWindowControl();
OutputWindowPresenter presenter = new OutputWindowPresenter(outputWindowService, outputWindowControl);
((IWindowManagerInternal)windowManager).AddPresenter(ToolWindowId.OutputWindow, presenter);
// The General pane is selected before the control is shown in a window.
outputWindowService.ShowPane("General");
IToolWindow toolWindow = windowManager.CreateToolWindow(ToolWindowId.OutputWindow, outputWindowControl, Properties.Resources.OutputWindow_ToolWindowTitle, null);
toolWindow.Image = AppControllerBase.GetBitmapResourceByName("bmpViewOutput");
// The output window is activated when it is created, and so is the properties window. The program
// explorer window is not.
toolWindow.Activate();
}
/// <summary>
/// Create The Properties tool window.
/// </summary>
void CreatePropertiesToolWindow(IWindowManager windowManager)
{
PropertiesWindowInternal pv = (PropertiesWindowInternal)m_serviceContainer.GetService(typeof(SPropertiesWindowInternal));
TrackSelection ts = (TrackSelection)m_serviceContainer.GetService(typeof(STrackSelection));
VeeDebugger vd = (VeeDebugger)m_serviceContainer.GetService(typeof(SDebugger));
IdeApplication window = (IdeApplication)m_serviceContainer.GetService(typeof(SApplication));
PropertiesWindowControl propertyWindowControl = new PropertiesWindowControl();
PropertiesWindowPresenter presenter = new PropertiesWindowPresenter(pv, ts, vd, window, propertyWindowControl);
((IWindowManagerInternal)windowManager).AddPresenter(ToolWindowId.PropertyGridWindow, presenter);
IToolWindow toolWindow = windowManager.CreateToolWindow(ToolWindowId.PropertyGridWindow, propertyWindowControl, Properties.Resources.PropertyGrid_ToolWindowTitle, null);
toolWindow.Image = AppControllerBase.GetBitmapResourceByName("bmpViewProperties");
toolWindow.Activate();
}
/// <summary>
/// Create The Program Explorer tool window.
/// </summary>
void CreateProgramExplorerToolWindow(IWindowManager windowManager)
{
ProgramExplorerInternal programExplorerService = (ProgramExplorerInternal)m_serviceContainer.GetService(typeof(SProgramExplorerInternal));
IApplication applicationService = Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SApplication)) as IApplication;
ICommandBarManager commandBarManager = (ICommandBarManager)Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SCommandBarManager));
ProgramExplorerControl programExplorerControl = new ProgramExplorerControl();
ProgramExplorerPresenter presenter = new ProgramExplorerPresenter(programExplorerService,
applicationService, commandBarManager, programExplorerControl);
((IWindowManagerInternal)windowManager).AddPresenter(ToolWindowId.ProgramExplorerWindow, presenter);
IToolWindow toolWindow = windowManager.CreateToolWindow(ToolWindowId.ProgramExplorerWindow, programExplorerControl, Properties.Resources.ProgramExpWindow_ToolWindowTitle, null);
toolWindow.Image = AppControllerBase.GetBitmapResourceByName("bmpViewProgramExplorer");
}
/// <summary>
/// Create the Globals, Locals, Terminals and Variables watch windows.
/// </summary>
void CreateWatchWindows(IWindowManager windowManager)
{
WatchWindowInternal watchWindowInternalService = new WatchWindowInternal();
// The watch service is registered before the watch presenters are created. Every presenter shares
// this one instance.
Agilent.Vee.Services.ServiceManager.Instance.AddService(typeof(SWatchWindowInternal), watchWindowInternalService);
WatchGlobalsPresenter.CreateWindowAndPresenter(watchWindowInternalService, windowManager);
WatchLocalsPresenter.CreateWindowAndPresenter(watchWindowInternalService, windowManager);
WatchTerminalsPresenter.CreateWindowAndPresenter(watchWindowInternalService, windowManager);
WatchVariablesPresenter.CreateWindowAndPresenter(watchWindowInternalService, windowManager);
}
/// <summary>
/// Load user settings like status bar, menu, toolbar config preferences.
/// </summary>
void LoadControlsSettings()
{
IUserSettings userSettings = (IUserSettings)m_serviceContainer.GetService(typeof(SUserSettings));
// The status bar is shown by default when no setting has been stored yet.
m_mainAppForm.StatusBar.Visible = userSettings.Read<bool>("AppStatusBarVisible", true);
var internalUserSettingsService = (IUserSettingsInternal)userSettings;
// The paths are worked out once, from the user folder, and are reused on later calls and at
// shutdown.
if (m_toolWindowLayoutFilePath == null)
{
string vueRoamingPath = internalUserSettingsService.VeeUserFolderPath();
m_toolWindowLayoutFilePath = Path.Combine(vueRoamingPath, "ToolWindow.config");
m_commandBarsLayoutFilePath = Path.Combine(vueRoamingPath, "CommandBar.config");
m_userToolWindowLayoutFilePath = Path.Combine(vueRoamingPath, c_userToolWindowLayoutFilename);
m_userCommandBarsLayoutFilePath = Path.Combine(vueRoamingPath, c_userCommandBarLayoutFilename);
}
// The current layout becomes the baseline before any saved layout is applied over it.
m_mainAppForm.BarManager.SetAsBaselineLayout();
if (ServerModeInfo == ServerModeInfo.NotRunning)
{
#region Load Toolbar settings
// The first run has no user file. The installed default is copied in and then loaded.
if (!File.Exists(m_commandBarsLayoutFilePath))
{
ResetCommandBarLayout();
}
else
{
LoadCommandBarLayout();
}
//region load toolwindows settings
if (!File.Exists(m_toolWindowLayoutFilePath))
{
ResetToolWindowLayout();
}
else
{
LoadToolWindowLayout();
}
#endregion
}
}
/// <summary>
/// These settings will be handled globally and not on a per window basis. PropertyControlGridPresenter is seperate though.
/// </summary>
void SaveUserSettingsForMainForm()
{
IUserSettings userSettingsService = (IUserSettings)m_serviceContainer.GetService(typeof(SUserSettings));
userSettingsService.Write<Rectangle>("AppWindowBounds", m_mainAppForm.Bounds);
userSettingsService.Write<Rectangle>("AppWindowRestoredBounds", m_mainAppForm.RestoreBounds);
userSettingsService.Write<FormWindowState>("AppWindowState", m_mainAppForm.WindowState);
userSettingsService.Write<bool>("AppStatusBarVisible", m_mainAppForm.StatusBar.Visible);
VeerunNativeMethods.workspaceSaveSettings();
// In server mode the layout files are neither loaded nor saved.
if (ServerModeInfo == ServerModeInfo.NotRunning)
{
string filename = string.Empty;
Mutex mutexLayoutManager = null;
// Settings are saved before the layout files, so a layout failure does not lose them.
userSettingsService.Save();
try
{
var internalUserSettingsService = userSettingsService as IUserSettingsInternal;
// Wait for the window layout mutex before saving the layouts
internalUserSettingsService.OpenMutexAndWait("WindowLayout", ref mutexLayoutManager);
// First commandbar layout
filename = m_commandBarsLayoutFilePath;
// The filename is set before each save, so the error report names the file that failed.
m_mainAppForm.BarManager.SaveBarLayoutToFile(filename, false);
// Next toolwindow layout
filename = m_toolWindowLayoutFilePath;
m_mainAppForm.DockManager.SaveToolWindowLayoutToFile(filename);
}
catch (Exception ex)
{
// The caution message is built from: the path, a blank line, a details header and the exception
// text. It is reported as one caution.
VeerunNativeMethods.objectAddCautionInfo(filename);
VeerunNativeMethods.objectAddCautionInfo("");
VeerunNativeMethods.objectAddCautionInfo(Properties.Resources.ErrorDetails);
VeerunNativeMethods.objectAddCautionInfo(ex.Message);
VeerunNativeMethods.objectReportCaution(Properties.Resources.LayoutSettings_SaveFailed);
}
finally
{
(userSettingsService as IUserSettingsInternal).SafeReleaseMutex(ref mutexLayoutManager);
}
}
}
internal override void ResetWindowLayout()
{
string msgCaption = m_mainAppForm.Text;
// The caption is the text after the last '-', trimmed. For example, "Name - Tool" becomes "Tool".
// With no '-', LastIndexOf gives -1 and the whole title is kept.
int headerPos = msgCaption.LastIndexOf('-');
msgCaption = msgCaption.Substring(headerPos + 1, msgCaption.Length - headerPos - 1);
msgCaption = msgCaption.Trim();
DialogResult dlgResult = MessageBox.Show(Properties.Resources.ResetLayoutCmd_DialogMessage, msgCaption,
MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
// The reset only happens on Yes. Both the command bar layout and the tool window layout are reset
// together.
if (dlgResult == DialogResult.Yes)
{
ResetCommandBarLayout();
ResetToolWindowLayout();
}
}
void LoadCommandBarLayout()
{
try
{
// A load failure is reported and the layout stays as it was. It is never rethrown.
m_mainAppForm.BarManager.LoadBarLayoutFromFile(m_commandBarsLayoutFilePath);
}
catch (Exception ex)
{
VeerunNativeMethods.objectAddCautionInfo(m_commandBarsLayoutFilePath);
VeerunNativeMethods.objectAddCautionInfo("");
VeerunNativeMethods.objectAddCautionInfo(Properties.Resources.ErrorDetails);
VeerunNativeMethods.objectAddCautionInfo(ex.Message);
VeerunNativeMethods.objectReportCaution(Properties.Resources.LayoutSettings_LoadFailed);
}
}
internal void ResetCommandBarLayout()
{
string appInstallFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
string appInstallLayoutFile = Path.Combine(appInstallFolder, c_defaultCommandBarLayoutFilename);
try
{
// The copy overwrites the user file. If the copy fails, the existing user file, if any, is still
// loaded below.
File.Copy(appInstallLayoutFile, m_commandBarsLayoutFilePath, true);
}
catch (Exception ex)
{
VeerunNativeMethods.objectAddCautionInfo(m_commandBarsLayoutFilePath);
VeerunNativeMethods.objectAddCautionInfo("");
VeerunNativeMethods.objectAddCautionInfo(Properties.Resources.ErrorDetails);
VeerunNativeMethods.objectAddCautionInfo(ex.Message);
VeerunNativeMethods.objectReportCaution(Properties.Resources.LayoutSettings_DefaultCopyFailed);
}
LoadCommandBarLayout();
}
void LoadToolWindowLayout()
{
try
{
m_mainAppForm.DockManager.LoadToolWindowLayoutFromFile(m_toolWindowLayoutFilePath);
}
catch (Exception ex)
{
VeerunNativeMethods.objectAddCautionInfo(m_toolWindowLayoutFilePath);
VeerunNativeMethods.objectAddCautionInfo("");
VeerunNativeMethods.objectAddCautionInfo(Properties.Resources.ErrorDetails);
VeerunNativeMethods.objectAddCautionInfo(ex.Message);
VeerunNativeMethods.objectReportCaution(Properties.Resources.LayoutSettings_LoadFailed);
}
}
internal void ResetToolWindowLayout()
{
string appInstallFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
string appInstallLayoutFile = Path.Combine(appInstallFolder, c_defaultToolWindowLayoutFilename);
try
{
// The copy overwrites the user file, the same as in the command bar reset.
File.Copy(appInstallLayoutFile, m_toolWindowLayoutFilePath, true);
}
catch (Exception ex)
{
VeerunNativeMethods.objectAddCautionInfo(m_toolWindowLayoutFilePath);
VeerunNativeMethods.objectAddCautionInfo("");
VeerunNativeMethods.objectAddCautionInfo(Properties.Resources.ErrorDetails);
VeerunNativeMethods.objectAddCautionInfo(ex.Message);
VeerunNativeMethods.objectReportCaution(Properties.Resources.LayoutSettings_DefaultCopyFailed);
}
LoadToolWindowLayout();
}
/// <summary>
/// Save User Window Layout
/// </summary>
/// <remarks>
/// This function saves the current window layout (i.e., the size and
/// position of each of the windows) so the user can load it again later.
/// </remarks>
internal override void SaveUserWindowLayout()
{
try
{
// The user layout goes to its own files, separate from the layout that is saved at shutdown.
m_mainAppForm.BarManager.SaveBarLayoutToFile(m_userCommandBarsLayoutFilePath, false);
m_mainAppForm.DockManager.SaveToolWindowLayoutToFile(m_userToolWindowLayoutFilePath);
}
catch (Exception ex)
{
VeerunNativeMethods.objectAddCautionInfo(m_userToolWindowLayoutFilePath);
VeerunNativeMethods.objectAddCautionInfo("");
VeerunNativeMethods.objectAddCautionInfo(Properties.Resources.ErrorDetails);
VeerunNativeMethods.objectAddCautionInfo(ex.Message);
VeerunNativeMethods.objectReportCaution(Properties.Resources.LayoutSettings_SaveFailed);
}
}
/// <summary>
/// Load User Window Layout
/// </summary>
/// <remarks>
/// This function loads the window layout saved by the user via the SaveUserWindowLayout function.
/// </remarks>
internal override void LoadUserWindowLayout()
{
try
{
// The caption is derived the same way as in ResetWindowLayout.
string msgCaption = m_mainAppForm.Text;
int headerPos = msgCaption.LastIndexOf('-');
msgCaption = msgCaption.Substring(headerPos + 1, msgCaption.Length - headerPos - 1);
msgCaption = msgCaption.Trim();
DialogResult dlgResult = MessageBox.Show(Properties.Resources.LoadUserLayoutCmd_DialogMessage, msgCaption,
MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
if (dlgResult == DialogResult.Yes)
{
// The command bars load before the tool windows. If the first load throws, the second is not
// attempted.
m_mainAppForm.BarManager.LoadBarLayoutFromFile(m_userCommandBarsLayoutFilePath);
m_mainAppForm.DockManager.LoadToolWindowLayoutFromFile(m_userToolWindowLayoutFilePath);
}
}
catch (Exception ex)
{
VeerunNativeMethods.objectAddCautionInfo(m_userToolWindowLayoutFilePath);
VeerunNativeMethods.objectAddCautionInfo("");
VeerunNativeMethods.objectAddCautionInfo(Properties.Resources.ErrorDetails);
VeerunNativeMethods.objectAddCautionInfo(ex.Message);
VeerunNativeMethods.objectReportCaution(Properties.Resources.LayoutSettings_LoadFailed);
}
}
/// <summary>
/// Handle the application Idle event.
/// </summary>
/// <param name="sender">The object that sent the event.</param>
/// <param name="e">The event arguments.</param>
protected override void HandleApplicationIdle(object sender, EventArgs e)
{
// Toolbar states are refreshed before the base idle handling.
UpdateStateOfAllCommandsOnVisibleToolbars();
base.HandleApplicationIdle(sender, e);
}
protected override void HandleRunStateChanged(object sender, RunStateChangedEventArgs e)
{
// Toolbar states are refreshed as soon as the run state changes, so run and stop buttons do not
// wait for idle.
UpdateStateOfAllCommandsOnVisibleToolbars();
base.HandleRunStateChanged(sender, e);
}
}
}
