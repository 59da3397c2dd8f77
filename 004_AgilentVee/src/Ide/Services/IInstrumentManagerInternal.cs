/*
 * Declares the contract between the instrument configuration logic and its Windows Forms views,
 * grouped into regions for the configuration tree, interface settings, instrument properties,
 * interface editing and the context menu. Most view-facing members come as an event plus a Raise
 * method, while Request methods carry user actions the other way. Tree items travel as IntPtr
 * values: one returned by RaiseInsertItemEvent can be passed back as a parent or item to the other
 * tree calls. Event handlers return void, so where a Raise method returns a value, that value
 * comes back by some route other than a handler's return value, such as the event arguments.
 */
using System;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.Services
{
    public interface IInstrumentManagerInternal
    {
        #region IOConfigTreeCtrl

        event EventHandler<InstrumentManagerUpdateEventArgs> IOConfigChanged;

        event EventHandler<InstrumentManagerInsertItemEventArgs> IOInsertNewItem;

        event EventHandler IOClearAll;

        event EventHandler<InstrumentManagerGetChildItemEventArgs> IOGetChildItem;

        event EventHandler<InstrumentManagerGetItemEventArgs> IOGetItem;

        event EventHandler<InstrumentManagerSetItemEventArgs> IOSetItem;

        event EventHandler<InstrumentManagerGetNextSiblingItemEventArgs> IOGetNextSiblingItem;

        event EventHandler<InstrumentManagerGetPrevSiblingItemEventArgs> IOGetPrevSiblingItem;

        event EventHandler<InstrumentManagerGetParentItemEventArgs> IOGetParentItem;

        event EventHandler<InstrumentManagerDeleteItemEventArgs> IODeleteItem;

        event EventHandler<InstrumentManagerGetSelectedItemEventArgs> IOGetSelectedItem;

        event EventHandler<InstrumentManagerSelectItemEventArgs> IOSelectItem;

        /// <summary>
        /// One tree node has been deleted and its parent may need to enable delete button,
        /// or if the new selected TreeNode is an instrument config, the delete button also needs to be enabled.
        /// </summary>
        event EventHandler<InstrumentManagerEnableButtonEventArgs> IOEnableButton;

        event EventHandler<InstrumentManagerAutoConfigEventArgs> IOShowAutoConfig;

        event EventHandler<InstrumentPropertyEditEventArgs> IOGetAutoConfigCheckIDNResult;

        event EventHandler<InstrumentPropertyEditEventArgs> IOGetAutoConfigMultiDetectResult;

        event EventHandler<InstrumentManagerPrintEventArgs> IOPrintRequested;


        void RaiseUpdateIMEvent();

        /// <summary>
        /// Builds one tree node under hParentItem from a name, an opaque IntPtr param and an image
        /// index; passing the returned IntPtr as hParentItem of a later call nests a node beneath
        /// it.
        /// </summary>
        IntPtr RaiseInsertItemEvent(string instrName, IntPtr param, IntPtr hParentItem, int iImageIndex);

        void RaiseClearAllEvent();

        /// <summary>
        /// Together with RaiseGetNextSiblingItemEvent and RaiseGetPrevSiblingItemEvent, this lets a
        /// caller step through a node's children one IntPtr at a time, without any list being
        /// returned.
        /// </summary>
        IntPtr RaiseGetChildItemEvent(IntPtr hParentItem);

        IntPtr RaiseGetNextSiblingItemEvent(IntPtr hItem);

        IntPtr RaiseGetPrevSiblingItemEvent(IntPtr hItem);

        IntPtr RaiseGetParentItemEvent(IntPtr hItem);

        void RaiseSelectItemEvent(IntPtr hItem);

        /// <summary>
        /// Returns nothing, so the data read for hItem reaches the caller only through the imInfo
        /// object it passes in.
        /// </summary>
        void RaiseGetItemEvent(IntPtr hItem, InstrumentManagerDataInfo imInfo);

        /// <summary>
        /// Takes the same name, param and image index fields as RaiseInsertItemEvent, but is aimed
        /// at an existing hItem instead of creating one.
        /// </summary>
        void RaiseSetItemEvent(string name, IntPtr param, IntPtr hItem, int ImageIndex);

        void RaiseDeleteItemEvent(IntPtr hItem);

        /// <summary>
        /// Unlike RaiseGetItemEvent, this returns its InstrumentManagerDataInfo instead of filling
        /// one the caller supplies.
        /// </summary>
        InstrumentManagerDataInfo RaiseGetSelectedItemEvent();

        /// <summary>
        /// btnEnum is a plain int, so the compiler checks no range; caller and view must agree on
        /// what each number means.
        /// </summary>
        void RaiseEnableButtonEvent(int btnEnum, bool enable);

        /// <summary>
        /// The two flags go in with this request, and the two Get...Result methods that follow each
        /// return a bool for one of those same settings.
        /// </summary>
        bool RaiseShowAutoConfig(bool bCheckIDN, bool bMultiDetect);

        bool RaiseGetAutoConfigCheckIDNResultEvent();

        bool RaiseGetAutoConfigMultiDetectResultEvent();

        string RaiseIOPrintRequestedEvent();

        //Now the follow are coming from the UI

        void RequestRefreshDevice();

        /// <summary>
        /// devType is a raw int code with no enum type behind it here.
        /// </summary>
        void RequestCreateDevice(int devType);

        void RequestOptionDialog();

        void RequestAddInstrument();

        void RequestDeleteInstrument();

        void RequestSaveConfig();

        void RequestPrintConfig();

        void RequestProperties();

        void RequestHelp();

        void RequestLoadSample();

        /// <summary>
        /// Sends the node kind as an int together with two IntPtr values, the same raw types the
        /// tree Raise methods use for items and their param data.
        /// </summary>
        void RequestSelectNodeChange(int selectNodeType, IntPtr param, IntPtr handle);

        void RequestPopulateTreeView();

        bool RequestIsVisaDllLoadSuccessful();

        #endregion

        void RequestDoDragDrop();

        void RequestLoadTempIOConfig();

        void RequestReloadIOConfig();

        /// <summary>
        /// This method and the next return bool, so the UI uses them to query state, unlike the
        /// Request methods around them, which return nothing.
        /// </summary>
        bool RequestIsIOModified();

        bool RequestIsEmbeddedIO();

        #region InstrumentManagerIntf

        event EventHandler IOIntfDisable;

        event EventHandler<InstrumentManagerItfEditEventArgs> IOIntfEdit;

        event EventHandler<InstrumentManagerItfInitEventArgs> IOIntfInitBusType;

        event EventHandler<InstrumentManagerItfAddBusTypeEventArgs> IOIntfAddBusType;

        void RaiseIOIntfDisableEvent();

        /// <summary>
        /// Returns an int where RaiseIOInstrPropEditDlgEvent returns a bool, matching the int
        /// returned by IInterfaceSelectionView.ShowInterfaceEditDialog.
        /// </summary>
        int RaiseIOIntfEditDlgEvent();

        void RaiseIOIntfInitialBusTypeEvent(int initType);

        /// <summary>
        /// Each call supplies one display string with its int code; instrument bus types, Nidaq
        /// driver types and interface edit entries use the same string-and-int shape.
        /// </summary>
        void RaiseIOIntAddBusTypeEvent(string typeStr, int value);

        #endregion

        #region InstrumentManagerInstr

        event EventHandler<InstrumentPropertyEditEventArgs> IOInstrPropEdit;

        event EventHandler IOInstrPropDisable;

        event EventHandler<InstrumentPropertySetDeviceViewEventArgs> IOInstrEnableDeviceListView;

        event EventHandler<InstrumentPropertyDeviceNameEventArgs> IOInstrAddDeviceName;

        event EventHandler IOInstrClearDeviceListView;

        event EventHandler<InstrumentManagerItfAddBusTypeEventArgs> IOInstrAddBusType;

        event EventHandler<InstrumentManagerItfInitEventArgs> IOInstrInitBusType;

        event EventHandler<InstrumentPropertyBusTypeEventArgs> IOInstrGetBusTypeValue;

        event EventHandler<InstrumentPropertySetSiclAddressEventArgs> IOInstrSetSiclAddress;

        /// <summary>
        /// Get and Set share InstrumentPropertySetSiclAddressEventArgs, so one args type carries
        /// the address both ways, as do the other Get/Set event pairs in this region with their own
        /// args types.
        /// </summary>
        event EventHandler<InstrumentPropertySetSiclAddressEventArgs> IOInstrGetSiclAddress;

        event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrSetGateway;

        event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrGetGateway;

        event EventHandler<InstrumentPropertyVisaAddressEventArgs> IOInstrSetVisaAddress;

        event EventHandler<InstrumentPropertyVisaAddressEventArgs> IOInstrGetVisaAddress;

        event EventHandler<InstrumentManagerItfAddBusTypeEventArgs> IOInstrAddNidaqDriverType;

        event EventHandler<InstrumentPropertyNidaqDriverTypeEventArgs> IOInstrSetNidaqDriverType;

        event EventHandler<InstrumentPropertyNidaqDriverTypeEventArgs> IOInstrGetNidaqDriverType;

        /// <summary>
        /// Separate from IOInstrGetNidaqDriverType: the Raise methods show that that one yields the
        /// int code and this one a string.
        /// </summary>
        event EventHandler<InstrumentPropertyNidaqDriverTypeStringEventArgs> IOInstrGetNidaqDriverTypeString;

        event EventHandler<InstrumentPropertyDeviceNameEventArgs> IOInstrGetInstrName;

        event EventHandler<InstrumentPropertyDeviceNameEventArgs> IOInstrSetInstrName;

        event EventHandler<InstrumentPropertyVisaAliasEventArgs> IOInstrGetVisaAlias;

        event EventHandler<InstrumentPropertyVisaAliasEventArgs> IOInstrSetVisaAlias;

        event EventHandler<InstrumentPropertyBoardNumberEventArgs> IOInstrGetBoardNumber;

        event EventHandler<InstrumentPropertyBoardNumberEventArgs> IOInstrSetBoardNumber;

        event EventHandler<InstrumentPropertyNidaqAddressEventArgs> IOInstrGetNidaqAddress;

        event EventHandler<InstrumentPropertyNidaqAddressEventArgs> IOInstrSetNidaqAddress;

        event EventHandler<InstrumentPropertyNidaqLiveModeEventArgs> IOInstrGetNidaqLiveMode;

        event EventHandler<InstrumentPropertyNidaqLiveModeEventArgs> IOInstrSetNidaqLiveMode;

        event EventHandler<InstrumentPropertyNidaqDescEventArgs> IOInstrGetNidaqDesc;

        event EventHandler<InstrumentPropertyNidaqDescEventArgs> IOInstrSetNidaqDesc;

        event EventHandler<InstrumentPropertyMessageBoxEventArgs> IOInstrShowMessageBox;

        event EventHandler<InstrumentPropertyAddressSampleEventArgs> IOInstrSetSiclSampleAddr;

        event EventHandler<InstrumentPropertyAddressSampleEventArgs> IOInstrSetVisaSampleAddr;

        //Button Enabled changed events
        event EventHandler<InstrumentPropertyEnableEventArgs> IOInstrEnableFieldControl;

        /// <summary>
        /// Showing the dialog uses InstrumentPropertyEditEventArgs, the same type as the property
        /// edit event, while the three gateway list events share
        /// InstrumentPropertyGatewayDataEventArgs.
        /// </summary>
        event EventHandler<InstrumentPropertyEditEventArgs> IOInstrShowGatewaySelectionDialog;
        event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrGetGatewaySelection;
        event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrAddGateway;
        event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrSetGatewaySelection;

        #endregion
        #region Instrument Property
        //Property
        bool RaiseIOInstrPropEditDlgEvent();

        void RaiseIOInstrPropDisableEvent();

        void RaiseIOInstrAddBusTypeEvent(string typeStr, int value);

        void RaiseIOInstrInitialBusTypeEvent(int initType);

        int RaiseIOInstrGetBusTypeValueEvent();

        void RaiseIOInstrSetDeviceViewEvent(Boolean bShowDeviceListView);

        void RaiseIOInstrAddInstrNameEvent(string value);

        void RaiseIOInstrSetInstrNameEvent(string value);

        string RaiseIOInstrGetInstrNameEvent();

        void RaiseIOInstrClearDeviceListViewEvent();

        /// <summary>
        /// The Sicl address travels as an int, while the Visa and Nidaq addresses below are
        /// strings.
        /// </summary>
        void RaiseIOInstrSetSiclAddressEvent(int addr);

        int RaiseIOInstrGetSiclAddressEvent();

        void RaiseIOInstrSetGatewayEvent(string gateway);

        void RaiseIOInstrAddGatewayEvent(string gateway);

        string RaiseIOInstrGetGatewayEvent();

        string RaiseIOInstrGetGatewaySelectionEvent();

        void RaiseIOInstrSetGatewaySelectionEvent(string value);

        bool RaiseShowGatewaySelectionDialogEvent();

        void RaiseIOInstrSetSiclAddrSampleEvent(string value);

        void RaiseIOInstrSetVisaAddressEvent(string addr);

        string RaiseIOInstrGetVisaAddressEvent();

        string RaiseIOInstrGetVisaAliasEvent();

        void RaiseIOInstrSetVisaAliasEvent(string value);

        int RaiseIOInstrGetBoardNumberEvent();

        void RaiseIOInstrSetBoardNumberEvent(int value);

        void RaiseIOInstrSetVisaAddrSampleEvent(string value);

        void RaiseIOInstrAddNidaqDriverTypeEvent(string type, int value);

        void RaiseIOInstrSetNidaqDriverTypeEvent(int value);

        int RaiseIOInstrGetNidaqDriverTypeEvent();

        string RaiseIOInstrGetNidaqDriverTypeStringEvent();

        void RaiseIOInstrSetNidaqAddressEvent(string value);

        string RaiseIOInstrGetNidaqAddressEvent();

        void RaiseIOInstrSetNidaqLiveModeEvent(bool value);

        bool RaiseIOInstrGetNidaqLiveModeEvent();

        void RaiseIOInstrSetNidaqDescEvent(string value);

        string RaiseIOInstrGetNidaqDescEvent();

        /// <summary>
        /// The text goes in as strings, but the buttons, icon and default button are raw ints
        /// rather than Windows Forms enum types, so sender and view must use the same numbering for
        /// them.
        /// </summary>
        int RaiseShowMessageBoxEvent(string msg, string title, int messageButtons, int icon, int defaultButton);

        void RaiseIOInstrEnableFieldControlEvent(int controlEnum, bool enable);

        //Now the follow are coming from the UI

        void RequestIOInstrShowAdvancedPropertyDialog();

        /// <summary>
        /// Takes no arguments, so the new text is not handed over; a receiver that needs it has to
        /// read it back, for example through RaiseIOInstrGetVisaAddressEvent.
        /// </summary>
        void RequestIOInstrVisaAddressTextChanged();

        void RequestIOInstrVisaAliasTextChanged();

        void RequestIOInstrBusTypeChanged();

        void RequestIOInstrNidaqAddressChanged();

        void RequestIOInstrNidaqDriverTypeChanged();

        void RequestIOInstrHelp();

        void RequestIOInstrSiclAddressTextChanged();

        void RequestIOInstrInstrumentNameChanged();

        /// <summary>
        /// The only change request in this region with a parameter; isInstrumentConfig is the one
        /// piece of context the caller passes.
        /// </summary>
        void RequestIOInstrBoardNumberChanged(bool isInstrumentConfig);

        void RequestIOInstrShowGatewayListBox();

        void RequestIOInstrDeviceListSelectionChanged();

        #endregion

        #region IO Interface Edit

        /// <summary>
        /// Uses InstrumentManagerItfAddBusTypeEventArgs, the same args type as the interface and
        /// instrument add-bus-type events, and matches the shape of
        /// RaiseIOInterfaceEditEvent(typeStr, value).
        /// </summary>
        event EventHandler<InstrumentManagerItfAddBusTypeEventArgs> IOInterfaceEdit;

        event EventHandler<InterfaceEditDialogEventArgs> IOInterfaceEditShowDialog;

        event EventHandler<InterfaceEditDialogEventArgs> IOInterfaceEditIsEdited;

        event EventHandler<InstrumentPropertyBusTypeEventArgs> IOInterfaceEditGetBusType;

        event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInterfaceEditGetGateway;

        event EventHandler<InstrumentPropertyBoardNumberEventArgs> IOInterfaceEditGetBoardNumber;

        event EventHandler<InstrumentPropertyBoardNumberEventArgs> IOInterfaceEditSetBoardNumber;

        event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInterfaceEditSetGateway;

        event EventHandler SaveIOSettings;

        //window::RaiseInterfaceEditIODlg
        void RaiseIOInterfaceEditEvent(string typeStr, int value);

        //window::chkIsEditedMyself
        bool RaiseIOInterfaceEditShowDialogEvent();

        //the function from PP as a callback
        bool RaiseIOInterfaceEditIsEditedEvent();

        //window::VerifyGatewayEntry //window::Field_Ok
        int RaiseIOInterfaceEditGetBusTypeEvent();

        //window::Field_Ok
        int RaiseIOInterfaceEditGetBoardNumberEvent();

        //window:: Field_Ok
        void RaiseIOInterfaceEditSetBoardNumberEvent(int busType);

        //window::RaiseIOInterfaceEditEvent(typeStr, iValue);
        void RaiseIOInterfaceEditSetGatewayEvent(string value);

        //window::Field_Ok
        string RaiseIOInterfaceEditGetGatewayEvent();

        //functions from UI as a callback ////////////
        void RequestIOInterfaceEditHelpEvent();

        void RaiseDestroyInstrumentManagerEvent(bool exitVEE);

        void RaiseSaveIOSettingsEvent();

        #endregion

        #region IO Context Menu

        event EventHandler ShowIOContextMenu;

        event EventHandler<InstrumentContextMenuClickEventArgs> GetIOContextMenuIsClicked;

        event EventHandler<DestroyInstrumentManagerEventArgs> DestroyInstrumentManager;




        /// <summary>
        /// Called when the user right clicks on an interface or an instrument tree node.
        /// </summary>
        void RequestIOContextMenuEvent();

        /// <summary>
        /// Returns bool after the void RequestIOContextMenuEvent, the same show-then-ask split the
        /// function object browser uses with RaiseContextMenuEvent and RaiseContextMenuIsClicked.
        /// </summary>
        bool RequestIOContextMenuIsClickedEvent();

        #endregion

    }



}
