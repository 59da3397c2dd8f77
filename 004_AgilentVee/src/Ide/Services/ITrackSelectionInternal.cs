/*
 * Raises selection changes by SelectionType and exposes the active window's client view and
 * context carrier as IntPtrs.
 */
using System;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
	public interface ITrackSelectionInternal
	{
		void RaiseSelectionChangedEvent(SelectionType type);

		IntPtr GetActiveWindowClientView();

		IntPtr GetActiveWindowContextCarrier();
	}
}
