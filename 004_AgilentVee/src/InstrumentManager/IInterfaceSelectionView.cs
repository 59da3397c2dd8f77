/*
 * Interface selection view: fill bus types, set the initial one, disable it, or show the dialog.
 */
namespace Agilent.Vee.InstrumentManager
{
    public interface IInterfaceSelectionView
    {
		void AddBusType(string typeStr, int value);
		void SetInitalBusType(int value);
		void Disable();
		int ShowInterfaceEditDialog();


	}
}
