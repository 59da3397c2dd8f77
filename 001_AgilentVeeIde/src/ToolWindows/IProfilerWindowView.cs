using System;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The profiler window as ProfilerWindowPresenter sees it: a result list and its buttons.
	/// </summary>
	internal interface IProfilerWindowView
	{
		/// <summary>
		/// Raised by the Start button.
		/// </summary>
		event EventHandler StartButtonClicked;

		/// <summary>
		/// Raised by the Stop button.
		/// </summary>
		event EventHandler StopButtonClicked;

		/// <summary>
		/// Raised by the Clear button.
		/// </summary>
		event EventHandler ClearButtonClicked;

		/// <summary>
		/// Raised by the Refresh button.
		/// </summary>
		event EventHandler RefreshButtonClicked;

		/// <summary>
		/// Raised by the Save button with the file to save to.
		/// </summary>
		event EventHandler<ProfilerStringEventArgs> SaveButtonClicked;

		/// <summary>
		/// Raised by the Help button.
		/// </summary>
		event EventHandler HelpButtonClicked;

		/// <summary>
		/// Raised when a row is double-clicked, with the row's tag.
		/// </summary>
		event EventHandler<ProfilerIntEventArgs> ItemDoubleClicked;

		/// <summary>
		/// Raised when a column header is clicked, with the column's index.
		/// </summary>
		event EventHandler<ProfilerIntEventArgs> ColumnClicked;

		/// <summary>
		/// Raised when the options dialog is closed with OK.
		/// </summary>
		event EventHandler<ProfilerOptionsChangedEventArgs> OptionsChanged;

		/// <summary>
		/// Puts one cell of the results at the given row and column.
		/// </summary>
		void AddProfilerItem(string data, int row, int column, int image, IntPtr tagUF);

		/// <summary>
		/// Removes the row whose tag is given.
		/// </summary>
		void DeleteProfilerItem(int itemDelTag);

		/// <summary>
		/// Selects the row last chosen again.
		/// </summary>
		void HighlightSelectedItem();

		/// <summary>
		/// Brings the buttons in step with the profiler's state.
		/// </summary>
		void UpdateProfiler();
	}
}
