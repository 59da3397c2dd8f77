/*
 * Builds and drives the IDE's status bar: a progress bar, a stretching status line and indicator
 * panels for location, size, run state, execution mode, profiler, modification and the web server.
 * The constructor creates the panels and subscribes to events from the web server, debugger, idle
 * processor and application, and each handler routes to an Update method that restyles one panel,
 * invalidates it and repaints the bar. Status line text flows through WriteStatusImpl. One
 * WinForms timer is shared by temporary writes and delayed writes, and while it runs, plain writes
 * are dropped. Profiler and modified state come from no event, so they are re-read on every idle
 * pass.
 */
using System;
using System.Collections.Generic;
using ActiproSoftware.UIStudio.Bar;
using Agilent.Vee.ObjectModel;
using DrawingSize = System.Drawing.SizeF;
using DrawingImage = System.Drawing.Image;
using DrawingColor = System.Drawing.Color;
using DrawingFont = System.Drawing.Font;
using DrawingPoint = System.Drawing.Point;
using DrawingBitmap = System.Drawing.Bitmap;
using DrawingGraphics = System.Drawing.Graphics;
using WinFormsTimer = System.Windows.Forms.Timer;
using PanelBorder = ActiproSoftware.Drawing.SimpleBorder;
using SolidFill = ActiproSoftware.Drawing.SolidColorBackgroundFill;
using SimpleBorderStyle = ActiproSoftware.Drawing.SimpleBorderStyle;
using WinMathStuff = System.Math;

