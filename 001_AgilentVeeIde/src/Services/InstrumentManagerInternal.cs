/*
 * Connects a native instrument-management layer with managed UI code in both directions. The
 * Request methods forward UI actions to static VeerunNativeMethods calls and return whatever those
 * calls return. The Raise methods turn callbacks into .NET events: each builds an args object,
 * runs every subscriber with it, and reads the answer back from that same object. The class keeps
 * no state beyond its event delegates, so a callback raised before any handler is attached has no
 * effect and returns a fixed fallback (null, false, -1, 0 or IntPtr.Zero). All methods are
 * explicit IInstrumentManagerInternal implementations, so they are reached only through that
 * interface, and deriving from MarshalByRefObject lets a remoted instance be used by proxy across
 * application-domain boundaries.
 */
using System;
using System.Windows.Forms;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using System.Security.Principal;
using System.Security.AccessControl;


namespace Agilent.Vee.Ide.Services
{
    #region InstrumentManagerInternal
    /// <summary>
    /// This handles Instrument callbacks that are remote calls. 
    /// This class wraps the events raised by the native instrument manager.
    /// </summary>
    class InstrumentManagerInternal : MarshalByRefObject, SInstrumentManagerInternal, IInstrumentManagerInternal
    {
        #region Events
        ///////////////////////////////////////////////////////////////////////
        //  All Events needed for this class
        ///////////////////////////////////////////////////////////////////////
        public event EventHandler<InstrumentManagerPrintEventArgs> IOPrintRequested;
        /// <summary>
        /// Raised by RaiseUpdateIMEvent with a freshly built InstrumentManagerUpdateEventArgs.
        /// Nothing is read back from the args afterwards, so handlers can only react and cannot
        /// answer.
        /// </summary>
        public event EventHandler<InstrumentManagerUpdateEventArgs> IOConfigChanged;
        /// <summary>
        /// Raised by RaiseInsertItemEvent. A handler reports the handle of the item it created
        /// through CurrentItem, and the raise method passes that handle back to its caller, or
        /// IntPtr.Zero when nobody subscribes.
        /// </summary>
        public event EventHandler<InstrumentManagerInsertItemEventArgs> IOInsertNewItem;
        /// <summary>
        /// Raised by RaiseClearAllEvent with plain EventArgs, so handlers get no data beyond the
        /// sender.
        /// </summary>
        public event EventHandler IOClearAll;
        /// <summary>
        /// IOGetChildItem, IOGetNextSiblingItem, IOGetPrevSiblingItem and IOGetParentItem are tree
        /// queries. Each raise method passes one item handle in, returns the handle a handler
        /// writes back, and falls back to IntPtr.Zero.
        /// </summary>
        public event EventHandler<InstrumentManagerGetChildItemEventArgs> IOGetChildItem;
        /// <summary>
        /// Unlike the other tree queries, the answer for IOGetItem is not returned.
        /// RaiseGetItemEvent copies it field by field into an InstrumentManagerDataInfo that the
        /// caller supplies.
        /// </summary>
        public event EventHandler<InstrumentManagerGetItemEventArgs> IOGetItem;
        public event EventHandler<InstrumentManagerSetItemEventArgs> IOSetItem;
        public event EventHandler<InstrumentManagerGetNextSiblingItemEventArgs> IOGetNextSiblingItem;
        public event EventHandler<InstrumentManagerGetPrevSiblingItemEventArgs> IOGetPrevSiblingItem;
        public event EventHandler<InstrumentManagerDeleteItemEventArgs> IODeleteItem;
        /// <summary>
        /// RaiseGetSelectedItemEvent returns the InstrumentManagerDataInfo found on the args after
        /// the handlers run, or null when there is no subscriber.
        /// </summary>
        public event EventHandler<InstrumentManagerGetSelectedItemEventArgs> IOGetSelectedItem;
        public event EventHandler<InstrumentManagerSelectItemEventArgs> IOSelectItem;
        public event EventHandler<InstrumentManagerGetParentItemEventArgs> IOGetParentItem;
        /// <summary>
        /// Raised by RaiseEnableButtonEvent with an integer button code and an enable flag, both
        /// passed through unchanged.
        /// </summary>
        public event EventHandler<InstrumentManagerEnableButtonEventArgs> IOEnableButton;
        /// <summary>
        /// Raised by RaiseShowAutoConfig. The two flags passed in are placed in the args, and the
        /// handler's Return value goes back to the caller.
        /// </summary>
        public event EventHandler<InstrumentManagerAutoConfigEventArgs> IOShowAutoConfig;
        /// <summary>
        /// IOIntfInitBusType and IOInstrInitBusType both carry a single int in
        /// InstrumentManagerItfInitEventArgs. The first is raised by RaiseIOIntfInitialBusTypeEvent
        /// and the second by RaiseIOInstrInitialBusTypeEvent, so one handler does not receive the
        /// other's calls.
        /// </summary>
        public event EventHandler<InstrumentManagerItfInitEventArgs> IOIntfInitBusType;
        /// <summary>
        /// Raised by RaiseIOIntAddBusTypeEvent with a (type string, value) pair. The same args type
        /// also serves IOInstrAddBusType, IOInstrAddNidaqDriverType and IOInterfaceEdit.
        /// </summary>
        public event EventHandler<InstrumentManagerItfAddBusTypeEventArgs> IOIntfAddBusType;
        /// <summary>
        /// Raised by RaiseIOIntfEditDlgEvent. The BusType a handler leaves on the args is returned
        /// to the caller, and -1 is returned when there is no subscriber.
        /// </summary>
        public event EventHandler<InstrumentManagerItfEditEventArgs> IOIntfEdit;
        public event EventHandler IOIntfDisable;
        /// <summary>
        /// Carries the exitVEE flag handed to RaiseDestroyInstrumentManagerEvent. This class only
        /// forwards the flag and does not act on it.
        /// </summary>
        public event EventHandler<DestroyInstrumentManagerEventArgs> DestroyInstrumentManager;

        ///////////////////////////////////////////////////////////////////////
        //  All Events needed for Interface Edit dialog
        ///////////////////////////////////////////////////////////////////////
        public event EventHandler<InstrumentManagerItfAddBusTypeEventArgs> IOInterfaceEdit;
        /// <summary>
        /// IOInterfaceEditShowDialog and IOInterfaceEditIsEdited share
        /// InterfaceEditDialogEventArgs. Their raise methods return its Return value, or false when
        /// there is no subscriber.
        /// </summary>
        public event EventHandler<InterfaceEditDialogEventArgs> IOInterfaceEditShowDialog;
        public event EventHandler<InterfaceEditDialogEventArgs> IOInterfaceEditIsEdited;
        public event EventHandler<InstrumentPropertyBusTypeEventArgs> IOInterfaceEditGetBusType;
        public event EventHandler<InstrumentPropertyBoardNumberEventArgs> IOInterfaceEditGetBoardNumber;
        public event EventHandler<InstrumentPropertyBoardNumberEventArgs> IOInterfaceEditSetBoardNumber;
        public event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInterfaceEditGetGateway;
        /// <summary>
        /// Raised by RaiseSaveIOSettingsEvent with plain EventArgs. It sits among the
        /// interface-edit events but shares no args type with them.
        /// </summary>
        public event EventHandler SaveIOSettings;
        /// <summary>
        /// The gateway setter and getter share InstrumentPropertyGatewayDataEventArgs. Setters
        /// build it with the new value; getters build it with null and read GateWay back.
        /// </summary>
        public event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInterfaceEditSetGateway;

