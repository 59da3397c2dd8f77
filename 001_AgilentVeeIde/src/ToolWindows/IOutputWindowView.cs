using System;
using System.Collections.ObjectModel;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The output window as OutputWindowPresenter sees it: a pane selector, a Clear button and the
	/// lines of the active pane.
	/// </summary>
	internal interface IOutputWindowView
	{
		/// <summary>
		/// Raised when the user clicks the Clear button.
		/// </summary>
		event EventHandler ClearButtonClicked;

		/// <summary>
		/// Raised when the user picks another pane.
		/// </summary>
		event EventHandler SelectedPaneChanged;

		/// <summary>
		/// The pane shown in the selector.
		/// </summary>
		object SelectedOutputWindowPane { get; set; }

		/// <summary>
		/// The lines shown; setting appends them.
		/// </summary>
		ReadOnlyCollection<string> Lines { get; set; }

		/// <summary>
		/// Adds a pane to the selector.
		/// </summary>
		void AddPaneToSelection(IOutputWindowPane pane);

		/// <summary>
		/// Removes a pane from the selector.
		/// </summary>
		void RemovePaneFromSelection(IOutputWindowPane pane);

		/// <summary>
		/// Shows one more line.
		/// </summary>
		void AppendText(string text);

		/// <summary>
		/// Empties the lines shown.
		/// </summary>
		void Clear();
	}
}