namespace Agilent.Vee.Ide.Services {
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another AppDomain reach this instance
    /// through a proxy. Every interface member is implemented explicitly except Visible.
    /// </summary>
    internal class VeeStatusBar
        : MarshalByRefObject, SStatusBar, IStatusBar {
        #region Fields

        /// <summary>
        /// The bar that owns every panel below. Its Update call after each panel change forces the
        /// repaint at once.
        /// </summary>
        private StatusBar m_statusBar;
        private IApplication m_application;
        private ISolution m_solution;
        /// <summary>
        /// Shared by WriteStatus with a display time and by WriteStatusAfterDelay. Enabled being
        /// true means one of them is pending, and m_delayedMessage tells which.
        /// </summary>
        private WinFormsTimer m_timer;
        /// <summary>
        /// Holds the last requested message and importance even while updates are disabled, so the
        /// newest text can be shown when they are enabled again.
        /// </summary>
        private string m_currentStatusMessage;
        /// <summary>
        /// Non-null only while a delayed write is waiting for the timer tick. Clearing it cancels
        /// that write.
        /// </summary>
        private string m_delayedMessage;
        /// <summary>
        /// When false, WriteStatusImpl records the request but leaves the status line as it is.
        /// </summary>
        private bool m_statusMessageUpdatesEnabled;
        private StatusBarMessageImportance m_delayedMessageImportance;
        private StatusBarMessageImportance m_currentStatusBarMessageImportance;
        /// <summary>
        /// Importance whose colors were last applied to the status line. Colors are restyled only
        /// when a new importance differs from it.
        /// </summary>
        private StatusBarMessageImportance m_lastStatusBarMessageImportanceDisplayed;
        private StatusBarProgressBarPanel m_progressBarPanel;
        private StatusBarLabelPanel m_statusLinePanel;
        private StatusBarLabelPanel m_locationIndicatorPanel;
        private StatusBarLabelPanel m_sizingIndicatorPanel;
        private StatusBarLabelPanel m_runstateIndicatorPanel;
        private StatusBarLabelPanel m_execModeIndicatorPanel;
        private StatusBarLabelPanel m_profilerIndicatorPanel;
        private StatusBarLabelPanel m_modifiedIndicatorPanel;
        private StatusBarLabelPanel m_httpIndicatorPanel;

        private enum HttpServerState {
            Enabled, Disabled, Errored, Active
        }
        #endregion

        #region Constructor

        public VeeStatusBar(
            StatusBar statusBar,
            IIdleProcessor idleProcessor,
            IApplication application,
            IHttpServer httpServer,
            IDebugger debugger ) {
            
            // Web server events map one-to-one onto HttpServerState values: Started and
            // ProcessedViewRequest to Enabled, Stopped to Disabled, ErrorOccurred to Errored and
            // ProcessingViewRequest to Active.
            httpServer.Started += new EventHandler(HandleWebServerStarted);
            httpServer.Stopped += new EventHandler(HandleWebServerStopped);
            httpServer.ErrorOccurred += new EventHandler(HandleWebServerErrorOccurred);
            httpServer.ProcessingViewRequest += new EventHandler<HttpProcessingViewRequestEventArgs>(HandleWebServerProcessingViewRequest);
            httpServer.ProcessedViewRequest += new EventHandler(HandleWebServerProcessedViewRequest);

            debugger.RunStateChanged += new EventHandler<RunStateChangedEventArgs>(HandleRunStateChanged);

            // Kept in a local because its default panel font is used below to measure the
            // execution mode panel's width.
            VisualStudio2005StatusBarRenderer barRenderer = new VisualStudio2005StatusBarRenderer();
            m_statusBar = statusBar;
            m_statusBar.Renderer = barRenderer;

            idleProcessor.Idle += new EventHandler(HandleIdle);
            m_statusBar.StatusBarPanelClick += new StatusBarPanelMouseEventHandler(HandleStatusBarStatusBarPanelClick);

            m_application = application;
            m_application.SolutionClosed += new EventHandler(HandleSolutionClosed);
            m_application.SolutionOpened += new EventHandler<ApplicationSolutionOpenedEventArgs>(HandleSolutionOpened);
            // Runs the Solution setter so the active project's execution mode event is hooked.
            // m_solution is still null here, so a null application solution returns early.
            Solution = m_application.Solution;

            m_timer = new WinFormsTimer();
            m_timer.Tick += new EventHandler(HandleTimerTick);
            m_currentStatusBarMessageImportance = StatusBarMessageImportance.Normal;
            m_statusMessageUpdatesEnabled = true;
            m_progressBarPanel = new StatusBarProgressBarPanel();
            // Width 150 and step 5 are fixed. Only Value is changed later, through UpdateProgress.
            m_progressBarPanel.Step = 5;
            m_progressBarPanel.Visible = false;
            m_progressBarPanel.Width = 150;

            m_statusLinePanel = new StatusBarLabelPanel();
            m_statusLinePanel.LinkBehavior = StatusBarLabelPanelLinkBehavior.LinkOnClick;
            // Spring makes the status line take whatever width the fixed and content-sized panels
            // leave over.
            m_statusLinePanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;

            // One border instance is shared by every indicator panel.
            PanelBorder borderStyle = new PanelBorder(SimpleBorderStyle.Etched, System.Drawing.SystemColors.ControlDark);
            m_locationIndicatorPanel = new StatusBarLabelPanel();
            m_locationIndicatorPanel.Border = borderStyle;
            m_locationIndicatorPanel.LinkBehavior = StatusBarLabelPanelLinkBehavior.LinkOnClick;
            m_locationIndicatorPanel.Visible = false;
            DrawingBitmap locationIndicator = global::Agilent.Vee.Ide.Properties.Resources.bmpLocationIndicator;
            // Magenta pixels in the resource bitmap become transparent. The run state images in
            // UpdateRunStatePanel are treated the same way.
            locationIndicator.MakeTransparent(DrawingColor.Magenta);
            m_locationIndicatorPanel.Image = locationIndicator;
            // Location and size panels start hidden. Callers show them through
            // LocationPanelVisible and SizePanelVisible and fill their text through
            // UpdateLocationPanel and UpdateSizePanel.
            m_locationIndicatorPanel.ImageSizeToFit = false;
            m_locationIndicatorPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            m_sizingIndicatorPanel = new StatusBarLabelPanel();
            m_sizingIndicatorPanel.Border = borderStyle;
            m_sizingIndicatorPanel.LinkBehavior = StatusBarLabelPanelLinkBehavior.LinkOnClick;
            m_sizingIndicatorPanel.Visible = false;
            DrawingBitmap sizingIndicator = global::Agilent.Vee.Ide.Properties.Resources.bmpSizingIndicator;
            sizingIndicator.MakeTransparent(DrawingColor.Magenta);
            m_sizingIndicatorPanel.Image = sizingIndicator;
            m_sizingIndicatorPanel.ImageSizeToFit = false;
            m_sizingIndicatorPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

            m_runstateIndicatorPanel = new StatusBarLabelPanel();
            m_runstateIndicatorPanel.Border = borderStyle;
            m_runstateIndicatorPanel.LinkBehavior = StatusBarLabelPanelLinkBehavior.LinkOnClick;
            // Hidden until UpdateRunStatePanel receives Running.
            m_runstateIndicatorPanel.Visible = false;
            m_runstateIndicatorPanel.ImageSizeToFit = false;
            m_runstateIndicatorPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

            m_execModeIndicatorPanel = new StatusBarLabelPanel();
            m_execModeIndicatorPanel.Border = borderStyle;
            m_execModeIndicatorPanel.LinkBehavior = StatusBarLabelPanelLinkBehavior.LinkOnClick;
            m_execModeIndicatorPanel.Text = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ExecModeLabel;
            // The execution mode panel gets a fixed width instead of Contents sizing. It is
            // measured from the label plus a fixed sample suffix, so later mode names up to that
            // length fit without the panel resizing.
            DrawingFont measurementFont = barRenderer.StatusBarPanelDefaultFont;
            using ( DrawingGraphics g = m_statusBar.CreateGraphics() ) {
                DrawingSize stringSize = g.MeasureString(
                    global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ExecModeLabel + " VEE6&7",
                    measurementFont );

                // Ceiling rounds up so the text is not clipped: a measured width of 87.3 becomes
                // 88 pixels.
                m_execModeIndicatorPanel.Width = (int) WinMathStuff.Ceiling( stringSize.Width );
            }

            m_profilerIndicatorPanel = new StatusBarLabelPanel();
            m_profilerIndicatorPanel.Border = borderStyle;
            m_profilerIndicatorPanel.LinkBehavior = StatusBarLabelPanelLinkBehavior.LinkOnClick;
            m_profilerIndicatorPanel.Text = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ProfLabel;
            // Profiler, modified and web server panels start disabled. The idle handler and the
            // web server events enable them later.
            m_profilerIndicatorPanel.Enabled = false;
            m_profilerIndicatorPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

            m_modifiedIndicatorPanel = new StatusBarLabelPanel();
            m_modifiedIndicatorPanel.Border = borderStyle;
            m_modifiedIndicatorPanel.LinkBehavior = StatusBarLabelPanelLinkBehavior.LinkOnClick;
            m_modifiedIndicatorPanel.Text = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ProgramModifiedLabel;
            m_modifiedIndicatorPanel.Enabled = false;
            m_modifiedIndicatorPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

            m_httpIndicatorPanel = new StatusBarLabelPanel();
            m_httpIndicatorPanel.Border = borderStyle;
            m_httpIndicatorPanel.LinkBehavior = StatusBarLabelPanelLinkBehavior.LinkOnClick;
            m_httpIndicatorPanel.Text = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_WebSrvLabel;
            m_httpIndicatorPanel.Enabled = false;
            m_httpIndicatorPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

            // The order of this array is the left-to-right order of the panels on the bar.
            m_statusBar.Panels.AddRange(
                new StatusBarPanel[] { 
                    m_progressBarPanel,
                    m_statusLinePanel,
                    m_locationIndicatorPanel, m_sizingIndicatorPanel, 
                    m_runstateIndicatorPanel, m_execModeIndicatorPanel, 
                    m_profilerIndicatorPanel, m_modifiedIndicatorPanel, 
                    m_httpIndicatorPanel} );
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Only the setter subscribes to and unsubscribes from ExecutionModeChanged, so assigning
        /// m_solution directly would skip that step.
        /// </summary>
        private ISolution Solution {
            get { return m_solution; }
            set {
                // Equal references return at once, which also keeps a repeated open from
                // subscribing the same handler twice.
                if ( m_solution == value ) {
                    // No work to do
                    return;
                }

                if ( value == null ) {
                    // Clean up for the previously-set project.
                    ICodeProject prevProject = m_solution.ActiveProject as ICodeProject;
                    if ( prevProject != null ) {
                        prevProject.ExecutionModeChanged -= new EventHandler<ExecutionModeChangedEventArgs>(HandleExecutionModeChanged);
                    }
                } else {
                    // Only an active project that is an ICodeProject raises ExecutionModeChanged.
                    // Other project types add no handler.
                    ICodeProject nextProject = value.ActiveProject as ICodeProject;
                    if ( nextProject != null ) {
                        // Add new event handlers
                        nextProject.ExecutionModeChanged += new EventHandler<ExecutionModeChangedEventArgs>(HandleExecutionModeChanged);
                    }
                }
                m_solution = value;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only Running sets Visible to true. Paused and Errored swap image and tooltip but keep
        /// the current visibility, and Unknown hides the panel. Any other value changes nothing
        /// before the repaint.
        /// </summary>
        private void UpdateRunStatePanel(RunState runState) {
            DrawingBitmap runstateIndicator;
            switch ( runState ) {
                case RunState.Running:
                    runstateIndicator = global::Agilent.Vee.Ide.Properties.Resources.bmpRunningIndicator;
                    runstateIndicator.MakeTransparent(DrawingColor.Magenta);
                    m_runstateIndicatorPanel.Image = runstateIndicator;
                    m_runstateIndicatorPanel.ToolTipText = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_RunStateRunning;
                    m_runstateIndicatorPanel.Visible = true;
                    break;
                case RunState.Paused:
                    runstateIndicator = global::Agilent.Vee.Ide.Properties.Resources.bmpPausedIndicator;
                    runstateIndicator.MakeTransparent(DrawingColor.Magenta);
                    m_runstateIndicatorPanel.Image = runstateIndicator;
                    m_runstateIndicatorPanel.ToolTipText = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_RunStatePaused;
                    break;
                case RunState.Errored:
                    runstateIndicator = global::Agilent.Vee.Ide.Properties.Resources.bmpErroredIndicator;
                    runstateIndicator.MakeTransparent(DrawingColor.Magenta);
                    m_runstateIndicatorPanel.Image = runstateIndicator;
                    m_runstateIndicatorPanel.ToolTipText = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_RunStateErrored;
                    break;
                case RunState.Unknown:
                    m_runstateIndicatorPanel.Visible = false;
                    break;
            }

            // Invalidate marks the panel dirty and Update paints it now rather than on a later
            // message loop pass. Every Update method below ends with this pair.
            m_runstateIndicatorPanel.Invalidate();
            m_statusBar.Update();
        }

        /// <summary>
        /// The text always begins with the label resource. The mode name is appended only when a
        /// solution exists and its active project is an IApplicationProject, and otherwise the bare
        /// label is shown.
        /// </summary>
        private void UpdateExecModePanel(ExecutionMode execMode) {
            string execMsg = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ExecModeLabel;
            if ( m_solution != null ) {
                IProject project = m_solution.ActiveProject;
                if ( project != null ) {
                    IApplicationProject ap = project as IApplicationProject;
                    if ( ap != null ) {
                        // The project is cast to ICodeProject to reach GetExecutionModeName.
                        execMsg += ((ICodeProject)ap).GetExecutionModeName( execMode );
                    }
                }
            }
            
            m_execModeIndicatorPanel.Text = execMsg;
            m_execModeIndicatorPanel.ToolTipText = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ExecMode;
            m_execModeIndicatorPanel.Invalidate();
            m_statusBar.Update();
        }

        private void UpdateProfilerPanel() {
            // Read from the native runtime on each call. Enabled is reused to show the panel as
            // lit when profiling is on and greyed when it is off.
            bool profilerEnabled = Agilent.Vee.VeerunInterop.VeerunNativeMethods.profilerGetEnabled();
            m_profilerIndicatorPanel.Enabled = profilerEnabled;
            string toolTipText = profilerEnabled ?
                global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ProfEnabled :
                global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ProfNotEnabled;

            m_profilerIndicatorPanel.ToolTipText = toolTipText;
            m_profilerIndicatorPanel.Invalidate();
            m_statusBar.Update();
        }

        private void UpdateModifiedPanel() {
            // With no solution open the panel keeps whatever state it last had.
            if ( m_solution == null ) {
                return;
            }

            // Modified is read a second time for the tooltip, so a change between the two reads
            // could leave the tooltip and the enabled state out of step.
            m_modifiedIndicatorPanel.Enabled = m_solution.Modified;
            string toolTipText = m_solution.Modified ?
                global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ProgramModified :
                global::Agilent.Vee.Ide.Properties.Resources.StatusBar_ProgramNotModified;

            m_modifiedIndicatorPanel.ToolTipText = toolTipText;
            m_modifiedIndicatorPanel.Invalidate();
            m_statusBar.Update();
        }

        /// <summary>
        /// Enabled clears both fill and text color. Disabled resets only the text color and leaves
        /// any background fill as it was. Active and Errored change only the fill and leave Enabled
        /// as it was.
        /// </summary>
        private void UpdateHttpPanel(HttpServerState httpServerState) {
            switch ( httpServerState ) {
                case HttpServerState.Enabled:
                    m_httpIndicatorPanel.ResetBackgroundFill();
                    m_httpIndicatorPanel.ResetForeColor();
                    m_httpIndicatorPanel.ToolTipText = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_WebSvrEnabled;
                    m_httpIndicatorPanel.Enabled = true;
                    break;
                case HttpServerState.Disabled:
                    m_httpIndicatorPanel.ResetForeColor();
                    m_httpIndicatorPanel.ToolTipText = global::Agilent.Vee.Ide.Properties.Resources.StatusBar_WebSvrNotEnabled;
                    m_httpIndicatorPanel.Enabled = false;
                    break;
                case HttpServerState.Active:
                    m_httpIndicatorPanel.BackgroundFill = new SolidFill( DrawingColor.LightGreen );
                    break;
                case HttpServerState.Errored:
                    // Uses the same fixed color as a Critical status line.
                    m_httpIndicatorPanel.BackgroundFill = new  SolidFill( DrawingColor.FromArgb( 207, 14, 48 ) );
                    break;
            }

            m_httpIndicatorPanel.Invalidate();
            m_statusBar.Update();
        }

        /// <summary>
        /// Called by every status path: the plain and timed WriteStatus, the timer tick, and the
        /// StatusMessageUpdatesEnabled setter.
        /// </summary>
        private void WriteStatusImpl(string message, StatusBarMessageImportance importance ) {
            m_currentStatusMessage = message;
            m_currentStatusBarMessageImportance = importance;
            // The values are stored above before this check, so a write made while updates are
            // disabled is still the one shown once they are enabled again.
            if ( !m_statusMessageUpdatesEnabled ) {
                return;
            }

            // Skips repainting when both the text and the applied colors already match.
            if ( m_statusLinePanel.Text == message && m_lastStatusBarMessageImportanceDisplayed == importance ) {
                // No need to update
                return;
            }
            
            // Colors are set only when importance changes. Writing two Critical messages in a row
            // restyles once and then updates only the text.
            if ( importance != m_lastStatusBarMessageImportanceDisplayed ) {
                switch ( importance ) {
                    case StatusBarMessageImportance.Normal:
                        m_statusLinePanel.ResetBackgroundFill();
                        m_statusLinePanel.ResetForeColor();
                        break;
                    case StatusBarMessageImportance.Important:
                        m_statusLinePanel.BackgroundFill = new SolidFill( DrawingColor.DarkBlue );
                        m_statusLinePanel.ForeColor = DrawingColor.White;
                        break;
                    case StatusBarMessageImportance.Critical:
                        m_statusLinePanel.BackgroundFill = new SolidFill( DrawingColor.FromArgb( 207, 14, 48 ) );
                        m_statusLinePanel.ForeColor = DrawingColor.White;
                        break;
                }
                m_lastStatusBarMessageImportanceDisplayed = importance;
            }

            m_statusLinePanel.Text = message;
            m_statusLinePanel.Invalidate();
            m_statusBar.Update();
        }

        #endregion

        #region SStatusBar Properties

        /// <summary>
        /// Returns the last requested message, even if disabled updates kept it off the screen.
        /// </summary>
        string IStatusBar.CurrentStatusMessage {
            get { return m_currentStatusMessage; }
        }
 
        bool IStatusBar.ProgressBarVisible {
            get { return m_progressBarPanel.Visible; }
            set { m_progressBarPanel.Visible = value; }
        }
        
        bool IStatusBar.LocationPanelVisible {
            get { return m_locationIndicatorPanel.Visible; }
            set { m_locationIndicatorPanel.Visible = value; }
        }

        bool IStatusBar.SizePanelVisible {
            get { return m_sizingIndicatorPanel.Visible; }
            set { m_sizingIndicatorPanel.Visible = value; }
        }

        bool IStatusBar.StatusMessageUpdatesEnabled {
            get { return m_statusMessageUpdatesEnabled; }
            set {
                // Refresh the status message whenever this is set, whether
                // enabling or disabling.  This assures us of showing the
                // latest status message as well.
                m_statusMessageUpdatesEnabled = value;
                // When disabling, WriteStatusImpl only stores these values and returns, so the
                // displayed text stays frozen until updates are enabled again.
                WriteStatusImpl(m_currentStatusMessage, m_currentStatusBarMessageImportance);
            }
        }

        public bool Visible {
            get { return m_statusBar.Visible; }
            set { m_statusBar.Visible = value;  }
        }

        #endregion

        #region SStatusBar Methods

        /// <summary>
        /// Clamps into 0 to 100 before assigning: 150 becomes 100 and -5 becomes 0.
        /// </summary>
        void IStatusBar.UpdateProgress(int percentComplete ) {
            int loc = WinMathStuff.Min(100, percentComplete);
            loc = WinMathStuff.Max(0, loc);
            m_progressBarPanel.Value = loc;
        }

        void IStatusBar.UpdateLocationPanel( int left, int top ) {
            // Produces "left,top", for example 12 and 34 give "12,34". The size panel below uses
            // the same format.
            string msg = String.Format( "{0},{1}", left, top );
            m_locationIndicatorPanel.Text = msg;
        }

        void IStatusBar.UpdateSizePanel( int width, int height ) {
            string msg = String.Format( "{0},{1}", width, height );
            m_sizingIndicatorPanel.Text = msg;
        }
        /// <summary>
        /// Goes through the interface so the timer check in the two-argument overload still
        /// applies.
        /// </summary>
        void IStatusBar.WriteStatus( string message ) {
            ((IStatusBar)this).WriteStatus( message, StatusBarMessageImportance.Normal );
        }

        void IStatusBar.WriteStatus( string message, StatusBarMessageImportance importance ) {
            // The timer runs for both temporary and delayed writes, so a plain write is also
            // dropped while a delayed message is waiting.
            if ( m_timer.Enabled ) {
                // Ignore any non-temporary status writes if we're
                // fancily time-lapsey.  The assumption may be
                // not a great one.
                return;
            }
            WriteStatusImpl( message, importance );
        }

        /// <summary>
        /// Shows the message now and starts the timer. Until it ticks, plain writes are ignored.
        /// The tick does not restore older text, so the message stays until the next accepted
        /// write.
        /// </summary>
        void IStatusBar.WriteStatus( string message, StatusBarMessageImportance importance, int millisecondsToDisplay ) {
            if ( millisecondsToDisplay < 0 ) {
                throw new ArgumentException( "millisecondsToDisplay must be >= 0", "millisecondsToDisplay" );
            }
            if ( m_timer.Enabled ) {
                // If timer already running, kill previous write
                // that was waiting to happen.
                m_timer.Stop();
                // Clearing the pending message means the coming tick writes nothing, which cancels
                // a waiting delayed write as well as a previous temporary one.
                m_delayedMessage = null;
            }

            // Note that there's a bit of asymmetry with handling of delay situation if
            // some old delayed happening is still scheduled and another one comes along:
            //
            //   Delayed SetStatus: No work possible - just ignore the new one (could consider
            //   replacing the old one, if decide considering replacing the old one makes more
            //   sense).
            //
            //   Temporary SetStatus situation: Kill the old one and set the new one appropriate.
            //
            m_timer.Interval = millisecondsToDisplay;
            WriteStatusImpl( message, importance );
            // Started after writing so the display time counts from the moment the message is
            // shown.
            m_timer.Start();
        }

        /// <summary>
        /// Stores the message and writes it from HandleTimerTick once the delay has elapsed.
        /// </summary>
        void IStatusBar.WriteStatusAfterDelay( string message, StatusBarMessageImportance importance, int millisecondsToDelay ) {
            if ( millisecondsToDelay < 0 ) {
                throw new ArgumentException( "millisecondsToDelay must be >= 0", 
                    "millisecondsToDelay" );
            }
            // A request is dropped if any temporary display or earlier delay is still running.
            if ( m_timer.Enabled ) {
                // If timer already running, ignore this request
                return;
            }

            m_delayedMessage = message;
            m_delayedMessageImportance = importance;
            m_timer.Interval = millisecondsToDelay;
            m_timer.Start();
        }

        #endregion

        #region Event handling

        private void HandleSolutionOpened(
            object sender, 
            EventArgs e) {
            
            // Running the setter subscribes to the new active project's execution mode event.
            Solution = m_application.Solution;
        }

        private void HandleSolutionClosed(object sender, EventArgs e) {

            // Unsubscribes from the previous active project through the setter's null branch.
            Solution = null;
        }

        private void HandleRunStateChanged( object sender, RunStateChangedEventArgs e ) {
            // Only the new state is used. The panel is rebuilt from it alone.
            UpdateRunStatePanel( e.NewState );
        }

        private void HandleExecutionModeChanged( object sender, ExecutionModeChangedEventArgs e ) {
            // The mode value from the event is turned into text by the active project in
            // UpdateExecModePanel.
            UpdateExecModePanel( e.ExecutionMode );
        }

        private void HandleWebServerStarted( object sender, EventArgs e ) {
            UpdateHttpPanel( HttpServerState.Enabled );
        }

        private void HandleWebServerStopped( object sender, EventArgs e ) {
            UpdateHttpPanel( HttpServerState.Disabled );
        }

        private void HandleWebServerErrorOccurred( object sender, EventArgs e ) {
            UpdateHttpPanel( HttpServerState.Errored );
        }

        private void HandleWebServerProcessingViewRequest( object sender, HttpProcessingViewRequestEventArgs e ) {
            // Paired with HandleWebServerProcessedViewRequest, which returns the panel to Enabled,
            // so the green fill lasts only while a view request is being processed.
            UpdateHttpPanel( HttpServerState.Active );
        }

        private void HandleTimerTick( object sender, EventArgs e ) {
            // This method's intentionally kept private because there's
            // no need to expose it at this time.
            m_timer.Stop();

            // A null message means the timer was ending a temporary display, and nothing more is
            // written.
            if ( m_delayedMessage != null ) {
                WriteStatusImpl( m_delayedMessage, m_delayedMessageImportance );
                m_delayedMessage = null;
            }
        }

        /// <summary>
        /// Enabled also clears the fill set by Active.
        /// </summary>
        private void HandleWebServerProcessedViewRequest( object sender, EventArgs e ) {
            UpdateHttpPanel( HttpServerState.Enabled );
        }

        private void HandleStatusBarStatusBarPanelClick( object sender, StatusBarPanelMouseEventArgs e ) {
            // ModifierKeys is compared for equality with Mask, so the menu opens only when Shift
            // and Control are held and Alt is not.
            const System.Windows.Forms.Keys Mask = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
            if ( e.Button == System.Windows.Forms.MouseButtons.Right &&
                e.Panel == m_execModeIndicatorPanel && 
                System.Windows.Forms.Control.ModifierKeys == Mask ) {

                int screenX, screenY;
                Agilent.Vee.VeerunInterop.VeerunNativeMethods.dispDriverScreenOrigin(
                    out screenX, out screenY );
                DrawingPoint screenOrigin = new DrawingPoint( screenX, screenY );

                // The click comes in panel coordinates on the bar. It is turned into screen
                // coordinates and then made relative to the origin from the native display driver.
                // With origin (100, 50) and a screen point of (400, 700), the menu receives (300,
                // 650).
                DrawingPoint loc = m_statusBar.PointToScreen( e.Location );
                loc.Offset( -1 * screenOrigin.X, -1 * screenOrigin.Y );
                Agilent.Vee.VeerunInterop.VeerunNativeMethods.internalDispDbgMenu(
                    loc.X, loc.Y );
            }
        }

        /// <summary>
        /// Profiler and modified state have no change events here, so both panels are refreshed on
        /// every idle pass.
        /// </summary>
        private void HandleIdle(object sender, EventArgs e) {
            UpdateProfilerPanel();
            UpdateModifiedPanel();
        }

        #endregion
    }
}