        /// <summary>
        /// control events for io tree
        /// </summary>
        public event EventHandler ShowIOContextMenu;
        /// <summary>
        /// Raised by RequestIOContextMenuIsClickedEvent with args seeded as not clicked. The
        /// IsClicked value found afterwards is returned.
        /// </summary>
        public event EventHandler<InstrumentContextMenuClickEventArgs> GetIOContextMenuIsClicked;

        ///////////////////////////////////////////////////////////////////////
        //  All Events needed for Instrument Property dialog
        ///////////////////////////////////////////////////////////////////////
        public event EventHandler<InstrumentPropertyEditEventArgs> IOGetAutoConfigCheckIDNResult;
        /// <summary>
        /// Both auto-config result queries use a parameterless InstrumentPropertyEditEventArgs and
        /// return its Return flag, or false when there is no subscriber.
        /// </summary>
        public event EventHandler<InstrumentPropertyEditEventArgs> IOGetAutoConfigMultiDetectResult;
        public event EventHandler IOInstrClearDeviceListView;
        /// <summary>
        /// Raised by RaiseIOInstrSetDeviceViewEvent. The event name and the raise method name
        /// differ, so search by this event name when tracing handlers.
        /// </summary>
        public event EventHandler<InstrumentPropertySetDeviceViewEventArgs> IOInstrEnableDeviceListView;
        /// <summary>
        /// Raised by RaiseIOInstrAddInstrNameEvent with one name string per call.
        /// </summary>
        public event EventHandler<InstrumentPropertyDeviceNameEventArgs> IOInstrAddDeviceName;
        public event EventHandler<InstrumentPropertyEditEventArgs> IOInstrPropEdit;
        public event EventHandler IOInstrPropDisable;
        public event EventHandler<InstrumentManagerItfAddBusTypeEventArgs> IOInstrAddBusType;
        public event EventHandler<InstrumentManagerItfInitEventArgs> IOInstrInitBusType;
        public event EventHandler<InstrumentPropertyBusTypeEventArgs> IOInstrGetBusTypeValue;
        /// <summary>
        /// The SICL address setter and getter both use InstrumentPropertySetSiclAddressEventArgs.
        /// The getter seeds it with 0 and returns Address, or -1 when there is no subscriber.
        /// </summary>
        public event EventHandler<InstrumentPropertySetSiclAddressEventArgs> IOInstrSetSiclAddress;
        public event EventHandler<InstrumentPropertySetSiclAddressEventArgs> IOInstrGetSiclAddress;
        public event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrSetGateway;
        public event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrAddGateway;
        public event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrGetGateway;
        /// <summary>
        /// The selection pair (IOInstrGetGatewaySelection, IOInstrSetGatewaySelection) is separate
        /// from IOInstrGetGateway and IOInstrSetGateway, although all four use the same args type.
        /// A handler attached to one pair does not answer the other.
        /// </summary>
        public event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrGetGatewaySelection;
        public event EventHandler<InstrumentPropertyGatewayDataEventArgs> IOInstrSetGatewaySelection;
        public event EventHandler<InstrumentPropertyVisaAddressEventArgs> IOInstrSetVisaAddress;
        public event EventHandler<InstrumentPropertyVisaAddressEventArgs> IOInstrGetVisaAddress;
        /// <summary>
        /// Shares InstrumentManagerItfAddBusTypeEventArgs with the bus-type events, so its handler
        /// receives the same (type string, value) pair.
        /// </summary>
        public event EventHandler<InstrumentManagerItfAddBusTypeEventArgs> IOInstrAddNidaqDriverType;
        public event EventHandler<InstrumentPropertyDeviceNameEventArgs> IOInstrGetInstrName;
        public event EventHandler<InstrumentPropertyDeviceNameEventArgs> IOInstrSetInstrName;
        public event EventHandler<InstrumentPropertyNidaqDriverTypeEventArgs> IOInstrSetNidaqDriverType;
        /// <summary>
        /// IOInstrGetNidaqDriverType answers with an int, or -1 without subscribers.
        /// IOInstrGetNidaqDriverTypeString answers with a string, or null without subscribers,
        /// through its own args type.
        /// </summary>
        public event EventHandler<InstrumentPropertyNidaqDriverTypeEventArgs> IOInstrGetNidaqDriverType;
        public event EventHandler<InstrumentPropertyNidaqDriverTypeStringEventArgs> IOInstrGetNidaqDriverTypeString;
        public event EventHandler<InstrumentPropertyVisaAliasEventArgs> IOInstrGetVisaAlias;
        public event EventHandler<InstrumentPropertyVisaAliasEventArgs> IOInstrSetVisaAlias;
        /// <summary>
        /// Board-number getters read BorderNumber from args seeded with 0 and fall back to -1. The
        /// interface-edit board-number events use the same args type.
        /// </summary>
        public event EventHandler<InstrumentPropertyBoardNumberEventArgs> IOInstrGetBoardNumber;
        public event EventHandler<InstrumentPropertyBoardNumberEventArgs> IOInstrSetBoardNumber;
        public event EventHandler<InstrumentPropertyNidaqAddressEventArgs> IOInstrGetNidaqAddress;
        public event EventHandler<InstrumentPropertyNidaqAddressEventArgs> IOInstrSetNidaqAddress;
        /// <summary>
        /// The live-mode getter seeds its args with false, which matches its fallback when there is
        /// no subscriber.
        /// </summary>
        public event EventHandler<InstrumentPropertyNidaqLiveModeEventArgs> IOInstrGetNidaqLiveMode;
        public event EventHandler<InstrumentPropertyNidaqLiveModeEventArgs> IOInstrSetNidaqLiveMode;
        public event EventHandler<InstrumentPropertyNidaqDescEventArgs> IOInstrGetNidaqDesc;
        public event EventHandler<InstrumentPropertyNidaqDescEventArgs> IOInstrSetNidaqDesc;
        /// <summary>
        /// Raised by RaiseShowMessageBoxEvent with the message, the title and three integer codes
        /// for buttons, icon and default button. The handler's integer Return comes back, or 0 when
        /// there is no subscriber.
        /// </summary>
        public event EventHandler<InstrumentPropertyMessageBoxEventArgs> IOInstrShowMessageBox;
        /// <summary>
        /// The two sample-address events each receive one string from their raise methods
        /// (RaiseIOInstrSetSiclAddrSampleEvent and RaiseIOInstrSetVisaAddrSampleEvent) and return
        /// nothing.
        /// </summary>
        public event EventHandler<InstrumentPropertyAddressSampleEventArgs> IOInstrSetSiclSampleAddr;
        public event EventHandler<InstrumentPropertyAddressSampleEventArgs> IOInstrSetVisaSampleAddr;
        /// <summary>
        /// Raised by RaiseIOInstrEnableFieldControlEvent with an integer control code and an enable
        /// flag.
        /// </summary>
        public event EventHandler<InstrumentPropertyEnableEventArgs> IOInstrEnableFieldControl;
        /// <summary>
        /// Raised by RaiseShowGatewaySelectionDialogEvent. The handler's Return flag is returned,
        /// or false when there is no subscriber.
        /// </summary>
        public event EventHandler<InstrumentPropertyEditEventArgs> IOInstrShowGatewaySelectionDialog;
        #endregion

