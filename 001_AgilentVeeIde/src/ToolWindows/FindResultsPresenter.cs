/*
 * Connects the Find Results view to the FindResultsInternal service in both directions. View
 * events become service calls: a double-clicked, previous or next row is mapped through its stored
 * FindData entry to an index passed to FindObject, while Find, unhighlight and F1 are forwarded
 * directly. Service events set the label text and build the result list one cell at a time in
 * findDataResults. The view only sees that list once DisplayFindDataResults binds it.
 * CreateToolWindow obtains the service, builds the view and presenter, and hands the view to the
 * window manager.
 */
using System.Windows.Forms;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Services;


namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Provides API and protocols that allow services for Find Results window.
    /// </summary>
    class FindResultsPresenter
    {
        #region Member variables

        /// <summary>
        /// Both references are set once in the constructor and are not replaced in this class.
        /// </summary>
        private FindResultsInternal m_findResultsService;
        private IFindResultsView m_findResultsView;

        /// <summary>
        /// One list instance serves the presenter's whole lifetime: clearing empties it, and later
        /// results refill the same list.
        /// </summary>
        SortableBindingList<FindData> findDataResults; // Data for the datagrid

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindResultsPresenter(FindResultsInternal findResultsService, IFindResultsView findResultsView)
        {
            m_findResultsService = findResultsService;
            m_findResultsView = findResultsView;

            findDataResults = new SortableBindingList<FindData>();

            findDataResults.AllowNew = true;
            findDataResults.AllowRemove = true;

            // Subscribes to the view. No handler is removed in this class, so the presenter stays
            // attached to this view.
            m_findResultsView.CellDoubleClicked += new System.EventHandler<IntEventArgs>(m_findResultsView_CellDoubleClicked);
            m_findResultsView.ButtonFindPreviousClicked += new System.EventHandler<IntEventArgs>(m_findResultsView_ButtonFindPreviousClicked);
            m_findResultsView.ButtonFindNextClicked += new System.EventHandler<IntEventArgs>(m_findResultsView_ButtonFindNextClicked);

            m_findResultsView.ButtonFindClicked += new System.EventHandler(m_findResultsView_ButtonFindClicked);
            m_findResultsView.ButtonClearClicked += new System.EventHandler(m_findResultsView_ButtonClearClicked);
            m_findResultsView.UnHighlightLastFoundObject += new System.EventHandler(m_findResultsView_UnHighlightLastFoundObject);            

            m_findResultsView.CallF1Help += new System.EventHandler(m_findResultsView_CallF1Help);


            // Service events drive the label text and the contents of the result list.
            m_findResultsService.SetFindSummary += new System.EventHandler<StringEventArgs>(m_findResultsService_OnSetFindSummary);
            m_findResultsService.SetFindName += new System.EventHandler<StringEventArgs>(m_findResultsService_SetFindName);
            m_findResultsService.SetFindScope += new System.EventHandler<StringEventArgs>(m_findResultsService_SetFindScope);
            m_findResultsService.SetFindAdvance += new System.EventHandler<BoolEventArgs>(m_findResultsService_SetFindAdvance);            

            m_findResultsService.ClearFindDataResults += new System.EventHandler(m_findResultsService_ClearFindDataResults);
            m_findResultsService.SetFindDataResults += new System.EventHandler<FindDataEventArgs>(m_findResultsService_SetFindDataResults);
            m_findResultsService.DisplayFindDataResults += new System.EventHandler(m_findResultsService_DisplayFindDataResults);

            m_findResultsService.SetFindButtonState += m_findResultsService_SetFindButtonState;
        }
        #endregion

        #region UI Event Handling

        /// <summary>
        /// Double-click, Previous and Next all end in OnFindObject with a grid row index.
        /// </summary>
        private void m_findResultsView_CellDoubleClicked(object sender, IntEventArgs e)
        {
            OnFindObject(e.IntNumber);
        }

        private void m_findResultsView_ButtonFindPreviousClicked(object sender, IntEventArgs e)
        {
            OnFindObject(e.IntNumber);
        }

        private void m_findResultsView_ButtonFindNextClicked(object sender, IntEventArgs e)
        {
            OnFindObject(e.IntNumber);
        }

        private void m_findResultsView_ButtonFindClicked(object sender, System.EventArgs e)
        {
            m_findResultsService.ActivateFindDialog();
        }

        private void m_findResultsView_ButtonClearClicked(object sender, System.EventArgs e)
        {
            // Resets the four header values. FindName gets a single space, so the name label still
            // shows its prefix followed by a quoted space.
            m_findResultsView.FindSummary = "";
            m_findResultsView.FindName = " ";
            m_findResultsView.FindScope = "";
            m_findResultsView.IsFindAdvance = false;
            OnFindDataResultsClear();
        }

        private void m_findResultsView_UnHighlightLastFoundObject(object sender, System.EventArgs e)
        {
            m_findResultsService.UnHighlightLastFoundObject();
        }

        private void m_findResultsView_CallF1Help(object sender, System.EventArgs e)
        {
            m_findResultsService.CallF1Help();
        }            
        #endregion

        #region Service Event Handling

        private void m_findResultsService_OnSetFindSummary(object sender, StringEventArgs e)
        {
            m_findResultsView.FindSummary = e.Name;
        }

        private void m_findResultsService_SetFindName(object sender, StringEventArgs e)
        {
            m_findResultsView.FindName = e.Name;
        }

        private void m_findResultsService_SetFindScope(object sender, StringEventArgs e)
        {
            m_findResultsView.FindScope = e.Name;
        }

        private void m_findResultsService_SetFindAdvance(object sender, BoolEventArgs e)
        {
            m_findResultsView.IsFindAdvance = e.IsTrue;
        }

        private void m_findResultsService_ClearFindDataResults(object sender, System.EventArgs e)
        {
            OnFindDataResultsClear();
        }

        private void m_findResultsService_SetFindDataResults(object sender, FindDataEventArgs e)
        {
            FindData tmp = null;
            int col = e.Column;
            int row = e.Row;

            // Column 0 starts a row. For example, Row 2 with Column 0 creates a FindData, calls
            // InsertData(3, 0, data) and inserts it at index 2, shifting later entries down. Any
            // other column updates the existing entry at Row, again passing Row + 1. A cell for a
            // row that has not been created yet is dropped.
            if (col == 0)
            {
                tmp = new FindData();
                tmp.InsertData(row + 1, col, e.Data);
                findDataResults.Insert(row, tmp);
            }
            else if (findDataResults.Count > row)
            {
                findDataResults[row].InsertData(row + 1, col, e.Data);
            }
        }

        private void m_findResultsService_DisplayFindDataResults(object sender, System.EventArgs e)
        {
            // Binds the filled list to the grid, then recomputes the Previous and Next buttons for
            // the grid's current row.
            m_findResultsView.FindDataResults = findDataResults;
            m_findResultsView.UpdateFindButton();
        }

        /// <summary>
        /// Enable / disable the Find button
        /// </summary>
        private void m_findResultsService_SetFindButtonState(object sender, Services.BoolEventArgs e)
        {
            m_findResultsView.IsFindButtonEnable = e.IsTrue;
        }
        #endregion

        #region Private Method

        private void OnFindObject(int row)
        {
            // Rejects the -1 that comes from a header double-click, and any index beyond the end
            // of the list.
            if ((row > -1) && (findDataResults.Count > row))
            {
                // The service receives the stored Id minus one, not the row index: an entry with
                // Id 3 sends 2.
                int id = findDataResults[row].Id - 1;
                m_findResultsService.FindObject(id);
            }
        }

        private void OnFindDataResultsClear()
        {
            // The grid is detached before the list is emptied. The same list instance is bound
            // again by the next DisplayFindDataResults.
            m_findResultsView.FindDataResults = null;
            findDataResults.Clear();
        }
        #endregion

        #region Static Method        
        /// <summary>
        /// Creates the user control, the presenter and adds the controller to the IDE via
        /// the window manager
        /// </summary>
        internal static void CreateToolWindow(Agilent.Vee.ObjectModel.IWindowManager windowManager)
        {

            // Looks up the shared service, and creates and registers one only when none exists, so
            // later calls reuse it.
            FindResultsInternal findResultsService = ServiceManager.Instance.GetService(typeof(SFindResultsInternal))
                                                     as FindResultsInternal;

            if (findResultsService == null)
            {
                findResultsService = new FindResultsInternal();
                ServiceManager.Instance.AddService(typeof(SFindResultsInternal), findResultsService);
            }

            // A new view is built on every call.
            FindResultsControl view = new FindResultsControl();

            FindResultsPresenter presenter
                = ((IWindowManagerInternal)windowManager).GetPresenter(Agilent.Vee.ObjectModel.ToolWindowId.FindResultsWindow) as FindResultsPresenter;

            // A presenter is created and registered under the Find Results id only when the window
            // manager has none. Otherwise the registered presenter is reused as it is.
            if (presenter == null)
            {
                presenter = new FindResultsPresenter(findResultsService, view);
                ((IWindowManagerInternal)windowManager).AddPresenter(Agilent.Vee.ObjectModel.ToolWindowId.FindResultsWindow, presenter);
            }

            // Hands the view to the window manager along with its title and icon resources.
            windowManager.CreateToolWindow(Agilent.Vee.ObjectModel.ToolWindowId.FindResultsWindow, view, Resources.FindResultsWindow_ToolWindowTitle,
                                        AppController.GetBitmapResourceByName("bmpEditFindResults"));
        }
        #endregion   
    }
}
