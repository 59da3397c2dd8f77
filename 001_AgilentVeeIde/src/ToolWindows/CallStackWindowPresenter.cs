/*
 * Keeps the call stack view in step with the debugger's run state and passes data between the call
 * stack service and the view. A run state change clears the view, and when execution starts or is
 * running it also asks the service for fresh data. Entries come back through the service's
 * OnAddOneItem event and go on to the view. The handle of a double-clicked entry goes back to the
 * service. CreateCallStackWindow builds these pieces, registers the presenter and opens the tool
 * window.
 */
using System;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using System.Windows.Forms;
using System.Drawing;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.Services;


namespace Agilent.Vee.Ide.ToolWindows
{
    class CallStackWindowPresenter
    {
        #region private member

        private ICallStackWindow m_callStackWindowService = null;
        private ICallStackWindowView m_callStackWindowView = null;
        private IDebugger m_debuggerService = null;
        #endregion

        #region public method

        public CallStackWindowPresenter(ICallStackWindow callStackWindowService, 
            ICallStackWindowView callStackWindowView,
            IDebugger debuggerService)
        {
            m_callStackWindowService = callStackWindowService;
            m_callStackWindowView = callStackWindowView;
            m_debuggerService = debuggerService;


            m_debuggerService.RunStateChanged += new EventHandler<RunStateChangedEventArgs>(HandleRunStateChanged);

            m_callStackWindowService.OnAddOneItem += new EventHandler<CallStackEventArgs>(OnRequestAddOneItem);

            m_callStackWindowView.SelectElement += new System.EventHandler<CallStackEventArgs>(HandleSelectElement);
        }

        #endregion

        #region private event handler

        private void HandleRunStateChanged(object sender, RunStateChangedEventArgs e)
        {
            switch (e.NewState)
            {
                case RunState.Agent_Init:
                case RunState.Init:
                    // Initialisation only empties the list and requests no data.
                    m_callStackWindowView.ClearAll();
                    break;
                case RunState.Agent_StartExec:
                case RunState.Persona_Running:
                    // Clearing first stops earlier entries from piling up under new ones.
                    // SetTopItemIcon runs after GetCallStackData returns, so it marks whatever row
                    // is first at that point.
                    m_callStackWindowView.ClearAll();
                    m_callStackWindowService.GetCallStackData();
                    m_callStackWindowView.SetTopItemIcon();
                    break;
                    default:
                    break;
            }
        }

        private void HandleSelectElement(object sender, CallStackEventArgs e)
        {
            // Sends back the handle stored with the row, so the service can act on that entry.
            m_callStackWindowService.SelectOneItem(e.devicePoint);
        }

        private void OnRequestAddOneItem(object sender, CallStackEventArgs e)
        {
            m_callStackWindowView.AddOneItem(e.itemString, e.devicePoint);
        }

        #endregion

        #region internal method

        internal static void CreateCallStackWindow(IWindowManager windowManager)
        {
            //Create and register the Service if not already done
            ICallStackWindow callStackWindowService = ServiceManager.Instance.GetService(typeof(SCallStackWindow)) as ICallStackWindow;
            // The service is created and registered only if it is missing. Repeated calls share
            // one service, but each call gets its own view and presenter.
            if (callStackWindowService == null)
            {
                callStackWindowService = new CallStackWindow();
                ServiceManager.Instance.AddService(typeof(SCallStackWindow), callStackWindowService);
            }
            // Create the Call StackView
            CallStackWindowControl callStackWindowView = new CallStackWindowControl();

            // Create the Presenter
            IDebugger debuggerService = (IDebugger)ServiceManager.Instance.GetService(typeof(SDebugger));
            // The debugger service must already be registered, because the constructor subscribes
            // to it straight away.
            CallStackWindowPresenter callStackWindowPresenter =
                new CallStackWindowPresenter(callStackWindowService, callStackWindowView, debuggerService);

            //Add the presenter
            (windowManager as IWindowManagerInternal).AddPresenter(ToolWindowId.CallStackWindow,
                callStackWindowPresenter);

            //Create toolwindow control
            Image bmp = AppController.GetBitmapResourceByName("bmpViewCallStack");
            // windowManager must also implement IWindowManagerInternal for the presenter
            // registration above. The window is created after the presenter is in place.
            windowManager.CreateToolWindow(ToolWindowId.CallStackWindow,
                callStackWindowView,
                Resources.CallStackWindow_ToolWindowTitle,
                bmp);
        }


        #endregion

    }
}