        #region Interface Direct Functions
        // These are the functions that native code directly executes when the 
        // user does things in the UI, But that don't cause a callback.
        // All of these functions should simply relay to function calls in
        // the native code.
        void IInstrumentManagerInternal.RequestRefreshDevice()
        { VeerunNativeMethods.instrumentManager_RefreshInstrumentManager(); }
        /// <summary>
        /// Passes devType to the native call unchanged; no range check happens in managed code.
        /// </summary>
        void IInstrumentManagerInternal.RequestCreateDevice(int devType)
        { VeerunNativeMethods.instrumentManager_CreateDevice(devType); }
        void IInstrumentManagerInternal.RequestOptionDialog()
        { VeerunNativeMethods.instrumentManager_OptionDialog(); }
        void IInstrumentManagerInternal.RequestAddInstrument()
        { VeerunNativeMethods.instrumentManager_AddInstrument(); }
        void IInstrumentManagerInternal.RequestDeleteInstrument()
        { VeerunNativeMethods.instrumentManager_DeleteInstrument(); }
        void IInstrumentManagerInternal.RequestSaveConfig()
        { VeerunNativeMethods.instrumentManager_SaveConfig(); }
        void IInstrumentManagerInternal.RequestLoadTempIOConfig()
        { VeerunNativeMethods.instrumentManager_LoadTempIOConfig(); }
        /// <summary>
        /// RequestReloadIOConfig maps to the native ReloadDefaultConfig entry point, so the request
        /// name and the native name differ.
        /// </summary>
        void IInstrumentManagerInternal.RequestReloadIOConfig()
        { VeerunNativeMethods.instrumentManager_ReloadDefaultConfig(); }
        /// <summary>
        /// Returns the native answer directly. These Request queries have no fallback value because
        /// no event lookup is involved.
        /// </summary>
        bool IInstrumentManagerInternal.RequestIsIOModified()
        { return VeerunNativeMethods.instrumentManager_IsIOModified(); }
        bool IInstrumentManagerInternal.RequestIsEmbeddedIO()
        { return VeerunNativeMethods.instrumentManager_IsEmbeddedIO(); }
        /// <summary>
        /// RequestProperties calls into the editInterface_ native group, not the instrumentManager_
        /// group used by its neighbours.
        /// </summary>
        void IInstrumentManagerInternal.RequestProperties()
        { VeerunNativeMethods.editInterface_InterfaceProperties(); }
        void IInstrumentManagerInternal.RequestPrintConfig()
        { VeerunNativeMethods.instrumentManager_PrintConfig(); }
        void IInstrumentManagerInternal.RequestHelp()
        { VeerunNativeMethods.instrumentManager_Help(); }
        void IInstrumentManagerInternal.RequestLoadSample()
        { VeerunNativeMethods.instrumentManager_LoadSample(); }
        /// <summary>
        /// All three arguments reach the native call unchanged; the pointers are neither checked
        /// nor dereferenced here.
        /// </summary>
        void IInstrumentManagerInternal.RequestSelectNodeChange(int selectNodeType, IntPtr param, IntPtr handle)
        { VeerunNativeMethods.instrumentManager_SelectedNodeChange(selectNodeType, param, handle); }
        bool IInstrumentManagerInternal.RequestIsVisaDllLoadSuccessful()
        { return VeerunNativeMethods.instrumentManager_IsVisaDllLoadSuccessful(); }
        void IInstrumentManagerInternal.RequestPopulateTreeView()
        { VeerunNativeMethods.instrumentManager_PopulateTreeView(); }
        /// <summary>
        /// RequestDoDragDrop relays to echoBoxDoDragDrop, which lies outside the instrumentManager_
        /// group.
        /// </summary>
        void IInstrumentManagerInternal.RequestDoDragDrop()
        { VeerunNativeMethods.echoBoxDoDragDrop(); }
        #endregion

        #region Java IO Tree callbacks
        //Invoke IO related Events
        string IInstrumentManagerInternal.RaiseIOPrintRequestedEvent()
        {
            // The event delegate is copied into a local before the null test. A handler removed on
            // another thread between the test and the call then cannot cause a null dereference.
            // Every raise method below follows the same pattern.
            EventHandler<InstrumentManagerPrintEventArgs> ioEvents;
            ioEvents = this.IOPrintRequested;
            if (ioEvents != null)
            {
                InstrumentManagerPrintEventArgs args = new InstrumentManagerPrintEventArgs();
                // All subscribers run in order on the same args object, so if several handlers set
                // FilePath, the last write wins.
                ioEvents(this, args);
                // The caller receives whatever FilePath holds after every handler has run.
                return args.FilePath;
            }
            // Null tells the caller that no handler was attached to supply a path.
            return null;
        }

        bool IInstrumentManagerInternal.RaiseGetAutoConfigCheckIDNResultEvent()
        {
            EventHandler<InstrumentPropertyEditEventArgs> ioEvents;
            ioEvents = this.IOGetAutoConfigCheckIDNResult;
            if (ioEvents != null)
            {
                InstrumentPropertyEditEventArgs args = new InstrumentPropertyEditEventArgs();
                ioEvents(this, args);
                // Only the args' Return flag is reported; this method gives it no further meaning.
                return args.Return;
            }
            // Returns false with no subscriber, the same value as a negative answer, so callers
            // cannot tell the two cases apart.
            return false;
        }

        bool IInstrumentManagerInternal.RaiseGetAutoConfigMultiDetectResultEvent()
        {
            EventHandler<InstrumentPropertyEditEventArgs> ioEvents;
            ioEvents = this.IOGetAutoConfigMultiDetectResult;
            if (ioEvents != null)
            {
                InstrumentPropertyEditEventArgs args = new InstrumentPropertyEditEventArgs();
                ioEvents(this, args);
                return args.Return;
            }
            return false;
        }

        void IInstrumentManagerInternal.RaiseUpdateIMEvent()
        {
            EventHandler<InstrumentManagerUpdateEventArgs> ioEvents;
            ioEvents = this.IOConfigChanged;
            if (ioEvents != null)
            {
                InstrumentManagerUpdateEventArgs args = new InstrumentManagerUpdateEventArgs();
                // Nothing is read back; the args exist only to notify the subscribers.
                ioEvents(this, args);
            }
        }

        IntPtr IInstrumentManagerInternal.RaiseInsertItemEvent(string instrName, IntPtr param, IntPtr hParentItem, int iImageIndex)
        {
            EventHandler<InstrumentManagerInsertItemEventArgs> ioEvents;
            ioEvents = this.IOInsertNewItem;
            if (ioEvents != null)
            {
                // The four arguments are copied into the args in the order they arrive.
                // hParentItem is not checked, so an IntPtr.Zero parent is left for the handler to
                // interpret.
                InstrumentManagerInsertItemEventArgs args = new InstrumentManagerInsertItemEventArgs(instrName, param, hParentItem, iImageIndex);
                ioEvents(this, args);
                // Hands the caller the handle that the handler recorded for the inserted item.
                return args.CurrentItem;
            }
            // IntPtr.Zero with no subscriber, so a zero handle must be read as meaning no item was
            // inserted.
            return IntPtr.Zero;
        }

        void IInstrumentManagerInternal.RaiseClearAllEvent()
        {
            EventHandler ioEvents;
            ioEvents = this.IOClearAll;
            if (ioEvents != null)
            {
                // A new EventArgs is built on each call instead of reusing EventArgs.Empty;
                // handlers receive no data either way.
                EventArgs args = new EventArgs();
                ioEvents(this, args);
            }
        }

