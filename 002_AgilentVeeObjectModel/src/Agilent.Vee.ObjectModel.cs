/*
 * Declares the shared contract of an object model for a program editor and runner: event-argument
 * classes, interfaces, enums, GUID constants and empty service-key interfaces, with no behaviour
 * beyond storing values and formatting text. The interfaces form a tree: IApplication exposes an
 * ISolution, which holds IProject items; an ICodeProject adds an ICodeModel, which reaches
 * libraries, functions, global variables and the Main user object. Other interfaces cover commands
 * and command bars, tool windows, the debugger, an HTTP server, status bar, output panes and
 * settings. Change notices use the EventArgs types declared first, each carrying one value or a
 * few strings. IVeeAddin receives an IServiceProvider through which the services are reached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Agilent.Vee.ObjectModel
{
    /// <summary>
    /// Carries the function for IUserFunctionLibrary.LocalLibraryUserFunctionAdded and
    /// LocalLibraryUserFunctionDeleted. The constructor stores its argument without a null check,
    /// so a null function reaches handlers as null.
    /// </summary>
    public sealed class UserFunctionEventArgs : EventArgs
    {
        private IUserFunction m_userFunction;

        public UserFunctionEventArgs(IUserFunction userFunction)
        {
            m_userFunction = userFunction;
        }

        public IUserFunction UserFunction
        {
            get { return m_userFunction; }
        }
    }

    /// <summary>
    /// Carries the library for ICodeModel.LibraryLoaded and LibraryDeleted; read-only after
    /// construction.
    /// </summary>
    public sealed class LibraryEventArgs : EventArgs
    {
        private ILibrary m_library;

        public LibraryEventArgs(ILibrary library)
        {
            m_library = library;
        }

        public ILibrary Library
        {
            get { return m_library; }
        }
    }

    /// <summary>
    /// Shared by the global, context and library variable events, so the value is typed as
    /// IVariable. Handlers that need ParentContext, ParentLibrary or IsDeclared must cast to the
    /// matching derived interface. Unlike most argument classes here it is not sealed.
    /// </summary>
    public class VariableEventArgs : EventArgs
    {
        private IVariable m_variable;

        public VariableEventArgs(IVariable variable)
        {
            m_variable = variable;
        }

        public IVariable Variable
        {
            get { return m_variable; }
        }
    }

    /// <summary>
    /// Holds one flag fixed at construction. No event declared here takes this type. The flag
    /// matches IGlobalVariable.IsDeclared.
    /// </summary>
    public class GlobalVariableEventArgs : EventArgs
    {
        private bool m_isDeclared;

        public GlobalVariableEventArgs(bool isDeclared)
        {
            m_isDeclared = isDeclared;
        }

        public bool IsDeclared
        {
            get { return m_isDeclared; }
        }
    }

    /// <summary>
    /// Used by IContext.ContextVeeObjectAdded and ContextVeeObjectDeleted and by
    /// IVeeObject.VeeObjectTitleChanged. The title event passes the object itself, not the old or
    /// new title, so handlers read Title again.
    /// </summary>
    public sealed class VeeObjectEventArgs : EventArgs
    {
        private IVeeObject m_veeObj;

        public VeeObjectEventArgs(IVeeObject veeObj)
        {
            m_veeObj = veeObj;
        }

        public IVeeObject VeeObject
        {
            get { return m_veeObj; }
        }
    }

    /// <summary>
    /// Raised through ICodeProject.ExecutionModeChanged. The mode has a setter, and every handler
    /// of one event call receives the same instance, so a handler that writes it changes what later
    /// handlers see.
    /// </summary>
    public sealed class ExecutionModeChangedEventArgs : EventArgs
    {
        private ExecutionMode m_execMode;

        public ExecutionModeChangedEventArgs(ExecutionMode execMode)
        {
            m_execMode = execMode;
        }

        public ExecutionMode ExecutionMode
        {
            get { return m_execMode; }
            set { m_execMode = value; }
        }
    }

    /// <summary>
    /// Only SolutionOpened carries data. The other solution events use plain EventArgs, so their
    /// handlers read IApplication.Solution themselves.
    /// </summary>
    public sealed class ApplicationSolutionOpenedEventArgs : EventArgs
    {
        private ISolution m_solution;

        public ApplicationSolutionOpenedEventArgs(ISolution sol)
        {
            m_solution = sol;
        }

        public ISolution Solution
        {
            get { return m_solution; }
        }
    }

    /// <summary>
    /// Describes one incoming request as four strings. The timestamp stays text and is never
    /// parsed. Client name and IP address can be read only through ToString.
    /// </summary>
    public sealed class HttpProcessingWebRequestEventArgs : EventArgs
    {
        private string m_time, m_clientName, m_clientIpAddress, m_url;

        public HttpProcessingWebRequestEventArgs(string timestamp, string clientName, string clientIpAddress, string url)
        {
            m_time = timestamp;
            m_clientName = clientName;
            m_clientIpAddress = clientIpAddress;
            m_url = url;
        }

        public string Timestamp
        {
            get { return m_time; }
            set { m_time = value; }
        }

        public string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }

        public override string ToString()
        {
            string s =
                string.Format(
                    "HttpWebRequest time: {0}, client {1}, ip address {2}, url {3}",
                    m_time, m_clientName, m_clientIpAddress, m_url);

            return s;
        }

    }

    /// <summary>
    /// Stores one string. The property exposes it as Url, while ToString labels the same value
    /// "name".
    /// </summary>
    public sealed class HttpProcessingViewRequestEventArgs : EventArgs
    {
        private string m_name;

        public HttpProcessingViewRequestEventArgs(string name)
        {
            m_name = name;
        }

        /// <summary>
        /// Reads and writes the same field that the constructor fills. Setting it also changes
        /// ToString output.
        /// </summary>
        public string Url
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public override string ToString()
        {
            return string.Format("HttpViewRequest name: {0}", m_name);
        }

    }

    /// <summary>
    /// Carries only the state being entered, not the one left. Handlers that react to a particular
    /// transition must remember the previous RunState themselves.
    /// </summary>
    public sealed class RunStateChangedEventArgs : EventArgs
    {
        private RunState m_newState;

        public RunStateChangedEventArgs(RunState newState)
        {
            m_newState = newState;
        }

        public RunState NewState
        {
            get { return m_newState; }
        }
    }

    /// <summary>
    /// Holds the view, not the model. Reach the underlying IVeeObject through VeeObject.Model.
    /// </summary>
    public sealed class BreakpointEventArgs : EventArgs
    {
        private IVeeObjectView m_veeObject;

        public BreakpointEventArgs(IVeeObjectView veeObject)
        {
            m_veeObject = veeObject;
        }

        public IVeeObjectView VeeObject
        {
            get { return m_veeObject; }
        }
    }

    /// <summary>
    /// Because Internal and VeeObject share one value, comparing SelectionType against either name
    /// matches the same events.
    /// </summary>
    public sealed class SelectionChangedEventArgs : EventArgs
    {
        private SelectionType m_selectionType;

        public SelectionChangedEventArgs(SelectionType selectionType)
        {
            m_selectionType = selectionType;
        }

        public SelectionType SelectionType
        {
            get { return m_selectionType; }
        }

    }

    /// <summary>
    /// The id is compared by value against the ToolWindowId constants to tell which window an event
    /// is about.
    /// </summary>
    public sealed class ToolWindowEventArgs : EventArgs
    {
        private Guid m_toolWindowId;

        public ToolWindowEventArgs(Guid toolWindowId)
        {
            m_toolWindowId = toolWindowId;
        }

        public Guid ToolWindowId
        {
            get { return m_toolWindowId; }
        }
    }

    /// <summary>
    /// Derives from CancelEventArgs for IWindowManager.ToolWindowClosing. Cancel starts false, and
    /// a handler can set it to true.
    /// </summary>
    public sealed class ToolWindowCancelEventArgs : CancelEventArgs
    {
        private Guid m_toolWindowId;

        public ToolWindowCancelEventArgs(Guid toolWindowId)
        {
            m_toolWindowId = toolWindowId;
        }

        public Guid ToolWindowId
        {
            get { return m_toolWindowId; }
        }
    }

    /// <summary>
    /// No explicit values, so members are numbered 0 to 5 in declaration order and
    /// default(ExecutionMode) is VEE3. Inserting or reordering members shifts the integer value of
    /// every later member.
    /// </summary>
    public enum ExecutionMode
    {
        VEE3,
        VEE4,
        VEE5,
        VEE67,
        VEE8,
        VEE85
    }

    /// <summary>
    /// Solution events come as opening/opened and closing/closed pairs. While none is open, what
    /// Solution returns is decided by the implementation, which is not part of this contract.
    /// </summary>
    public interface IApplication
    {
        bool BatchMode { get; }
        string InstallationDirectory { get; }
        string Version { get; }
        ProductEdition ProductEdition { get; }
        ISolution Solution { get; }

        event EventHandler Closing;
        event EventHandler SolutionOpening;
        event EventHandler<ApplicationSolutionOpenedEventArgs> SolutionOpened;
        event EventHandler SolutionClosing;
        event EventHandler SolutionClosed;

    }

    /// <summary>
    /// Every collection is a ReadOnlyCollection, so callers cannot add or remove through it.
    /// Additions and removals are announced by the paired events beside each collection.
    /// </summary>
    public interface ICodeModel
    {
        IUserFunctionLibrary LocalUserFunctionLibrary { get; }
        ReadOnlyCollection<ILibrary> ImportedLibraries { get; }
        event EventHandler<LibraryEventArgs> LibraryLoaded;
        event EventHandler<LibraryEventArgs> LibraryDeleted;
        IMainUserObject Main { get; }
        IProject Project { get; }
        ReadOnlyCollection<IGlobalVariable> GlobalVariables { get; }
        event EventHandler<VariableEventArgs> GlobalVariableAdded;
        event EventHandler<VariableEventArgs> GlobalVariableDeleted;
    }

    /// <summary>
    /// ExecutionMode is settable here, and a change is reported through ExecutionModeChanged.
    /// GetExecutionModeName turns any mode value into its display name, not only the current one.
    /// </summary>
    public interface ICodeProject : IProject
    {
        ExecutionMode ExecutionMode { get; set; }
        string GetExecutionModeName(ExecutionMode executionMode);
        event EventHandler<ExecutionModeChangedEventArgs> ExecutionModeChanged;

        ICodeModel CodeModel { get; }

    }

    /// <summary>
    /// Colors are passed as separate r, g, b integers plus an index, rather than as Color values.
    /// Changed devices are read by position: GetChangedCount gives the count, and the two ...At
    /// methods take an index into that same set.
    /// </summary>
    public interface IColorCodingSettings
    {
        void Import();
        void Export();
        bool Change();
        bool IsCCTreeViewInitialized();
        void SetInitialized(bool bInit);
        void Clear();
        void Reset();
        void AddNode(string name, string parentName, string colorName, int cIndex, int r, int g, int b);
        void SetSelectedColor(string name, int index, int r, int g, int b);
        void SetDeviceColor(string name, string colorName, int index, int r, int g, int b);
        int GetChangedCount();
        string GetChangedDeviceNameAt(int ndx);
        int GetChangedDeviceColorIndexAt(int ndx);

        void WriteColorCoding(string deviceName, string colorValue);
    }

    /// <summary>
    /// Collections and RaiseCommand look commands up by FullName, so FullName is the identifying
    /// key. UpdatingState takes a CancelEventHandler, letting a handler set Cancel during
    /// UpdateState. The settable properties notify through INotifyPropertyChanged.
    /// </summary>
    public interface ICommand : INotifyPropertyChanged
    {
        string Category { get; }
        string Name { get; }
        string FullName { get; }
        string Caption { get; set; }
        string ToolTipText { get; set; }
        bool ToolTipEnabled { get; set; }
        bool Enabled { get; set; }
        Image Image { get; set; }
        Keys KeyBinding { get; set; }
        void UpdateState();
        event CancelEventHandler UpdatingState;
        event EventHandler UpdatedState;
    }

    /// <summary>
    /// A bar holds links, not commands, so one command can sit on several bars. UpdateLayout
    /// applies changes made to CommandLinks.
    /// </summary>
    public interface ICommandBar
    {
        string Name { get; }
        ICommandLinkCollection CommandLinks { get; }
        void UpdateLayout();
    }

    /// <summary>
    /// Entry point for the command system. RaiseCommand uses the same full-name key as
    /// ICommandCollection's string indexer.
    /// </summary>
    public interface ICommandBarManager
    {
        ICommandCollection Commands { get; }
        ICommandBarMenuBar MainMenuBar { get; }
        ICommandBarToolBarCollection Toolbars { get; }
        ICommandContextMenuCollection ContextMenus { get; }
        bool CustomizeEnabled { get; set; }
        void RaiseCommand(string fullName);
    }

    public interface ICommandBarToolBar : ICommandBar
    {
        string Text { get; set; }
        bool HasOptionsButton { get; set; }
        bool Visible { get; set; }

        /// <summary>
        /// Placement needs a position plus a row and column. requiresNewRow asks for a fresh row
        /// instead of sharing the given one.
        /// </summary>
        void DockTo(ToolBarDockPosition dockPosition, int dockedRow, int dockedColumn, bool requiresNewRow);
    }

    /// <summary>
    /// Toolbars are keyed by name. RemoveToolBar returns the bar it removed.
    /// </summary>
    public interface ICommandBarToolBarCollection : IEnumerable<ICommandBarToolBar>
    {
        ICommandBarToolBar this[string name] { get; }
        ICommandBarToolBar AddToolBar(string name);
        ICommandBarToolBar RemoveToolBar(string name);
    }

    /// <summary>
    /// Executing takes a CancelEventHandler, so a handler can cancel a run by setting Cancel.
    /// Executed follows a run. Checked matters only when Checkable is set.
    /// </summary>
    public interface ICommandButton : ICommand, INotifyPropertyChanged
    {
        bool Checkable { get; set; }
        bool Checked { get; set; }
        void Execute();

        event CancelEventHandler Executing;
        event EventHandler Executed;
    }

    /// <summary>
    /// Commands can be reached by index or by full name. The Add overloads build a command from
    /// category, name and caption, optionally with execute or update handlers. The ICommandButton
    /// overload adds an existing instance.
    /// </summary>
    public interface ICommandCollection : IEnumerable<ICommand>
    {
        int Count { get; }
        bool Contains(string commandFullName);
        int IndexOf(string commandFullName);
        void Remove(ICommand command);
        void RemoveAt(int index);
        ICommand this[int index] { get; }
        ICommand this[string fullName] { get; }
        ICommandPopupButton AddPopupButtonCommand(string category, string name, string caption);
        ICommandPopupButton AddPopupButtonCommand(string category, string name, string caption, EventHandler updateHandler);
        ICommandExpanderButton AddExpanderButtonCommand(string category, string name, string caption);
        ICommandExpanderButton AddExpanderButtonCommand(string category, string name, string caption, EventHandler updateHandler);
        void AddButtonCommand(ICommandButton buttonCommand);
        ICommandButton AddButtonCommand(string category, string name, string caption, EventHandler executeHandler);
        ICommandButton AddButtonCommand(string category, string name, string caption, bool checkable, EventHandler executeHandler);
        ICommandButton AddButtonCommand(string category, string name, string caption, bool checkable, EventHandler executeHandler, EventHandler updateHandler);
    }

    /// <summary>
    /// Shows the menu for a given owner control at a given point.
    /// </summary>
    public interface ICommandContextMenu
    {
        string Name { get; }
        ICommandLinkCollection CommandLinks { get; }
        void Show(Control ownerControl, Point point);
    }

    /// <summary>
    /// AddContextMenu takes the manager as an argument, so a menu is tied to the manager passed in.
    /// </summary>
    public interface ICommandContextMenuCollection : IEnumerable<ICommandContextMenu>
    {
        ICommandContextMenu this[string name] { get; }
        ICommandContextMenu AddContextMenu(string name, ICommandBarManager commandBarManager);
    }

    /// <summary>
    /// An expander holds its own CommandLinks, so links can nest.
    /// </summary>
    public interface ICommandExpanderButton : ICommand, INotifyPropertyChanged
    {
        ICommandLinkCollection CommandLinks { get; }
    }

    /// <summary>
    /// Visible and BeginGroup belong to the link, not the command. The same command can be shown in
    /// one place and hidden in another.
    /// </summary>
    public interface ICommandLink
    {
        bool Visible { get; set; }
        bool BeginGroup { get; set; }

        ICommand Command { get; }
    }

    /// <summary>
    /// Add methods append; Insert methods place at an index. The typed variants return the matching
    /// link interface, so no cast is needed.
    /// </summary>
    public interface ICommandLinkCollection : IEnumerable<ICommandLink>
    {
        int Count { get; }
        bool Contains(string commandFullName);
        int IndexOf(string commandFullName);
        void Remove(ICommandLink commandLink);
        void RemoveAt(int index);
        ICommandLink this[int index] { get; }
        ICommandLink this[string commandFullName] { get; }
        ICommandLink AddCommandLink(ICommand command);
        ICommandLinkButton AddButtonCommandLink(ICommandButton buttonCommand);
        ICommandLinkPopupButton AddPopupButtonCommandLink(ICommandPopupButton popupButtonCommand);
        ICommandLinkExpanderButton AddExpanderButtonCommandLink(ICommandExpanderButton expanderButtonCommand);
        ICommandLink InsertCommandLink(int index, ICommand command);
        ICommandLinkButton InsertButtonCommandLink(int index, ICommandButton buttonCommand);
        ICommandLinkPopupButton InsertPopupButtonCommandLink(int index, ICommandPopupButton popupButtonCommand);
        ICommandLinkExpanderButton InsertExpanderButtonCommandLink(int index, ICommandExpanderButton expanderButtonCommand);
    }

    /// <summary>
    /// A popup link holds its own nested links.
    /// </summary>
    public interface ICommandLinkPopupButton : ICommandLink
    {
        ICommandLinkCollection CommandLinks { get; }
    }

    /// <summary>
    /// A context contains objects and its own variables, and is itself an IVeeObject, so contexts
    /// nest. IsSecured is read-only here.
    /// </summary>
    public interface IContext : IVeeObject
    {
        ReadOnlyCollection<IVeeObject> VeeObjects { get; }
        event EventHandler<VeeObjectEventArgs> ContextVeeObjectAdded;
        event EventHandler<VeeObjectEventArgs> ContextVeeObjectDeleted;
        ReadOnlyCollection<IContextVariable> ContextVariables { get; }
        event EventHandler<VariableEventArgs> ContextVariableAdded;
        event EventHandler<VariableEventArgs> ContextVariableDeleted;
        bool IsSecured { get; }
        IContextWindow ContextWindow { get; }
    }

    public interface IContextVariable : IVariable
    {
        IContext ParentContext { get; }
    }

    public interface IContextWindow : IVeeView
    {
        IContext Model { get; }
    }

    /// <summary>
    /// Step() takes no StepType, while Step(StepType) picks Over, Into or Out. RunState can be read
    /// at any time; RunStateChanged reports each new value.
    /// </summary>
    public interface IDebugger
    {
        bool DebugEnabled { get; }
        bool BreakpointsEnabled { get; set; }

        RunState RunState { get; }

        void Run();
        void Pause();
        void Step();
        void Step(StepType stepType);
        void Stop();

        event EventHandler<BreakpointEventArgs> BreakpointHit;
        event EventHandler<RunStateChangedEventArgs> RunStateChanged;

    }

    /// <summary>
    /// Three Is... flags describe the function kind. IUserFunction, ICompiledFunction and
    /// IRemoteFunction are the typed forms.
    /// </summary>
    public interface IFunction
    {
        ILibrary ParentLibrary { get; }
        bool IsUserFunction { get; }
        bool IsCompiledFunction { get; }
        bool IsRemoteFunction { get; }

        string Name { get; }
        string CallingName { get; }
        string CallingNameWithInputParameters { get; }
    }

    /// <summary>
    /// IsDeclared separates the two marker subtypes, IDeclaredGlobalVariable and
    /// IUndeclaredGlobalVariable.
    /// </summary>
    public interface IGlobalVariable : IVariable
    {
        ICodeModel CodeModel { get; }
        bool IsDeclared { get; }
    }

    /// <summary>
    /// Start takes the port, and PortNumber reads it back. The settable ISynchronizeInvoke is the
    /// standard .NET hook for running event handlers on another thread, such as a UI thread.
    /// </summary>
    public interface IHttpServer
    {
        bool Enabled { get; }
        int PortNumber { get; }
        string RootDirectory { get; }
        ISynchronizeInvoke SynchronizingObject { get; set; }
        double Timeout { get; set; }

        void Start(int portNumber);
        void Stop();

        event EventHandler Started;
        event EventHandler Stopped;
        event EventHandler ErrorOccurred;
        event EventHandler<HttpProcessingWebRequestEventArgs> ProcessingWebRequest;
        event EventHandler<HttpProcessingViewRequestEventArgs> ProcessingViewRequest;
        event EventHandler ProcessedViewRequest;

    }

    public interface IIdleProcessor
    {
        event EventHandler Idle;
    }

    /// <summary>
    /// Functions is read-only. The Is... flags name the library kind matching ILibrary's three
    /// derived interfaces.
    /// </summary>
    public interface ILibrary
    {
        ICodeModel CodeModel { get; }
        string Name { get; }
        bool IsUserFunctionLibrary { get; }
        bool IsCompiledFunctionLibrary { get; }
        bool IsRemoteFunctionLibrary { get; }
        ReadOnlyCollection<IFunction> Functions { get; }
    }

    public interface ILibraryVariable : IVariable
    {
        IUserFunctionLibrary ParentLibrary { get; }
    }

    /// <summary>
    /// Entries take a control name, a selector name and one or two execution arguments. RemoveAll
    /// empties the list.
    /// </summary>
    public interface IMruControls
    {
        void Add(string controlname, string selectorName, string execArg);
        void Add(string controlname, string selectorName, string execArg, string execArg2);
        void RemoveAll();
    }

    /// <summary>
    /// Enumerable as file names, with Count and an integer indexer. The Add overload with isMerge
    /// records an extra flag per entry.
    /// </summary>
    public interface IMruFiles : IEnumerable<string>
    {
        int Count { get; }
        string this[int index] { get; }
        bool Contains(string filename);
        void Add(string filename);
        void Add(string filename, bool isMerge);
        void Remove(string filename);
    }

    /// <summary>
    /// Derives from ArgumentException, so catch blocks for ArgumentException also catch it. The
    /// protected SerializationInfo constructor is the one .NET Framework serialization uses to
    /// rebuild a [Serializable] exception.
    /// </summary>
    [Serializable]
    public class OutputWindowPaneRemovalException : ArgumentException
	{
		/// <summary>
		/// The message comes from the base ArgumentException default.
		/// </summary>
		public OutputWindowPaneRemovalException()
		{
		}

		public OutputWindowPaneRemovalException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Arguments are message, then paramName, the ArgumentException order.
		/// ArgumentNullException takes them the other way round.
		/// </summary>
		public OutputWindowPaneRemovalException(string message, string paramName) : base(message, paramName)
		{
		}

		public OutputWindowPaneRemovalException(string message, Exception inner) : base(message, inner)
		{
		}

		public OutputWindowPaneRemovalException(string message, string paramName, Exception inner) : base (message, paramName, inner)
		{
		}

		protected OutputWindowPaneRemovalException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

    /// <summary>
    /// Panes are addressed by name string; OutputWindowPaneName holds the two built-in names.
    /// </summary>
    public interface IOutputWindow
    {
        IOutputWindowPane CreatePane(string name);
        IOutputWindowPane GetActivePane();
        IOutputWindowPane GetPane(string name);
        void ShowPane(string name);
        void RemovePane(string name);
        void ClearAllPanes();
    }

    /// <summary>
    /// Plain string constants, so pane lookups with a mistyped literal fail quietly instead of at
    /// compile time.
    /// </summary>
    public static class OutputWindowPaneName
    {
        public const string General = "General";
        public const string Debug = "Debug";
    }

    public interface IOutputWindowPane
    {
        string Name { get; }
        void Clear();
        void Write(string text);
        void WriteLine(string text);
    }

    public enum ProductEdition
    {
        VeePro,
        VeeRun,
        Express,
        VeeStudent
    }

    public interface IProject
    {
        ISourceFile SourceFile { get; }
        ISolution Solution { get; }
    }

    public interface IRemoteFunction : IFunction
    {
        string Description { get; }
    }

    /// <summary>
    /// Eleven members with no explicit values, numbered 0 to 10, so default(RunState) is Stopped.
    /// </summary>
    public enum RunState
    {
        Stopped,
        Running,
        Paused,
        Errored,
        Ready,
        Reset,
        Unknown,
        Init,
        Agent_Init,
        Agent_StartExec,
        Persona_Running
    }

    /// <summary>
    /// Internal is the properties window's name for the selected program objects, which the
    /// selection service hands out as VeeObject: one value under two names.
    /// </summary>
    public enum SelectionType
    {
        VeeObject,
        Text,
        Transaction,
        NothingSelected,
        /// <summary>
        /// Because two names share value 0, ToString and Enum.GetName on that value may return
        /// either name, and a switch cannot list both as case labels.
        /// </summary>
        Internal = VeeObject
    }

    /// <summary>
    /// Modified is writable, so callers can mark the solution changed or clean.
    /// </summary>
    public interface ISolution
    {
        bool Modified { get; set; }
        string Name { get; }
        ReadOnlyCollection<IProject> Projects { get; }
        IProject ActiveProject { get; }
    }

    public interface ISourceFile
    {
        string FileName { get; }
    }

    public enum StatusBarMessageImportance
    {
        Normal,
        Important,
        Critical
    }

    /// <summary>
    /// WriteStatus overloads add an importance and a display time in milliseconds.
    /// WriteStatusAfterDelay instead waits before showing the text.
    /// </summary>
    public interface IStatusBar
    {
        string CurrentStatusMessage { get; }
        bool ProgressBarVisible { get; set; }
        bool LocationPanelVisible { get; set; }
        bool SizePanelVisible { get; set; }
        bool StatusMessageUpdatesEnabled { get; set; }
        bool Visible { get; set; }
        void UpdateLocationPanel(int left, int top);
        void UpdateSizePanel(int width, int height);
        void UpdateProgress(int percentComplete);
        void WriteStatus(string message);
        void WriteStatus(string message, StatusBarMessageImportance importance);
        void WriteStatus(string message, StatusBarMessageImportance importance, int millisecondsToDisplay);
        void WriteStatusAfterDelay(string message, StatusBarMessageImportance importance, int millisecondsToDelay);
    }

    public enum StepType
    {
        Over,
        Into,
        Out
    }

    public enum ToolBarDockPosition
    {
        Floating,
        Top,
        Left,
        Bottom,
        Right
    }

    /// <summary>
    /// DockTo takes a target Guid: ToolWindowDockTarget.MdiInterface or another window's Id.
    /// Activate(bool) controls whether focus moves.
    /// </summary>
    public interface IToolWindow
    {
        string Caption { get; set; }
        Guid Id { get; }
        Point FloatingLocation { get; set; }
        Size FloatingSize { get; set; }
        Image Image { get; set; }
        ToolWindowState State { get; }
        bool Active { get; }
        void Activate();
        void Activate(bool setFocus);
        void AutoHide();
        void Close();
        void DockTo(Guid dockTargetId, ToolWindowDockPosition dockPosition);
        void Undock();
    }

    /// <summary>
    /// Guid cannot be const in C#, so these are static readonly and are compared by value.
    /// </summary>
    public static class ToolWindowDockTarget
    {
        public static readonly Guid MdiInterface = new Guid("2624A810-2D9D-489f-AE02-F509E78BE255");
    }

    /// <summary>
    /// Each id is the key for IWindowManager.CreateToolWindow, GetToolWindow and ToolWindowExists
    /// and for ToolWindowEventArgs. Values must stay distinct, or two windows would answer to one
    /// id.
    /// </summary>
    public static class ToolWindowId
    {
        public static readonly Guid OutputWindow = new Guid("95F543A8-9904-4ec3-9F82-225147F13270");
        public static readonly Guid ProgramExplorerWindow = new Guid("48E902BC-7DC9-438c-AD76-258E315F4A88");
        public static readonly Guid PropertyGridWindow = new Guid("4960DDD9-8F74-4d1f-973E-D5C85904DA95");
        public static readonly Guid InstrumentManagerWindow = new Guid("2C22F802-EF21-4273-A555-1CA953F4DB71");
        public static readonly Guid FindResultsWindow = new Guid("A6606018-59DB-4f15-BA8E-01B94ADFFB78");
        public static readonly Guid CallStackWindow = new Guid("ECCAFB5C-89FC-474b-94DF-3A216440D7B3");
		public static readonly Guid ProfilerWindow = new Guid("D28F6935-9244-4394-AC9E-8A0E85D7BC06");
	    public static readonly Guid DockableMiniMapWindow = new Guid("F3594C8D-664C-4cb9-9D5F-C77CD8062148");
        public static readonly Guid WatchWindow = new Guid("8003C65C-37FF-4103-BA56-D64A3A36F6E9");
        public static readonly Guid GlobalWatchWindow = new Guid("D5C63DEC-DA4B-429e-AD4E-E360BD85887C");
        public static readonly Guid LocalWatchWindow = new Guid("75CE4C20-E94D-4753-80CD-9EDCA6C7FCA3");
        public static readonly Guid TerminalWatchWindow = new Guid("76A8F048-1CA6-4e9c-A0C2-6C9453E36077");
        public static readonly Guid VariableWatchWindow = new Guid("742481E9-E153-4f73-8F69-87263C65721D");
        public static readonly Guid FOBWindow = new Guid("8D7FF8C4-4B36-4bd4-9D5E-1C749837BBE5");
    }

    /// <summary>
    /// ReadOnlyCollection wraps the given list without copying it, so later changes to that list
    /// show through. A null list throws ArgumentNullException.
    /// </summary>
    public class ToolWindowCollection : ReadOnlyCollection<IToolWindow>
    {
        public ToolWindowCollection(IList<IToolWindow> toolWindows) : base(toolWindows) { }
    }

    public enum ToolWindowDockPosition
    {
        None,
        Attach,
        LeftInner,
        TopInner,
        RightInner,
        BottomInner,
        LeftOuter,
        TopOuter,
        RightOuter,
        BottomOuter
    }

    public enum ToolWindowState
    {
        AutoHide,
        DockableInsideHost,
        DockableOutsideHost,
        Floating,
        TabbedDocument,
        DockedLeft,
        DockedRight,
        Closed
    }

    /// <summary>
    /// GetSelectedItems filters by SelectionType. Passing Internal is the same as passing
    /// VeeObject.
    /// </summary>
    public interface ITrackSelection
    {
        event EventHandler<SelectionChangedEventArgs> SelectionChanged;
        int CountSelectedVeeViews();
        ReadOnlyCollection<IVeeSelectedItem> GetSelectedItems(SelectionType type);
        ReadOnlyCollection<IVeeView> GetSelectableVeeViews();
    }

    /// <summary>
    /// Combines a context, whose contents it holds, with a callable function. IsImported tells
    /// apart functions brought in from other libraries.
    /// </summary>
    public interface IUserFunction : IContext, IVeeObject, IFunction
    {
        bool IsImported { get; }
    }

    public interface IUserFunctionLibrary : ILibrary
    {
        bool IsImported { get; }
        bool IsSecured { get; }
        event EventHandler<UserFunctionEventArgs> LocalLibraryUserFunctionAdded;
        event EventHandler<UserFunctionEventArgs> LocalLibraryUserFunctionDeleted;
        ReadOnlyCollection<ILibraryVariable> LibraryVariables { get; }
        event EventHandler<VariableEventArgs> LibraryVariableAdded;
        event EventHandler<VariableEventArgs> LibraryVariableDeleted;
    }

    /// <summary>
    /// Read&lt;T&gt;(name) has no fallback. Call SettingExists first, or use the overload with
    /// defaultValue. Write changes values, and Save is a separate call.
    /// </summary>
    public interface IUserSettings
    {
        T Read<T>(string name);
        T Read<T>(string name, T defaultValue);
        void Write<T>(string name, T value);
        void Reset();
        void Save();
        bool SettingExists(string name);
    }

    /// <summary>
    /// Dimension is an int alongside Scope and Type. ViewVariable asks the host to display the
    /// variable.
    /// </summary>
    public interface IVariable
    {
        string Name { get; }
        VariableScope Scope { get; }
        VariableType Type { get; }
        int Dimension { get; }
        void ViewVariable();
    }

    /// <summary>
    /// The host hands an IServiceProvider to OnConnection. GetService takes a Type, so services are
    /// looked up by typeof of a key.
    /// </summary>
    public interface IVeeAddin
    {
        void OnConnection(IServiceProvider serviceProvider);
        void OnDisconnection();
    }

    public interface IVeeObject
    {
        ICodeModel CodeModel { get; }
        string Title { get; }
        string FullName { get; }
        string DeviceName { get; }
        IContext Parent { get; }
        string Description { get; }
        void MakeVisible();
        event EventHandler<VeeObjectEventArgs> VeeObjectTitleChanged;
    }

    /// <summary>
    /// ObjectNames lists valid names for the by-name methods. GetSerializedObjectByName returns
    /// text in the form CreateObjectWithUserPlacement accepts.
    /// </summary>
    public interface IVeeObjectFactory
    {
        ReadOnlyCollection<string> ObjectNames { get; }
        string GetSerializedObjectByName(string objectName);
        void CreateObjectWithUserPlacement(string serializedVeeObject);
        void CreateObjectByNameWithUserPlacement(string objectName);
    }

    public interface IVeeObjectView : IVeeView
    {
        IVeeObject Model { get; }
    }

    public interface IVeeSelectedItem
    {
        SelectionType Type { get; }
        IVeeView VeeView { get; }
    }

    public interface IVeeView
    {
        string FullName { get; }
    }

    /// <summary>
    /// CreateToolWindow hosts a caller-supplied Control under a Guid id. ToolWindowExists lets
    /// callers check an id before GetToolWindow.
    /// </summary>
    public interface IWindowManager
    {
        IntPtr ApplicationWindowHandle { get; }
        ToolWindowCollection ToolWindows { get; }
        IToolWindow CreateToolWindow(Guid id, Control childControl, string caption, Image image);
        IToolWindow GetToolWindow(Guid id);
        bool ToolWindowExists(Guid id);
        event EventHandler<ToolWindowEventArgs> ToolWindowInitializing;
        event EventHandler<ToolWindowEventArgs> ToolWindowActivated;
        event EventHandler<ToolWindowEventArgs> ToolWindowActivating;
        event EventHandler<ToolWindowCancelEventArgs> ToolWindowClosing;
        event EventHandler<ToolWindowEventArgs> ToolWindowClosed;
        event EventHandler ToolWindowLayoutInitialized;
    }

    /// <summary>
    /// Numbering starts at 1, so default(VariableScope), which is 0, is not a named member. An
    /// unset field of this type matches no scope.
    /// </summary>
    public enum VariableScope
    {
        LocalToContext = 1,
        LocalToLibrary = 2,
        Global = 3
    }

    /// <summary>
    /// Values are explicit and have gaps, so they cannot be used as array indices. Real32 is
    /// numerically above Real64, so sorting by value differs from declaration order.
    /// </summary>
    public enum VariableType
    {
        Any = 0,
        Text = 1,
        Enum = 2,
        UInt8 = 10,
        UInt16 = 13,
        Int16 = 14,
        Int32 = 15,
        Int64 = 16,
        Real32 = 22,
        Real64 = 21,
        Complex = 31,
        PComplex = 33,
        Coord = 40,
        Waveform = 50,
        Spectrum = 51,
        Record = 60,
        ID = 100,
        Object = 200,
        Library = 201,
        Variant = 202,
        VDC = 997,
        DTVEEdata = 998,
        NIL = 999
    }

    /// <summary>
    /// Marker interface with no members. It only lets code test a context's kind with is or as.
    /// </summary>
    public interface IUserObject : IContext
    {
    }

    public interface IMainUserObject : IUserObject
    {
    }

    public interface ICompiledFunction : IFunction
    {
    }

    public interface ICompiledFunctionLibrary : ILibrary
    {
    }

    public interface IRemoteFunctionLibrary : ILibrary
    {
    }

    public interface IDeclaredGlobalVariable : IGlobalVariable
    {
    }

    public interface IUndeclaredGlobalVariable : IGlobalVariable
    {
    }

    public interface IApplicationProject : ICodeProject
    {
    }

    /// <summary>
    /// Adds Visible to the menu bar, a property the base ICommandBar lacks.
    /// </summary>
    public interface ICommandBarMenuBar : ICommandBar
    {
        bool Visible { get; set; }
    }

    public interface ICommandPopupButton : ICommand, INotifyPropertyChanged
    {
    }

    public interface ICommandLinkButton : ICommandLink
    {
    }

    public interface ICommandLinkExpanderButton : ICommandLink
    {
    }

    #region Service keys

    // Empty marker interfaces: ServiceManager registers and looks up each service under the
    // typeof() of its key, and the implementing classes list the key beside MarshalByRefObject.
    public interface SApplication { }
    /// <summary>
    /// Having no members, these keys carry identity only: a same-named interface in another
    /// namespace is a different type and a different key.
    /// </summary>
    public interface SColorCodingSettings { }
    public interface SCommandBarManager { }
    public interface SDebugger { }
    public interface SHttpServer { }
    public interface SIdleProcessor { }
    public interface SMruActiveXControls { }
    public interface SMruBuiltInDotNetControls { }
    public interface SMruDotNetControls { }
    public interface SMruFiles { }
    public interface SMruManagedVeeObjects { }
    public interface SOutputWindow { }
    public interface SStatusBar { }
    public interface STrackSelection { }
    public interface SUserSettings { }
    public interface SVeeObjectFactory { }
    public interface SWindowManager { }

    #endregion
}
