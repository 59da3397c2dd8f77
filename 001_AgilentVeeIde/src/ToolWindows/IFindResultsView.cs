using System;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The Find Results window as FindResultsPresenter sees it: the search's labels, its result
	/// grid and the buttons that step through it.
	/// </summary>
	internal interface IFindResultsView
	{
		/// <summary>
		/// Raised when a cell is double-clicked, with its row.
		/// </summary>
		event EventHandler<IntEventArgs> CellDoubleClicked;

		/// <summary>
		/// Raised by Find Previous, with the row now current.
		/// </summary>
		event EventHandler<IntEventArgs> ButtonFindPreviousClicked;

		/// <summary>
		/// Raised by Find Next, with the row now current.
		/// </summary>
		event EventHandler<IntEventArgs> ButtonFindNextClicked;

		/// <summary>
		/// Raised by the Find button.
		/// </summary>
		event EventHandler ButtonFindClicked;

		/// <summary>
		/// Raised by the Clear button.
		/// </summary>
		event EventHandler ButtonClearClicked;

		/// <summary>
		/// Raised when the object last found should no longer be highlighted.
		/// </summary>
		event EventHandler UnHighlightLastFoundObject;

		/// <summary>
		/// Raised by F1.
		/// </summary>
		event EventHandler CallF1Help;

		/// <summary>
		/// The summary label.
		/// </summary>
		string FindSummary { set; }

		/// <summary>
		/// The text searched for.
		/// </summary>
		string FindName { set; }

		/// <summary>
		/// The scope searched.
		/// </summary>
		string FindScope { set; }

		/// <summary>
		/// Whether the search was an advanced one.
		/// </summary>
		bool IsFindAdvance { set; }

		/// <summary>
		/// The rows shown; null empties the grid.
		/// </summary>
		object FindDataResults { set; }

		/// <summary>
		/// Whether the Find button can be used.
		/// </summary>
		bool IsFindButtonEnable { set; }

		/// <summary>
		/// Enables Find Previous and Find Next as the current row allows.
		/// </summary>
		void UpdateFindButton();
	}
}
