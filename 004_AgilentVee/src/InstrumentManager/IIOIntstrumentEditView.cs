/*
 * View side of the instrument property dialog. It shows the dialog, fills the bus type and Nidaq
 * driver type lists from string-and-int pairs, manages the device list and the gateway list, and
 * gets or sets each address, name, alias, board number and Nidaq field. The addresses differ in
 * type: Sicl is an int, while Visa and Nidaq are strings. Field enabling goes through
 * EnableFieldControl with a raw int that caller and view must agree on.
 */
using System;

namespace Agilent.Vee.InstrumentManager
{
    public interface IIOIntstrumentEditView
    {
        void EnableDeviceListView(bool enable);

        void ClearDeviceListView();

        void AddDeviceName2ListView(string value);

        bool ShowInstrumentPropertyEditDialog();

        void DisableInterface();

        void AddBusType(string typeStr, int value);

        int GetBusTypeValue();

        void SetInitalBusType(int value);

        void SetSiclAddress(int value);

        int GetSiclAddress();

        void SetGateway(string gateway);

        string GetGateway();

        string GetGatewaySelection();

        void SetSiclAddressSample(string value);

        void SetVisaAddress(string value);

        string GetVisaAddress();

        string GetInstrName();

        void SetInstrName(string value);

        string GetVisaAlias();

        void SetVisaAlias(string value);

        int GetBoardNumber();

        void SetBoardNumber(int value);

        void SetVisaAddressSample(string value);

        void SetNidaqDriverType(int value);

        int GetNidaqDriverType();

        string GetNidaqDriverTypeString();

        void AddNidaqDriverValueType(string type, int value);

        void SetNidaqAddress(string value);

        string GetNidaqAddress();

        void SetNidaqLiveMode(bool value);

        bool GetNidaqLiveMode();

        void SetNidaqDescript(string value);

        string GetNidaqDescript();

        void EnableFieldControl(int controlEnum, bool enable);

        void Add2GatewayList(String gateway);

        void SetGatewaySelection(String gateway);

        bool ShowGatewaySelectionDialog();
    }
}
