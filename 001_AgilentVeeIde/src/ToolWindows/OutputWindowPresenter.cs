/*
 * Connects the output window service to its view in both directions. Service events about the
 * active pane, its text and the pane list become view calls, while the view's clear button and
 * pane selection become calls on the active pane and on the service. The constructor subscribes to
 * both sides and then fills the combo box with the panes that already exist.
 */
using System;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Services;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// Controller class to send info between the service and the UserControl.
	/// </summary>
	internal class OutputWindowPresenter
	{
		OutputWindow m_outputWindowService;
		IOutputWindowView m_outputWindowView;

        /// <summary>
        /// Initializes a new instance of the OutputWindowPresenter class.
        /// </summary>
		public OutputWindowPresenter(OutputWindow outputWindowService, IOutputWindowView outputWindowView)
		{
			// Opening a solution is routed to the same handler as a pane-cleared event, so it
			// empties the grid without touching any pane's stored lines.
			IApplication application = Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SApplication)) as IApplication;
			application.SolutionOpening += this.m_outputWindowService_ActivePaneTextCleared;

			//add event handlers to the service.
			m_outputWindowService = outputWindowService;
			m_outputWindowService.ActivePaneChanged += this.m_outputWindowService_ActivePaneChanged;
			m_outputWindowService.ActivePaneTextAppended += this.m_outputWindowService_ActivePaneTextAppended;
			m_outputWindowService.ActivePaneTextCleared += this.m_outputWindowService_ActivePaneTextCleared;
			m_outputWindowService.PaneAdded += this.m_outputWindowService_PaneAdded;
			m_outputWindowService.PaneRemoved += this.m_outputWindowService_PaneRemoved;

			//add event handlers to the view
			m_outputWindowView = outputWindowView;
			m_outputWindowView.ClearButtonClicked += this.m_outputWindowView_ClearButtonClicked;
			m_outputWindowView.SelectedPaneChanged += this.m_outputWindowView_SelectedPaneChanged;

			//populate the combo box.
			foreach (OutputWindowPane pane in m_outputWindowService.Panes)
			{
				// Each pane already held by the service goes into the combo box; the loop's cast
				// requires every pane to be an OutputWindowPane.
				m_outputWindowView.AddPaneToSelection(pane);
			}
		}

		//---------Service event handlers-----

		private void m_outputWindowService_ActivePaneTextCleared(object sender, EventArgs e)
		{
			m_outputWindowView.Clear();
		}

		private void m_outputWindowService_ActivePaneTextAppended(object sender, TextAppendedEventArgs e)
		{
			m_outputWindowView.AppendText(e.AppendedText);
		}

		private void m_outputWindowService_ActivePaneChanged(object sender, PaneUpdateEventArgs e)
		{
			// Order matters: select the pane, empty the grid, then refill it from a snapshot of
			// the pane's lines, since the Lines setter only appends.
			m_outputWindowView.SelectedOutputWindowPane = e.Pane;
			m_outputWindowView.Clear();
			m_outputWindowView.Lines = ((OutputWindowPane)e.Pane).Lines;
		}

		private void m_outputWindowService_PaneAdded(object sender, PaneUpdateEventArgs e)
		{
			m_outputWindowView.AddPaneToSelection(e.Pane);
		}

		private void m_outputWindowService_PaneRemoved(object sender, PaneUpdateEventArgs e)
		{
			m_outputWindowView.RemovePaneFromSelection(e.Pane);
		}
		//-------------View event handlers -------

		private void m_outputWindowView_ClearButtonClicked(object sender, EventArgs e)
		{
			// Only the pane is cleared here; the grid itself is emptied solely through the
			// ActivePaneTextCleared handler.
			IOutputWindowPane activePane = m_outputWindowService.GetActivePane();

			if (activePane != null)
			{
				activePane.Clear();
			}
		}

		private void m_outputWindowView_SelectedPaneChanged(object sender, EventArgs e)
		{
			// Null when the combo box has no selection, in which case the active pane is left as
			// it is.
			IOutputWindowPane pane = (IOutputWindowPane)m_outputWindowView.SelectedOutputWindowPane;
			if (pane != null)
			{
				m_outputWindowService.ChangeActivePane(pane);
			}
		}
	}
}
