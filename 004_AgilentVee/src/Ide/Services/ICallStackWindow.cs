/*
 * Call stack window contract whose items carry display text and an IntPtr device, which
 * SelectOneItem also takes.
 */
using System;

namespace Agilent.Vee.Ide.Services
{
	public interface ICallStackWindow
	{
		event EventHandler<CallStackEventArgs> OnAddOneItem;

		void RequestAddOneItem(string itemString, IntPtr device);

		void GetCallStackData();

		void SelectOneItem(IntPtr device);


	}
}
