using System;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The call stack window as CallStackWindowPresenter sees it: one row per frame.
	/// </summary>
	internal interface ICallStackWindowView
	{
		/// <summary>
		/// Raised when the user chooses a frame; the args carry the frame's handle.
		/// </summary>
		event EventHandler<CallStackEventArgs> SelectElement;

		/// <summary>
		/// Adds a row for a frame.
		/// </summary>
		void AddOneItem(string str, IntPtr devicePoint);

		/// <summary>
		/// Removes every row.
		/// </summary>
		void ClearAll();

		/// <summary>
		/// Marks the first row as the top of the stack.
		/// </summary>
		void SetTopItemIcon();
	}
}