        bool IInstrumentManagerInternal.RaiseShowAutoConfig(bool bCheckIDN, bool bMultiDetect)
        {
            EventHandler<InstrumentManagerAutoConfigEventArgs> ioEvents;
            ioEvents = this.IOShowAutoConfig;
            if (ioEvents != null)
            {
                // bCheckIDN and bMultiDetect are placed in the args in this order. Swapping them
                // would change which option a handler sees, with no error raised.
                InstrumentManagerAutoConfigEventArgs args = new InstrumentManagerAutoConfigEventArgs(bCheckIDN, bMultiDetect);
                ioEvents(this, args);
                return args.Return;
            }
            return false;
        }

        IntPtr IInstrumentManagerInternal.RaiseGetChildItemEvent(IntPtr hParentItem)
        {
            EventHandler<InstrumentManagerGetChildItemEventArgs> ioEvents;
            ioEvents = this.IOGetChildItem;
            if (ioEvents != null)
            {
                // A caller walking children would pass the parent handle here, then pass each
                // returned handle to RaiseGetNextSiblingItemEvent until IntPtr.Zero appears. With
                // no subscriber, the first call already returns IntPtr.Zero, so such a walk ends
                // at once.
                InstrumentManagerGetChildItemEventArgs args = new InstrumentManagerGetChildItemEventArgs(hParentItem);
                ioEvents(this, args);
                return args.ChildItem;
            }
            return IntPtr.Zero;
        }

        IntPtr IInstrumentManagerInternal.RaiseGetNextSiblingItemEvent(IntPtr hItem)
        {
            EventHandler<InstrumentManagerGetNextSiblingItemEventArgs> ioEvents;
            ioEvents = this.IOGetNextSiblingItem;
            if (ioEvents != null)
            {
                InstrumentManagerGetNextSiblingItemEventArgs args = new InstrumentManagerGetNextSiblingItemEventArgs(hItem);
                ioEvents(this, args);
                // The handle of the item after hItem at the same level, as set by the handler.
                return args.SiblingItem;
            }
            return IntPtr.Zero;
        }

        IntPtr IInstrumentManagerInternal.RaiseGetPrevSiblingItemEvent(IntPtr hItem)
        {
            EventHandler<InstrumentManagerGetPrevSiblingItemEventArgs> ioEvents;
            ioEvents = this.IOGetPrevSiblingItem;
            if (ioEvents != null)
            {
                InstrumentManagerGetPrevSiblingItemEventArgs args = new InstrumentManagerGetPrevSiblingItemEventArgs(hItem);
                ioEvents(this, args);
                // Mirrors the next-sibling query but reads the preceding sibling; the fallback is
                // also IntPtr.Zero.
                return args.SiblingItem;
            }
            return IntPtr.Zero;
        }

        IntPtr IInstrumentManagerInternal.RaiseGetParentItemEvent(IntPtr hItem)
        {
            EventHandler<InstrumentManagerGetParentItemEventArgs> ioEvents;
            ioEvents = this.IOGetParentItem;
            if (ioEvents != null)
            {
                InstrumentManagerGetParentItemEventArgs args = new InstrumentManagerGetParentItemEventArgs(hItem);
                ioEvents(this, args);
                // Returns the handler's parent handle. The fallback is IntPtr.Zero, the same value
                // a caller would see for an item with no parent.
                return args.ParentItem;
            }
            return IntPtr.Zero;
        }

