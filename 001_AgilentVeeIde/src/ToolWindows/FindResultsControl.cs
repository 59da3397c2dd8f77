/*
 * Implements the Find Results view as a WinForms user control: a strip of buttons and labels above
 * a read-only, single-selection grid. The grid's columns bind Id, ObjectLocation, ObjectTitle,
 * ObjectType and TextFound from FindData items through m_findResultBindingSource. The control
 * keeps no search state of its own. A presenter pushes text, flags and the result list in through
 * set-only properties, and receives the user's actions back as events. Previous and Next move the
 * grid's current cell by one row and report the new row index, and each current-cell change
 * re-runs UpdateFindButton so the two buttons follow the position. Find, Clear and leaving the
 * control all raise UnHighlightLastFoundObject; Find and Clear raise it before their own event.
 */
using System;
using System.Windows.Forms;

using Agilent.Vee.Ide.Properties;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Control that contains view for the Find Results window
    /// </summary>
    public partial class FindResultsControl : UserControl, IFindResultsView
    {
        #region Events

        /// <summary>
        /// Raised when Find Previous data grid button is clicked.
        /// </summary>
        public event EventHandler<IntEventArgs> ButtonFindPreviousClicked;

        /// <summary>
        /// Raised when Find Next data grid button has been clicked.
        /// </summary>
        public event EventHandler<IntEventArgs> ButtonFindNextClicked;

        /// <summary>
        /// Raised when a cell data grid has been double clicked.
        /// </summary>
        public event EventHandler<IntEventArgs> CellDoubleClicked;

        /// <summary>
        /// Raised when button Find has been clicked.
        /// </summary>
        public event EventHandler ButtonFindClicked;

        /// <summary>
        /// Raised when button Clear has been clicked.
        /// </summary>
        public event EventHandler ButtonClearClicked;

        /// <summary>
        /// Raised when the last found object must unhighlight.
        /// </summary>
        public event EventHandler UnHighlightLastFoundObject;

        /// <summary>
        /// Raised when F1 is pressed
        /// </summary>
        public event EventHandler CallF1Help;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FindResultsControl()
        {
            // InitializeComponent must run first, because every handler wired below attaches to
            // controls it creates.
            InitializeComponent();

            // The advanced-search label starts greyed out, and IsFindAdvance toggles it
            // afterwards.
            m_labelAdvance.Enabled = false;

            // Button controls
            m_buttonFindPrevious.Click += new EventHandler(m_buttonFindPrevious_Click);
            m_buttonFindNext.Click += new EventHandler(m_buttonFindNext_Click);
            m_buttonFind.Click += new EventHandler(m_buttonFind_Click);
            m_buttonClear.Click += new EventHandler(m_buttonClear_Click);

            // Help for button controls
            m_buttonFindPrevious.MouseEnter += new EventHandler(m_buttonFindPrevious_MouseEnter);
            m_buttonFindNext.MouseEnter += new EventHandler(m_buttonFindNext_MouseEnter);
            m_buttonFind.MouseEnter += new EventHandler(m_buttonFind_MouseEnter);
            m_buttonClear.MouseEnter += new EventHandler(m_buttonClear_MouseEnter);

            // Data Grid
            m_findResultDataGridView.CellDoubleClick += new DataGridViewCellEventHandler(m_findResultDataGridView_CellDoubleClick);
            // Fires when Previous or Next moves the selection and when the user moves it, so the
            // button states are recomputed whenever the current row changes.
            m_findResultDataGridView.CurrentCellChanged += new EventHandler(m_findResultDataGridView_CurrentCellChanged);
            // Workaround to catch F1 in dataGrid
            m_findResultDataGridView.KeyDown += new KeyEventHandler(m_findResultDataGridView_KeyDown);

            // Unhighlight the last found object when the control loses focus
            this.Leave += new EventHandler(FindResultsControl_Leave);
        }

        private void m_findResultDataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            UpdateFindButton();
        }

        /// <summary>
        /// Leave is raised when focus moves from this control to a control outside it, so switching
        /// away clears the highlight on the last found object.
        /// </summary>
        private void FindResultsControl_Leave(object sender, EventArgs e)
        {
            UnHighlightLastFoundObjectEvent(sender, e);
        }

        /// <summary>
        /// Shared by Leave, Find and Clear, and does nothing when no handler is attached.
        /// </summary>
        private void UnHighlightLastFoundObjectEvent(object sender, EventArgs e)
        {
            if (UnHighlightLastFoundObject != null)
                UnHighlightLastFoundObject(sender, e);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Set label summary
        /// </summary>
        public string FindSummary
        {
            set
            {
                this.m_labelSummary.Text = value;
            }
        }

        /// <summary>
        /// Set label find name
        /// </summary>
        public string FindName
        {
            set
            {
                // Puts the value in quotes after the resource prefix, so the value abc shows as
                // the prefix text, a space, then "abc". The presenter's Clear passes a single
                // space, which shows as a quoted space.
                this.m_labelFind.Text = String.Concat(Resources.FindResults_Name, " \"", value, "\"");
            }
        }

        /// <summary>
        /// Set label scope
        /// </summary>
        public string FindScope
        {
            set
            {
                // Joins the prefix text, one space and the value, so an empty value leaves the
                // prefix followed by a trailing space.
                this.m_labelScope.Text = String.Concat(Resources.FindResults_Scope, " ", value);
            }
        }

        /// <summary>
        /// Set label advance
        /// </summary>
        public bool IsFindAdvance
        {
            set
            {
                // Only the Enabled state changes: the label stays visible either way and is shown
                // greyed when false.
                this.m_labelAdvance.Enabled = value;
            }
        }

        /// <summary>
        /// Set data to the data grid from a SortableBindingList<FindData> 
        /// </summary>
        public Object FindDataResults
        {
            set
            {
                // Accepts any object the BindingSource can bind. The presenter passes its FindData
                // list here, or null to empty the grid, and calls UpdateFindButton after assigning
                // a list.
                this.m_findResultBindingSource.DataSource = value;
            }
        }

        /// <summary>
        /// Enable / disable the Find button
        /// </summary>
        public bool IsFindButtonEnable
        {
            set
            {
                this.m_buttonFind.Enabled = value;
            }
        }
        #endregion

        #region Event handling

        /// <summary>
        /// e.RowIndex is -1 when the column header is double-clicked. The index is forwarded
        /// unchanged, and the presenter's range check ignores it.
        /// </summary>
        private void m_findResultDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (CellDoubleClicked != null)
                CellDoubleClicked(sender, new IntEventArgs(e.RowIndex));
        }

        /// <summary>
        /// The grid only moves when a handler is subscribed, because the move sits inside that
        /// check, and nothing happens when there is no current cell.
        /// </summary>
        private void m_buttonFindPrevious_Click(object sender, EventArgs e)
        {
            if (ButtonFindPreviousClicked != null)
            {
                if (m_findResultDataGridView.CurrentCell != null)
                {
                    int rowIndex = m_findResultDataGridView.CurrentCell.RowIndex;
                    int columnIndex = m_findResultDataGridView.CurrentCell.ColumnIndex;

                    // UpdateFindButton disables this button on the first row, which keeps rowIndex
                    // - 1 at zero or above here. Setting CurrentCell keeps the same column and
                    // raises CurrentCellChanged, which refreshes the button states before the
                    // event below.
                    m_findResultDataGridView.CurrentCell = m_findResultDataGridView[columnIndex, rowIndex - 1];

                    // Reports the row just moved to, not the row the click started from: from row
                    // 3 the presenter receives 2.
                    ButtonFindPreviousClicked(sender, new IntEventArgs(rowIndex - 1));
                }
            }
        }

        private void m_buttonFindNext_Click(object sender, EventArgs e)
        {
            if (ButtonFindNextClicked != null)
            {
                if (m_findResultDataGridView.CurrentCell != null)
                {
                    int rowIndex = m_findResultDataGridView.CurrentCell.RowIndex;
                    int columnIndex = m_findResultDataGridView.CurrentCell.ColumnIndex;

                    // Mirrors Previous. The button is disabled on the last row, so rowIndex + 1
                    // stays below Rows.Count: from row 3 the grid moves to row 4, and 4 is
                    // reported.
                    m_findResultDataGridView.CurrentCell = m_findResultDataGridView[columnIndex, rowIndex + 1];

                    ButtonFindNextClicked(sender, new IntEventArgs(rowIndex + 1));
                }
            }
        }

        /// <summary>
        /// The highlight is removed before the presenter opens the find dialog.
        /// </summary>
        private void m_buttonFind_Click(object sender, EventArgs e)
        {
            UnHighlightLastFoundObjectEvent(sender, e);

            if (ButtonFindClicked != null)
                ButtonFindClicked(sender, e);
        }

        /// <summary>
        /// The highlight is removed first; the presenter then resets the labels and empties the
        /// grid.
        /// </summary>
        private void m_buttonClear_Click(object sender, EventArgs e)
        {
            UnHighlightLastFoundObjectEvent(sender, e);

            if (ButtonClearClicked != null)
                ButtonClearClicked(sender, e);
        }

        private void m_findResultDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Manage the F1 here            
            if (e.KeyCode == Keys.F1)
            {
                // Only F1 is handled here. e.Handled stays false, so every key still reaches the
                // grid's own handling.
                if (CallF1Help != null)
                    CallF1Help(sender, new EventArgs());
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Update (enable or disable) the find previous / next buttons
        /// </summary>
        public void UpdateFindButton()
        {
            // With no current cell, as in an empty or unbound grid, both buttons keep whatever
            // state they already had.
            if (m_findResultDataGridView.CurrentCell != null)
            {
                // AllowUserToAddRows is false in the designer, so Rows.Count has no extra new-row
                // entry and totalRow - 1 is the last data row.
                int totalRow = m_findResultDataGridView.Rows.Count;
                int rowIndex = m_findResultDataGridView.CurrentCell.RowIndex;

                if (totalRow > 0)
                {
                    // With 5 rows: row 0 disables Previous and enables Next, and row 4 enables
                    // Previous and disables Next. With a single row, both are disabled.
                    m_buttonFindPrevious.Enabled = (rowIndex == 0) ? false : true;
                    m_buttonFindNext.Enabled = (rowIndex == totalRow - 1) ? false : true;
                }
            }
        }
        #endregion 

        #region Help for control controls
        private void m_buttonFindPrevious_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonFindPrevious.Enabled)
            {
                // RemoveAll drops the tooltips set on every button, so m_toolTip only carries the
                // text of the button being hovered. A disabled button gets no tooltip set here.
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonFindPrevious, Resources.ButtonFindPrevious_ToolTipText);
            }
        }

        private void m_buttonFindNext_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonFindNext.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonFindNext, Resources.ButtonFindNext_ToolTipText);
            }
        }

        private void m_buttonFind_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonFind.Enabled)
            {
                m_toolTip.RemoveAll();
                m_toolTip.SetToolTip(m_buttonFind, Resources.ButtonFind_ToolTipText);
            }
        }

        private void m_buttonClear_MouseEnter(object sender, EventArgs e)
        {
            if (m_buttonClear.Enabled)
            {
                m_toolTip.RemoveAll();
                // Same pattern as the other buttons, using the ButtonFindClear_ToolTipText
                // resource.
                m_toolTip.SetToolTip(m_buttonClear, Resources.ButtonFindClear_ToolTipText);
            }
        }
        #endregion
    }
}
