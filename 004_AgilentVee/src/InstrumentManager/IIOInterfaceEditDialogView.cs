/*
 * View side of the interface edit dialog: bus type entries, the edited state, and getters and
 * setters for board number and gateway.
 */
using System.Windows.Forms;

namespace Agilent.Vee.InstrumentManager
{
    public interface IIOInterfaceEditDialogView
    {
        void AddBusType(string typeStr, int value);
        bool IsInterfaceEdited();
        bool ShowInterfaceEditDialog();
        int GetBusType();
        int GetBoardNumber();
        void SetBoardNumber(int boardNumber);
        string GetGateway();
        void SetGateway(string gateway);
    }
}