        void IInstrumentManagerInternal.RaiseDeleteItemEvent(IntPtr hItem)
        {
            EventHandler<InstrumentManagerDeleteItemEventArgs> ioEvents;
            ioEvents = this.IODeleteItem;
            if (ioEvents != null)
            {
                // The handle is passed on without checks. Nothing is returned, so the caller
                // cannot learn whether a handler removed anything.
                InstrumentManagerDeleteItemEventArgs args = new InstrumentManagerDeleteItemEventArgs(hItem);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseSelectItemEvent(IntPtr hItem)
        {
            EventHandler<InstrumentManagerSelectItemEventArgs> ioEvents;
            ioEvents = this.IOSelectItem;
            if (ioEvents != null)
            {
                // Selection is a notification only; to read the current selection back, use
                // RaiseGetSelectedItemEvent.
                InstrumentManagerSelectItemEventArgs args = new InstrumentManagerSelectItemEventArgs(hItem);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseGetItemEvent(IntPtr hItem, InstrumentManagerDataInfo dataInfo)
        {
            EventHandler<InstrumentManagerGetItemEventArgs> ioEvents;
            ioEvents = this.IOGetItem;
            if (ioEvents != null)
            {
                // Only the handle goes into the args; the handler supplies ImageIndex, Name and
                // Parameter.
                InstrumentManagerGetItemEventArgs args = new InstrumentManagerGetItemEventArgs(hItem);
                ioEvents(this, args);
                // dataInfo must be non-null whenever a handler is attached, because its fields are
                // written here. With no subscriber, dataInfo is left exactly as the caller passed
                // it.
                dataInfo.ImageIndex = args.ImageIndex;
                dataInfo.Name = args.Name;
                dataInfo.Parameter = args.Parameter;
            }
        }

        InstrumentManagerDataInfo IInstrumentManagerInternal.RaiseGetSelectedItemEvent()
        {
            EventHandler<InstrumentManagerGetSelectedItemEventArgs> ioEvents;
            ioEvents = this.IOGetSelectedItem;
            if (ioEvents != null)
            {
                InstrumentManagerGetSelectedItemEventArgs args = new InstrumentManagerGetSelectedItemEventArgs();
                ioEvents(this, args);
                // Callers must test for null before reading fields, since null is returned when
                // nobody subscribes.
                return args.DataInfo;
            }
            return null;
        }

        void IInstrumentManagerInternal.RaiseSetItemEvent(string instrName, IntPtr param, IntPtr hParentItem, int iImageIndex)
        {
            EventHandler<InstrumentManagerSetItemEventArgs> ioEvents;
            ioEvents = this.IOSetItem;
            if (ioEvents != null)
            {
                // Takes the same argument shape as RaiseInsertItemEvent but returns nothing, so
                // the caller gets no handle back.
                InstrumentManagerSetItemEventArgs args = new InstrumentManagerSetItemEventArgs(instrName, param, hParentItem, iImageIndex);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseEnableButtonEvent(int btnEnum, bool enable)
        {
            EventHandler<InstrumentManagerEnableButtonEventArgs> ioEvents;
            ioEvents = this.IOEnableButton;
            if (ioEvents != null)
            {
                // btnEnum is passed through as an integer without validation; this method does not
                // interpret it.
                InstrumentManagerEnableButtonEventArgs args = new InstrumentManagerEnableButtonEventArgs(btnEnum, enable);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseDestroyInstrumentManagerEvent(bool exitVEE)
        {
            EventHandler<DestroyInstrumentManagerEventArgs> ioEvents;
            ioEvents = this.DestroyInstrumentManager;
            if (ioEvents != null)
            {
                // exitVEE is only forwarded; this method does nothing else with it.
                DestroyInstrumentManagerEventArgs args = new DestroyInstrumentManagerEventArgs(exitVEE);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseSaveIOSettingsEvent()
        {
            EventHandler ioEvents;
            ioEvents = this.SaveIOSettings;
            if (ioEvents != null)
            {
                EventArgs args = new EventArgs();
                // Runs the save handlers synchronously, so the caller resumes only after every
                // subscriber has returned.
                ioEvents(this, args);
            }
        }

        // control events for io tree
        void IInstrumentManagerInternal.RequestIOContextMenuEvent()
        {
            EventHandler ioEvents;
            ioEvents = this.ShowIOContextMenu;
            if (ioEvents != null)
            {
                EventArgs args = new EventArgs();
                // Shows nothing by itself; the subscribers decide what appears.
                ioEvents(this, args);
            }
        }

        bool IInstrumentManagerInternal.RequestIOContextMenuIsClickedEvent()
        {
            EventHandler<InstrumentContextMenuClickEventArgs> ioEvents;
            ioEvents = this.GetIOContextMenuIsClicked;
            if (ioEvents != null)
            {
                // The args are seeded with false before the handlers run, so a subscriber that
                // does not answer leaves the result at its seed.
                InstrumentContextMenuClickEventArgs args = new InstrumentContextMenuClickEventArgs(false);
                ioEvents(this, args);
                return args.IsClicked;
            }
            // Returns false with no subscriber, which is the same as a handler reporting that
            // nothing was clicked.
            return false;
        }
        #endregion

        #region IO Interface edit, no mapping
        //Invoke IO Interface Edit
        void IInstrumentManagerInternal.RaiseIOIntfInitialBusTypeEvent(int value)
        {
            EventHandler<InstrumentManagerItfInitEventArgs> ioEvents;
            ioEvents = this.IOIntfInitBusType;
            if (ioEvents != null)
            {
                // The bus-type value is forwarded unchanged to IOIntfInitBusType handlers.
                InstrumentManagerItfInitEventArgs args = new InstrumentManagerItfInitEventArgs(value);
                ioEvents(this, args);
            }
        }

        int IInstrumentManagerInternal.RaiseIOIntfEditDlgEvent()
        {
            EventHandler<InstrumentManagerItfEditEventArgs> ioEvents;
            ioEvents = this.IOIntfEdit;
            if (ioEvents != null)
            {
                InstrumentManagerItfEditEventArgs args = new InstrumentManagerItfEditEventArgs();
                ioEvents(this, args);
                // The BusType found after the handlers run replaces the -1 fallback, whatever
                // value the handler chose.
                return args.BusType;
            }
            // -1 signals only that no handler was present. The method does not check whether a
            // handler's own answer is also negative.
            return -1;
        }

        void IInstrumentManagerInternal.RaiseIOIntfDisableEvent()
        {
            EventHandler ioEvents;
            ioEvents = this.IOIntfDisable;
            if (ioEvents != null)
            {
                // A fresh EventArgs again; IOIntfDisable handlers receive no data.
                EventArgs args = new EventArgs();
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOIntAddBusTypeEvent(string type, int value)
        {
            EventHandler<InstrumentManagerItfAddBusTypeEventArgs> ioEvents;
            ioEvents = this.IOIntfAddBusType;
            if (ioEvents != null)
            {
                // Each call forwards one (type, value) pair; duplicates are not filtered here.
                InstrumentManagerItfAddBusTypeEventArgs args = new InstrumentManagerItfAddBusTypeEventArgs(type, value);
                ioEvents(this, args);
            }
        }
        #endregion

        #region IO Instrument Property Mapping
        // Java IO Instrument Property Mapping
        void IInstrumentManagerInternal.RaiseIOInstrSetDeviceViewEvent(bool bEnableDeviceListView)
        {
            EventHandler<InstrumentPropertySetDeviceViewEventArgs> ioEvents;
            ioEvents = this.IOInstrEnableDeviceListView;
            if (ioEvents != null)
            {
                // The flag is forwarded as given; true and false both go through the same event.
                InstrumentPropertySetDeviceViewEventArgs args = new InstrumentPropertySetDeviceViewEventArgs(bEnableDeviceListView);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrClearDeviceListViewEvent()
        {
            EventHandler ioEvents;
            ioEvents = this.IOInstrClearDeviceListView;
            if (ioEvents != null)
            {
                // Handlers clear their own list; this method keeps no copy of it.
                EventArgs args = new EventArgs();
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrAddInstrNameEvent(string value)
        {
            EventHandler<InstrumentPropertyDeviceNameEventArgs> ioEvents;
            ioEvents = this.IOInstrAddDeviceName;
            if (ioEvents != null)
            {
                // Each call carries one name; the list is built up by repeated calls.
                InstrumentPropertyDeviceNameEventArgs args = new InstrumentPropertyDeviceNameEventArgs(value);
                ioEvents(this, args);
            }
        }

        bool IInstrumentManagerInternal.RaiseIOInstrPropEditDlgEvent()
        {
            EventHandler<InstrumentPropertyEditEventArgs> ioEvents;
            ioEvents = this.IOInstrPropEdit;
            if (ioEvents != null)
            {
                // Raises the instrument-property edit event and returns its Return flag. The
                // result is false both when there is no subscriber and when the handler answers
                // false.
                InstrumentPropertyEditEventArgs args = new InstrumentPropertyEditEventArgs();
                ioEvents(this, args);
                return args.Return;
            }
            return false;
        }

        void IInstrumentManagerInternal.RaiseIOInstrPropDisableEvent()
        {
            EventHandler ioEvents;
            ioEvents = this.IOInstrPropDisable;
            if (ioEvents != null)
            {
                // Plain notification with no payload, parallel to RaiseIOIntfDisableEvent but on
                // the IOInstrPropDisable event.
                EventArgs args = new EventArgs();
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrAddBusTypeEvent(string type, int value)
        {
            EventHandler<InstrumentManagerItfAddBusTypeEventArgs> ioEvents;
            ioEvents = this.IOInstrAddBusType;
            if (ioEvents != null)
            {
                // Same (type, value) shape as the interface-edit bus-type add, but it reaches
                // IOInstrAddBusType subscribers instead.
                InstrumentManagerItfAddBusTypeEventArgs args = new InstrumentManagerItfAddBusTypeEventArgs(type, value);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrInitialBusTypeEvent(int value)
        {
            EventHandler<InstrumentManagerItfInitEventArgs> ioEvents;
            ioEvents = this.IOInstrInitBusType;
            if (ioEvents != null)
            {
                // Forwards the initial bus-type value to IOInstrInitBusType handlers only.
                InstrumentManagerItfInitEventArgs args = new InstrumentManagerItfInitEventArgs(value);
                ioEvents(this, args);
            }
        }

        int IInstrumentManagerInternal.RaiseIOInstrGetBusTypeValueEvent()
        {
            EventHandler<InstrumentPropertyBusTypeEventArgs> ioEvents;
            ioEvents = this.IOInstrGetBusTypeValue;
            if (ioEvents != null)
            {
                // Seeded with 0; a handler answers through Value. For example, a subscriber that
                // sets Value to 3 makes this method return 3, while no subscriber at all gives -1.
                InstrumentPropertyBusTypeEventArgs args = new InstrumentPropertyBusTypeEventArgs(0);
                ioEvents(this, args);
                return args.Value;
            }
            return -1;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetSiclAddressEvent(int value)
        {
            EventHandler<InstrumentPropertySetSiclAddressEventArgs> ioEvents;
            ioEvents = this.IOInstrSetSiclAddress;
            if (ioEvents != null)
            {
                // The address value travels in the same args type the getter uses, here carrying
                // the new value.
                InstrumentPropertySetSiclAddressEventArgs args = new InstrumentPropertySetSiclAddressEventArgs(value);
                ioEvents(this, args);
            }
        }

        int IInstrumentManagerInternal.RaiseIOInstrGetSiclAddressEvent()
        {
            EventHandler<InstrumentPropertySetSiclAddressEventArgs> ioEvents;
            ioEvents = this.IOInstrGetSiclAddress;
            if (ioEvents != null)
            {
                // Seeded with 0, then Address is read after the handlers run.
                InstrumentPropertySetSiclAddressEventArgs args = new InstrumentPropertySetSiclAddressEventArgs(0);
                ioEvents(this, args);
                return args.Address;
            }
            // -1 marks that no handler was present to report an address.
            return -1;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetGatewayEvent(string gateway)
        {
            EventHandler<InstrumentPropertyGatewayDataEventArgs> ioEvents;
            ioEvents = this.IOInstrSetGateway;
            if (ioEvents != null)
            {
                // Forwards the gateway string unchanged, including null.
                InstrumentPropertyGatewayDataEventArgs args = new InstrumentPropertyGatewayDataEventArgs(gateway);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrAddGatewayEvent(string gateway)
        {
            EventHandler<InstrumentPropertyGatewayDataEventArgs> ioEvents;
            ioEvents = this.IOInstrAddGateway;
            if (ioEvents != null)
            {
                // Add and Set pass the same string shape but go to different events,
                // IOInstrAddGateway and IOInstrSetGateway.
                InstrumentPropertyGatewayDataEventArgs args = new InstrumentPropertyGatewayDataEventArgs(gateway);
                ioEvents(this, args);
            }
        }

        string IInstrumentManagerInternal.RaiseIOInstrGetGatewayEvent()
        {
            EventHandler<InstrumentPropertyGatewayDataEventArgs> ioEvents;
            ioEvents = this.IOInstrGetGateway;
            if (ioEvents != null)
            {
                // Getters build the gateway args with null and read GateWay after the handlers
                // run.
                InstrumentPropertyGatewayDataEventArgs args = new InstrumentPropertyGatewayDataEventArgs(null);
                ioEvents(this, args);
                return args.GateWay;
            }
            return null;
        }

        string IInstrumentManagerInternal.RaiseIOInstrGetGatewaySelectionEvent()
        {
            EventHandler<InstrumentPropertyGatewayDataEventArgs> ioEvents;
            ioEvents = this.IOInstrGetGatewaySelection;
            if (ioEvents != null)
            {
                // Reads the selection pair, not the plain gateway value returned by
                // RaiseIOInstrGetGatewayEvent.
                InstrumentPropertyGatewayDataEventArgs args = new InstrumentPropertyGatewayDataEventArgs(null);
                ioEvents(this, args);
                return args.GateWay;
            }
            return null;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetGatewaySelectionEvent(string value)
        {
            EventHandler<InstrumentPropertyGatewayDataEventArgs> ioEvents;
            ioEvents = this.IOInstrSetGatewaySelection;
            if (ioEvents != null)
            {
                // Writes the selection through its own event, so IOInstrSetGateway handlers are
                // not involved.
                InstrumentPropertyGatewayDataEventArgs args = new InstrumentPropertyGatewayDataEventArgs(value);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetVisaAddressEvent(string value)
        {
            EventHandler<InstrumentPropertyVisaAddressEventArgs> ioEvents;
            ioEvents = this.IOInstrSetVisaAddress;
            if (ioEvents != null)
            {
                // The VISA address string passes through unchanged.
                InstrumentPropertyVisaAddressEventArgs args = new InstrumentPropertyVisaAddressEventArgs(value);
                ioEvents(this, args);
            }
        }

        string IInstrumentManagerInternal.RaiseIOInstrGetVisaAddressEvent()
        {
            EventHandler<InstrumentPropertyVisaAddressEventArgs> ioEvents;
            ioEvents = this.IOInstrGetVisaAddress;
            if (ioEvents != null)
            {
                // Built with null and read back through Address; the fallback is also null.
                InstrumentPropertyVisaAddressEventArgs args = new InstrumentPropertyVisaAddressEventArgs(null);
                ioEvents(this, args);
                return args.Address;
            }
            return null;
        }

        void IInstrumentManagerInternal.RaiseIOInstrAddNidaqDriverTypeEvent(string type, int value)
        {
            EventHandler<InstrumentManagerItfAddBusTypeEventArgs> ioEvents;
            ioEvents = this.IOInstrAddNidaqDriverType;
            if (ioEvents != null)
            {
                // Reuses the bus-type args for a driver-type entry, passing the (type, value) pair
                // unchanged.
                InstrumentManagerItfAddBusTypeEventArgs args = new InstrumentManagerItfAddBusTypeEventArgs(type, value);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetNidaqDriverTypeEvent(int value)
        {
            EventHandler<InstrumentPropertyNidaqDriverTypeEventArgs> ioEvents;
            ioEvents = this.IOInstrSetNidaqDriverType;
            if (ioEvents != null)
            {
                // Passes the integer driver type to IOInstrSetNidaqDriverType handlers.
                InstrumentPropertyNidaqDriverTypeEventArgs args = new InstrumentPropertyNidaqDriverTypeEventArgs(value);
                ioEvents(this, args);
            }
        }

        int IInstrumentManagerInternal.RaiseIOInstrGetNidaqDriverTypeEvent()
        {
            EventHandler<InstrumentPropertyNidaqDriverTypeEventArgs> ioEvents;
            ioEvents = this.IOInstrGetNidaqDriverType;
            if (ioEvents != null)
            {
                // Create the EventArgs using the constructor for getting the driver type.
                InstrumentPropertyNidaqDriverTypeEventArgs args = new InstrumentPropertyNidaqDriverTypeEventArgs(0);
                ioEvents(this, args);
                // Returns the handler's DriverType. -1 is returned only when there is no
                // subscriber.
                return args.DriverType;
            }
            return -1;
        }

        string IInstrumentManagerInternal.RaiseIOInstrGetNidaqDriverTypeStringEvent()
        {
            EventHandler<InstrumentPropertyNidaqDriverTypeStringEventArgs> ioEvents;
            ioEvents = this.IOInstrGetNidaqDriverTypeString;
            if (ioEvents != null)
            {
                // Create the EventArgs using the constructor for getting the driver type string.
                InstrumentPropertyNidaqDriverTypeStringEventArgs args = new InstrumentPropertyNidaqDriverTypeStringEventArgs(null);
                ioEvents(this, args);
                return args.DriverType;
            }
            return null;
        }

        string IInstrumentManagerInternal.RaiseIOInstrGetInstrNameEvent()
        {
            EventHandler<InstrumentPropertyDeviceNameEventArgs> ioEvents;
            ioEvents = this.IOInstrGetInstrName;
            if (ioEvents != null)
            {
                // Built with null; the Name set by a handler is returned.
                InstrumentPropertyDeviceNameEventArgs args = new InstrumentPropertyDeviceNameEventArgs(null);
                ioEvents(this, args);
                return args.Name;
            }
            return null;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetInstrNameEvent(string value)
        {
            EventHandler<InstrumentPropertyDeviceNameEventArgs> ioEvents;
            ioEvents = this.IOInstrSetInstrName;
            if (ioEvents != null)
            {
                // The setter reuses the device-name args type with the new value filled in.
                InstrumentPropertyDeviceNameEventArgs args = new InstrumentPropertyDeviceNameEventArgs(value);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetVisaAliasEvent(string value)
        {
            EventHandler<InstrumentPropertyVisaAliasEventArgs> ioEvents;
            ioEvents = this.IOInstrSetVisaAlias;
            if (ioEvents != null)
            {
                // Forwards the alias string unchanged.
                InstrumentPropertyVisaAliasEventArgs args = new InstrumentPropertyVisaAliasEventArgs(value);
                ioEvents(this, args);
            }
        }

        string IInstrumentManagerInternal.RaiseIOInstrGetVisaAliasEvent()
        {
            EventHandler<InstrumentPropertyVisaAliasEventArgs> ioEvents;
            ioEvents = this.IOInstrGetVisaAlias;
            if (ioEvents != null)
            {
                // Built with null and read back through Alias; the fallback is also null.
                InstrumentPropertyVisaAliasEventArgs args = new InstrumentPropertyVisaAliasEventArgs(null);
                ioEvents(this, args);
                return args.Alias;
            }
            return null;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetBoardNumberEvent(int value)
        {
            EventHandler<InstrumentPropertyBoardNumberEventArgs> ioEvents;
            ioEvents = this.IOInstrSetBoardNumber;
            if (ioEvents != null)
            {
                // The board number passes through unvalidated.
                InstrumentPropertyBoardNumberEventArgs args = new InstrumentPropertyBoardNumberEventArgs(value);
                ioEvents(this, args);
            }
        }

        int IInstrumentManagerInternal.RaiseIOInstrGetBoardNumberEvent()
        {
            EventHandler<InstrumentPropertyBoardNumberEventArgs> ioEvents;
            ioEvents = this.IOInstrGetBoardNumber;
            if (ioEvents != null)
            {
                InstrumentPropertyBoardNumberEventArgs args = new InstrumentPropertyBoardNumberEventArgs(0);
                ioEvents(this, args);
                // The answer is read from BorderNumber, which holds the board number despite its
                // name.
                return args.BorderNumber;
            }
            return -1;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetNidaqAddressEvent(string value)
        {
            EventHandler<InstrumentPropertyNidaqAddressEventArgs> ioEvents;
            ioEvents = this.IOInstrSetNidaqAddress;
            if (ioEvents != null)
            {
                // Forwards the address string as given.
                InstrumentPropertyNidaqAddressEventArgs args = new InstrumentPropertyNidaqAddressEventArgs(value);
                ioEvents(this, args);
            }
        }

        string IInstrumentManagerInternal.RaiseIOInstrGetNidaqAddressEvent()
        {
            EventHandler<InstrumentPropertyNidaqAddressEventArgs> ioEvents;
            ioEvents = this.IOInstrGetNidaqAddress;
            if (ioEvents != null)
            {
                // Built with null and read back through Address; the fallback is also null.
                InstrumentPropertyNidaqAddressEventArgs args = new InstrumentPropertyNidaqAddressEventArgs(null);
                ioEvents(this, args);
                return args.Address;
            }
            return null;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetNidaqLiveModeEvent(bool value)
        {
            EventHandler<InstrumentPropertyNidaqLiveModeEventArgs> ioEvents;
            ioEvents = this.IOInstrSetNidaqLiveMode;
            if (ioEvents != null)
            {
                // The flag is passed into the args unchanged.
                InstrumentPropertyNidaqLiveModeEventArgs args = new InstrumentPropertyNidaqLiveModeEventArgs(value);
                ioEvents(this, args);
            }
        }

        bool IInstrumentManagerInternal.RaiseIOInstrGetNidaqLiveModeEvent()
        {
            EventHandler<InstrumentPropertyNidaqLiveModeEventArgs> ioEvents;
            ioEvents = this.IOInstrGetNidaqLiveMode;
            if (ioEvents != null)
            {
                InstrumentPropertyNidaqLiveModeEventArgs args = new InstrumentPropertyNidaqLiveModeEventArgs(false);
                ioEvents(this, args);
                // Returns the handler's LiveMode. With no subscriber, the fallback below is also
                // false.
                return args.LiveMode;
            }
            return false;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetNidaqDescEvent(string value)
        {
            EventHandler<InstrumentPropertyNidaqDescEventArgs> ioEvents;
            ioEvents = this.IOInstrSetNidaqDesc;
            if (ioEvents != null)
            {
                // Forwards the description string unchanged.
                InstrumentPropertyNidaqDescEventArgs args = new InstrumentPropertyNidaqDescEventArgs(value);
                ioEvents(this, args);
            }
        }

        string IInstrumentManagerInternal.RaiseIOInstrGetNidaqDescEvent()
        {
            EventHandler<InstrumentPropertyNidaqDescEventArgs> ioEvents;
            ioEvents = this.IOInstrGetNidaqDesc;
            if (ioEvents != null)
            {
                // Built with null and read back through Desc.
                InstrumentPropertyNidaqDescEventArgs args = new InstrumentPropertyNidaqDescEventArgs(null);
                ioEvents(this, args);
                return args.Desc;
            }
            return null;
        }

        int IInstrumentManagerInternal.RaiseShowMessageBoxEvent(string msg, string title, int messageButtons, int icon, int defaultButton)
        {
            EventHandler<InstrumentPropertyMessageBoxEventArgs> ioEvents;
            ioEvents = this.IOInstrShowMessageBox;
            if (ioEvents != null)
            {
                // Every argument is forwarded unchanged. The integer codes for buttons, icon and
                // default button are not mapped to any enum here.
                InstrumentPropertyMessageBoxEventArgs args = new InstrumentPropertyMessageBoxEventArgs(msg, title, messageButtons, icon, defaultButton);
                ioEvents(this, args);
                return args.Return;
            }
            // 0 is the fallback when no handler shows the box.
            return 0;
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetSiclAddrSampleEvent(string value)
        {
            EventHandler<InstrumentPropertyAddressSampleEventArgs> ioEvents;
            ioEvents = this.IOInstrSetSiclSampleAddr;
            if (ioEvents != null)
            {
                // The sample string is forwarded for display by the handlers; nothing is returned.
                InstrumentPropertyAddressSampleEventArgs args = new InstrumentPropertyAddressSampleEventArgs(value);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrSetVisaAddrSampleEvent(string value)
        {
            EventHandler<InstrumentPropertyAddressSampleEventArgs> ioEvents;
            ioEvents = this.IOInstrSetVisaSampleAddr;
            if (ioEvents != null)
            {
                // Same shape as the SICL sample event but on IOInstrSetVisaSampleAddr.
                InstrumentPropertyAddressSampleEventArgs args = new InstrumentPropertyAddressSampleEventArgs(value);
                ioEvents(this, args);
            }
        }

        void IInstrumentManagerInternal.RaiseIOInstrEnableFieldControlEvent(int controlEnum, bool enable)
        {
            EventHandler<InstrumentPropertyEnableEventArgs> ioEvents;
            ioEvents = this.IOInstrEnableFieldControl;
            if (ioEvents != null)
            {
                // controlEnum is an unchecked integer code, paired with the enable flag.
                InstrumentPropertyEnableEventArgs args = new InstrumentPropertyEnableEventArgs(controlEnum, enable);
                ioEvents(this, args);
            }
        }

        bool IInstrumentManagerInternal.RaiseShowGatewaySelectionDialogEvent()
        {
            EventHandler<InstrumentPropertyEditEventArgs> ioEvents;
            ioEvents = this.IOInstrShowGatewaySelectionDialog;
            if (ioEvents != null)
            {
                InstrumentPropertyEditEventArgs args = new InstrumentPropertyEditEventArgs();
                ioEvents(this, args);
                // The handler's Return flag is returned, reporting what the dialog produced.
                return args.Return;
            }
            return false;
        }

        // Requests for the dialog
        void IInstrumentManagerInternal.RequestIOInstrShowAdvancedPropertyDialog()
        { VeerunNativeMethods.instrumentProperty_ShowAdvancedConfigDialog(); }
        /// <summary>
        /// Each of these dialog requests forwards a UI change straight to an instrumentProperty_
        /// native call, with no managed logic in between.
        /// </summary>
        void IInstrumentManagerInternal.RequestIOInstrVisaAddressTextChanged()
        { VeerunNativeMethods.instrumentProperty_VisaAddressTextChanged(); }
        void IInstrumentManagerInternal.RequestIOInstrVisaAliasTextChanged()
        { VeerunNativeMethods.instrumentProperty_VisaAliasTextChanged(); }
        void IInstrumentManagerInternal.RequestIOInstrBusTypeChanged()
        { VeerunNativeMethods.instrumentProperty_BusTypeChanged(); }
        void IInstrumentManagerInternal.RequestIOInstrNidaqAddressChanged()
        { VeerunNativeMethods.instrumentProperty_NidaqAddressChanged(); }
        void IInstrumentManagerInternal.RequestIOInstrNidaqDriverTypeChanged()
        { VeerunNativeMethods.instrumentProperty_NidaqDriverTypeChanged(); }
        void IInstrumentManagerInternal.RequestIOInstrHelp()
        { VeerunNativeMethods.instrumentProperty_Help(); }
        void IInstrumentManagerInternal.RequestIOInstrSiclAddressTextChanged()
        { VeerunNativeMethods.instrumentProperty_SiclAddressChanged(); }
        void IInstrumentManagerInternal.RequestIOInstrInstrumentNameChanged()
        { VeerunNativeMethods.instrumentProperty_InstrumentNameChanged(); }
        /// <summary>
        /// isInstrumentConfig is passed unchanged; one native entry point serves both values of the
        /// flag.
        /// </summary>
        void IInstrumentManagerInternal.RequestIOInstrBoardNumberChanged(bool isInstrumentConfig)
        { VeerunNativeMethods.instrumentProperty_BoardNumberChanged(isInstrumentConfig); }
        void IInstrumentManagerInternal.RequestIOInstrShowGatewayListBox()
        { VeerunNativeMethods.instrumentProperty_ShowGatewayListBox(); }
        /// <summary>
        /// As with the other dialog requests, no value comes back; any response arrives later
        /// through the raise methods.
        /// </summary>
        void IInstrumentManagerInternal.RequestIOInstrDeviceListSelectionChanged()
        { VeerunNativeMethods.instrumentProperty_DeviceListSelectionChanged(); }
        #endregion

        #region Interface Edit Dlg Property Methods
        /// <summary>
        /// Raises IOInterfaceEdit, an event separate from IOIntfAddBusType.
        /// </summary>
        void IInstrumentManagerInternal.RaiseIOInterfaceEditEvent(string typeStr, int value)
        {
            EventHandler<InstrumentManagerItfAddBusTypeEventArgs> ioEvents;
            ioEvents = this.IOInterfaceEdit;
            if (ioEvents != null)
            {
                // Reuses the add-bus-type args, so a handler receives the same (string, int) shape
                // as IOIntfAddBusType.
                InstrumentManagerItfAddBusTypeEventArgs args = new InstrumentManagerItfAddBusTypeEventArgs(typeStr, value);
                ioEvents(this, args);
            }
        }

        bool IInstrumentManagerInternal.RaiseIOInterfaceEditShowDialogEvent()
        {
            EventHandler<InterfaceEditDialogEventArgs> ioEvents;
            ioEvents = this.IOInterfaceEditShowDialog;
            if (ioEvents != null)
            {
                InterfaceEditDialogEventArgs args = new InterfaceEditDialogEventArgs();
                ioEvents(this, args);
                // Returns the dialog handler's Return flag, or false when unsubscribed.
                return args.Return;
            }
            return false;
        }

        bool IInstrumentManagerInternal.RaiseIOInterfaceEditIsEditedEvent()
        {
            EventHandler<InterfaceEditDialogEventArgs> ioEvents;
            ioEvents = this.IOInterfaceEditIsEdited;
            if (ioEvents != null)
            {
                InterfaceEditDialogEventArgs args = new InterfaceEditDialogEventArgs();
                ioEvents(this, args);
                // Uses a fresh args object and a separate event from the show-dialog call, so the
                // two answers are independent.
                return args.Return;
            }
            return false;
        }

        int IInstrumentManagerInternal.RaiseIOInterfaceEditGetBusTypeEvent()
        {
            EventHandler<InstrumentPropertyBusTypeEventArgs> ioEvents;
            ioEvents = this.IOInterfaceEditGetBusType;
            if (ioEvents != null)
            {
                // Seeded with 0 like the instrument-side bus-type getter, but it reaches
                // IOInterfaceEditGetBusType subscribers.
                InstrumentPropertyBusTypeEventArgs args = new InstrumentPropertyBusTypeEventArgs(0);
                ioEvents(this, args);
                return args.Value;
            }
            return -1;
        }

        int IInstrumentManagerInternal.RaiseIOInterfaceEditGetBoardNumberEvent()
        {
            EventHandler<InstrumentPropertyBoardNumberEventArgs> ioEvents;
            ioEvents = this.IOInterfaceEditGetBoardNumber;
            if (ioEvents != null)
            {
                InstrumentPropertyBoardNumberEventArgs args = new InstrumentPropertyBoardNumberEventArgs(0);
                ioEvents(this, args);
                // Reads BorderNumber from args seeded with 0; -1 means there was no subscriber.
                return args.BorderNumber;
            }
            return -1;
        }

        void IInstrumentManagerInternal.RaiseIOInterfaceEditSetBoardNumberEvent(int value)
        {
            EventHandler<InstrumentPropertyBoardNumberEventArgs> ioEvents;
            ioEvents = this.IOInterfaceEditSetBoardNumber;
            if (ioEvents != null)
            {
                // The interface-edit board-number setter uses the same args type as the
                // instrument-side setter.
                InstrumentPropertyBoardNumberEventArgs args = new InstrumentPropertyBoardNumberEventArgs(value);
                ioEvents(this, args);
            }
        }

        string IInstrumentManagerInternal.RaiseIOInterfaceEditGetGatewayEvent()
        {
            EventHandler<InstrumentPropertyGatewayDataEventArgs> ioEvents;
            ioEvents = this.IOInterfaceEditGetGateway;
            if (ioEvents != null)
            {
                // Built with null; GateWay is returned after the handlers run.
                InstrumentPropertyGatewayDataEventArgs args = new InstrumentPropertyGatewayDataEventArgs(null);
                ioEvents(this, args);
                return args.GateWay;
            }
            return null;
        }

        void IInstrumentManagerInternal.RaiseIOInterfaceEditSetGatewayEvent(string value)
        {
            EventHandler<InstrumentPropertyGatewayDataEventArgs> ioEvents;
            ioEvents = this.IOInterfaceEditSetGateway;
            if (ioEvents != null)
            {
                // Forwards the gateway string to IOInterfaceEditSetGateway handlers only.
                InstrumentPropertyGatewayDataEventArgs args = new InstrumentPropertyGatewayDataEventArgs(value);
                ioEvents(this, args);
            }
        }


        /// <summary>
        /// Interface-edit help goes to editInterface_Help, while instrument-property help uses
        /// instrumentProperty_Help.
        /// </summary>
        void IInstrumentManagerInternal.RequestIOInterfaceEditHelpEvent()
        { VeerunNativeMethods.editInterface_Help(); }
        #endregion
    }
    #endregion
}
