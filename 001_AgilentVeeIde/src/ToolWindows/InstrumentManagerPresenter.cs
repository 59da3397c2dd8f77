/*
 * Connects the instrument manager service to its on-screen views: the service raises events for
 * tree, dialog and field operations, and this presenter answers them by calling into the four
 * views it holds. Setter-style handlers copy a value from the event arguments into a view.
 * Getter-style handlers read from a view and write the result back into the same event arguments,
 * so the raiser can use it once the event returns. Two static factory methods build the presenter.
 * The IDE path also wires window-manager and application-closing events, registers the presenter
 * and creates a dockable tool window, while the runtime path leaves those two fields null.
 * Shutdown runs through the destroy event, which may save IO settings and closes the tool window
 * when one exists.
 */
namespace Agilent.Vee.Ide.ToolWindows
{
    using System;
    using System.Windows.Forms;
    using Agilent.Vee.Ide;
    using Agilent.Vee.Ide.Services;
    using Agilent.Vee.InstrumentManager;
    using Agilent.Vee.ObjectModel;
    using Agilent.Vee.Services;
    using ActiproSoftware.UIStudio.Dock;
    using Agilent.Vee.Ide.Properties;


    /// <summary>
    /// The class InstrumentManagerPresenter handles and initializes the Instrument Manager,both in the IDE and Runtime
    /// </summary>
    internal class InstrumentManagerPresenter
    {
        #region Constructor

        /// <summary>
        /// This is the constructor for the Instrument Manager in the IDE; The constructor has seven input parameters
        /// </summary>
        /// <param name="instrumentManager">Instrument Manager</param>
        /// <param name="instrumentManagerControl">Instrument Manager Control</param>
        /// <param name="interfaceSelectView">Interface Selection View</param>
        /// <param name="instrumentPropEditView">Instrument Properties Edit View</param>
        /// <param name="interfaceEditDialogView">Interface Edit Dialog View</param>
        /// <param name="windowManager">Window Manager</param>
        /// <param name="ideApplication">IDE Application</param>
        
        private InstrumentManagerPresenter(InstrumentManagerInternal instrumentManager, InstrumentManagerControl instrumentManagerControl,
            IInterfaceSelectionView interfaceSelectView, IIOIntstrumentEditView instrumentPropEditView,
            IIOInterfaceEditDialogView interfaceEditDialogView, IWindowManager windowManager, IdeApplication ideApplication)
        {
            // Every view field is assigned before InitServicesEventHandlers runs, so each handler
            // finds its target view in place as soon as the service starts raising events.
            m_instrumentManagerService = instrumentManager;
            m_currentInstrumentManagerView = instrumentManagerControl;
            m_currentInterfaceSelectView = interfaceSelectView;
            m_currentInstrPropEditView = instrumentPropEditView;
            m_currentInterfaceEditView = interfaceEditDialogView;
            m_windowManager = windowManager;
            m_ideApplication = ideApplication;
            // Window-manager and application events are deliberately not wired here; the IDE
            // factory method calls InitWindowManagerEventHandlers separately after construction.
            this.InitServicesEventHandlers();
        }

        /// <summary>
        /// This is the constructor for Instrument Manager Runtime; The constructor has five input parameters
        /// </summary>
        /// <param name="instrumentManager">Instrument Manager</param>
        /// <param name="instrumentManagerControl">Instrument Manager Control</param>
        /// <param name="interfaceSelectView">Interface Selection View</param>
        /// <param name="instrumentPropEditView">Instrument Properties Edit View</param>
        /// <param name="interfaceEditDialogView">Interface Edit Dialog View</param>
        private InstrumentManagerPresenter(InstrumentManagerInternal instrumentManager, InstrumentManagerControl instrumentManagerControl,
            IInterfaceSelectionView interfaceSelectView, IIOIntstrumentEditView instrumentPropEditView,
            IIOInterfaceEditDialogView interfaceEditDialogView)
        {
            // This runtime path never assigns m_windowManager or m_ideApplication, so both stay
            // null. That is why InitWindowManagerEventHandlers must not be called on a presenter
            // built this way, and why the destroy handler checks m_windowManager for null before
            // touching the tool window.
            m_instrumentManagerService = instrumentManager;
            m_currentInstrumentManagerView = instrumentManagerControl;
            m_currentInterfaceSelectView = interfaceSelectView;
            m_currentInstrPropEditView = instrumentPropEditView;
            m_currentInterfaceEditView = interfaceEditDialogView;      
            // The same service subscriptions as the IDE path are made, so the runtime dialogs
            // answer the same requests through the same handlers.
            this.InitServicesEventHandlers();
        }

        /// <summary>
        /// Subscribes to the events of the instrument manager service
        /// </summary>
        private void InitServicesEventHandlers()
        {
            // Each service event maps to exactly one handler below, and none is ever detached, so
            // the service's delegates keep this presenter alive. If two presenters subscribe to
            // the same service instance, both handlers run on each event, and for getter events
            // the value written by the last subscriber is the one left in the arguments.
            m_instrumentManagerService.IOPrintRequested += new EventHandler<InstrumentManagerPrintEventArgs>(m_instrumentManagerService_IOPrintRequested);
            m_instrumentManagerService.IOConfigChanged += new EventHandler<InstrumentManagerUpdateEventArgs>(m_instrumentManagerService_IOConfigChanged);
            m_instrumentManagerService.IOInsertNewItem += new EventHandler<InstrumentManagerInsertItemEventArgs>(m_instrumentManagerService_IOInsertNewItem);
            m_instrumentManagerService.IOClearAll += new EventHandler(m_instrumentManagerService_IOClearAll);
            m_instrumentManagerService.IOGetChildItem += new EventHandler<InstrumentManagerGetChildItemEventArgs>(m_instrumentManagerService_IOGetChildItem);
            m_instrumentManagerService.IOGetItem += new EventHandler<InstrumentManagerGetItemEventArgs>(m_instrumentManagerService_IOGetItem);
            m_instrumentManagerService.IOSetItem += new EventHandler<InstrumentManagerSetItemEventArgs>(m_instrumentManagerService_IOSetItem);
            m_instrumentManagerService.IOGetNextSiblingItem += new EventHandler<InstrumentManagerGetNextSiblingItemEventArgs>(m_instrumentManagerService_IOGetNextSiblingItem);
            m_instrumentManagerService.IOGetPrevSiblingItem += new EventHandler<InstrumentManagerGetPrevSiblingItemEventArgs>(m_instrumentManagerService_IOGetPrevSiblingItem);
            m_instrumentManagerService.IODeleteItem += new EventHandler<InstrumentManagerDeleteItemEventArgs>(m_instrumentManagerService_IODeleteItem);
            m_instrumentManagerService.IOGetSelectedItem += new EventHandler<InstrumentManagerGetSelectedItemEventArgs>(m_instrumentManagerService_IOGetSelectedItem);
            m_instrumentManagerService.IOSelectItem += new EventHandler<InstrumentManagerSelectItemEventArgs>(m_instrumentManagerService_IOSelectItem);
            m_instrumentManagerService.IOGetParentItem += new EventHandler<InstrumentManagerGetParentItemEventArgs>(m_instrumentManagerService_IOGetParentItem);
            m_instrumentManagerService.IOEnableButton += new EventHandler<InstrumentManagerEnableButtonEventArgs>(m_instrumentManagerService_IOEnableButton);
            m_instrumentManagerService.IOShowAutoConfig += new EventHandler<InstrumentManagerAutoConfigEventArgs>(m_instrumentManagerService_IOShowAutoConfig);
            // The two auto-config result events share InstrumentPropertyEditEventArgs with the
            // property-edit dialog event and use only its Return slot.
            m_instrumentManagerService.IOGetAutoConfigCheckIDNResult += new EventHandler<InstrumentPropertyEditEventArgs>(m_instrumentManagerService_IOGetAutoConfigCheckIDNResult);
            m_instrumentManagerService.IOGetAutoConfigMultiDetectResult += new EventHandler<InstrumentPropertyEditEventArgs>(m_instrumentManagerService_IOGetAutoConfigMultiDetectResult);
            m_instrumentManagerService.IOIntfAddBusType += new EventHandler<InstrumentManagerItfAddBusTypeEventArgs>(m_instrumentManagerService_IOIntfAddBusType);
            m_instrumentManagerService.IOIntfDisable += new EventHandler(m_instrumentManagerService_IOIntfDisable);
            m_instrumentManagerService.IOIntfInitBusType += new EventHandler<InstrumentManagerItfInitEventArgs>(m_instrumentManagerService_IOIntfInitBusType);
            m_instrumentManagerService.IOIntfEdit += new EventHandler<InstrumentManagerItfEditEventArgs>(m_instrumentManagerService_IOIntfEdit);
            m_instrumentManagerService.IOInstrClearDeviceListView += new EventHandler(m_instrumentManagerService_IOInstrClearDeviceListView);
            m_instrumentManagerService.IOInstrEnableDeviceListView += new EventHandler<InstrumentPropertySetDeviceViewEventArgs>(m_instrumentManagerService_IOInstrEnableDeviceListView);           
            m_instrumentManagerService.IOInstrAddDeviceName += new EventHandler<InstrumentPropertyDeviceNameEventArgs>(m_instrumentManagerService_IOInstrAddDeviceName);
            // The handler name differs from the event name (InstPropEdit vs InstrPropEdit);
            // renaming either side needs the other updated to keep this wiring compiling.
            m_instrumentManagerService.IOInstrPropEdit += new EventHandler<InstrumentPropertyEditEventArgs>(m_instrumentManagerService_IOInstPropEdit);
            m_instrumentManagerService.IOInstrPropDisable += new EventHandler(m_instrumentManagerService_IOInstrPropDisable);
            m_instrumentManagerService.IOInstrAddBusType += new EventHandler<InstrumentManagerItfAddBusTypeEventArgs>(m_instrumentManagerService_IOInstrAddBusType);
            m_instrumentManagerService.IOInstrGetBusTypeValue += new EventHandler<InstrumentPropertyBusTypeEventArgs>(m_instrumentManagerService_IOInstrGetBusTypeValue);
            m_instrumentManagerService.IOInstrInitBusType += new EventHandler<InstrumentManagerItfInitEventArgs>(m_instrumentManagerService_IOInstrInitBusType);
            // Set and Get of the Sicl address share one argument type; the set handler reads
            // Address, while the get handler overwrites it.
            m_instrumentManagerService.IOInstrSetSiclAddress += new EventHandler<InstrumentPropertySetSiclAddressEventArgs>(m_instrumentManagerService_IOInstrSetSiclAddress);
            m_instrumentManagerService.IOInstrGetSiclAddress += new EventHandler<InstrumentPropertySetSiclAddressEventArgs>(m_instrumentManagerService_IOInstrGetSiclAddress);
            m_instrumentManagerService.IOInstrSetGateway += new EventHandler<InstrumentPropertyGatewayDataEventArgs>(m_instrumentManagerService_IOInstrSetGateway);
            m_instrumentManagerService.IOInstrAddGateway += new EventHandler<InstrumentPropertyGatewayDataEventArgs>(m_instrumentManagerService_IOInstrAddGateway);
            m_instrumentManagerService.IOInstrGetGateway += new EventHandler<InstrumentPropertyGatewayDataEventArgs>(m_instrumentManagerService_IOInstrGetGateway);
            m_instrumentManagerService.IOInstrGetGatewaySelection += new EventHandler<InstrumentPropertyGatewayDataEventArgs>(m_instrumentManagerService_IOInstrGetGatewaySelection);
            m_instrumentManagerService.IOInstrSetSiclSampleAddr += new EventHandler<InstrumentPropertyAddressSampleEventArgs>(m_instrumentManagerService_IOInstrSetSiclSampleAddr);
            m_instrumentManagerService.IOInstrSetVisaAddress += new EventHandler<InstrumentPropertyVisaAddressEventArgs>(m_instrumentManagerService_IOInstrSetVisaAddress);
            m_instrumentManagerService.IOInstrGetVisaAddress += new EventHandler<InstrumentPropertyVisaAddressEventArgs>(m_instrumentManagerService_IOInstrGetVisaAddress);
            m_instrumentManagerService.IOInstrAddNidaqDriverType += new EventHandler<InstrumentManagerItfAddBusTypeEventArgs>(m_instrumentManagerService_IOInstrAddNidaqDriverType);
            m_instrumentManagerService.IOInstrSetNidaqDriverType += new EventHandler<InstrumentPropertyNidaqDriverTypeEventArgs>(m_instrumentManagerService_IOInstrSetNidaqDriverType);
            m_instrumentManagerService.IOInstrGetNidaqDriverType += new EventHandler<InstrumentPropertyNidaqDriverTypeEventArgs>(m_instrumentManagerService_IOInstrGetNidaqDriverType);
            m_instrumentManagerService.IOInstrGetNidaqDriverTypeString += new EventHandler<InstrumentPropertyNidaqDriverTypeStringEventArgs>(m_instrumentManagerService_IOInstrGetNidaqDriverTypeString);
            m_instrumentManagerService.IOInstrGetInstrName += new EventHandler<InstrumentPropertyDeviceNameEventArgs>(m_instrumentManagerService_IOInstrGetInstrName);
            m_instrumentManagerService.IOInstrSetInstrName += new EventHandler<InstrumentPropertyDeviceNameEventArgs>(m_instrumentManagerService_IOInstrSetInstrName);
            m_instrumentManagerService.IOInstrGetVisaAlias += new EventHandler<InstrumentPropertyVisaAliasEventArgs>(m_instrumentManagerService_IOInstrGetVisaAlias);
            m_instrumentManagerService.IOInstrSetVisaAlias += new EventHandler<InstrumentPropertyVisaAliasEventArgs>(m_instrumentManagerService_IOInstrSetVisaAlias);
            m_instrumentManagerService.IOInstrSetBoardNumber += new EventHandler<InstrumentPropertyBoardNumberEventArgs>(m_instrumentManagerService_IOInstrSetBoardNumber);
            m_instrumentManagerService.IOInstrGetBoardNumber += new EventHandler<InstrumentPropertyBoardNumberEventArgs>(m_instrumentManagerService_IOInstrGetBoardNumber);
            m_instrumentManagerService.IOInstrSetVisaSampleAddr += new EventHandler<InstrumentPropertyAddressSampleEventArgs>(m_instrumentManagerService_IOInstrSetVisaSampleAddr);
            m_instrumentManagerService.IOInstrGetNidaqAddress += new EventHandler<InstrumentPropertyNidaqAddressEventArgs>(m_instrumentManagerService_IOInstrGetNidaqAddress);
            m_instrumentManagerService.IOInstrGetNidaqDesc += new EventHandler<InstrumentPropertyNidaqDescEventArgs>(m_instrumentManagerService_IOInstrGetNidaqDesc);
            m_instrumentManagerService.IOInstrGetNidaqLiveMode += new EventHandler<InstrumentPropertyNidaqLiveModeEventArgs>(m_instrumentManagerService_IOInstrGetNidaqLiveMode);
            m_instrumentManagerService.IOInstrSetNidaqAddress += new EventHandler<InstrumentPropertyNidaqAddressEventArgs>(m_instrumentManagerService_IOInstrSetNidaqAddress);
            m_instrumentManagerService.IOInstrSetNidaqDesc += new EventHandler<InstrumentPropertyNidaqDescEventArgs>(m_instrumentManagerService_IOInstrSetNidaqDesc);
            m_instrumentManagerService.IOInstrSetNidaqLiveMode += new EventHandler<InstrumentPropertyNidaqLiveModeEventArgs>(m_instrumentManagerService_IOInstrSetNidaqLiveMode);
            // Message-box requests are raised by the instrument-property side but go to the main
            // manager view, which receives the whole argument object rather than unpacked fields.
            m_instrumentManagerService.IOInstrShowMessageBox += new EventHandler<InstrumentPropertyMessageBoxEventArgs>(m_instrumentManagerService_ShowMessageBox);
            m_instrumentManagerService.IOInstrEnableFieldControl += new EventHandler<InstrumentPropertyEnableEventArgs>(m_instrumentManagerService_IOInstrEnableFieldControl);
            m_instrumentManagerService.IOInstrShowGatewaySelectionDialog += new EventHandler<InstrumentPropertyEditEventArgs>(m_instrumentManagerService_IOInstrShowGatewaySelectionDialog);
            m_instrumentManagerService.IOInstrSetGatewaySelection += new EventHandler<InstrumentPropertyGatewayDataEventArgs>(m_instrumentManagerService_IOInstrSetGatewaySelection);            
            // IOInterfaceEdit and its siblings target the interface edit dialog view, whereas
            // IOIntfEdit above targets the interface selection view; the two families share
            // argument types but not views.
            m_instrumentManagerService.IOInterfaceEdit += new EventHandler<InstrumentManagerItfAddBusTypeEventArgs>(m_instrumentManagerService_EditInterfaceGetBus);
            m_instrumentManagerService.IOInterfaceEditShowDialog += new EventHandler<InterfaceEditDialogEventArgs>(m_instrumentManagerService_EditInterfaceShowDialog);
            m_instrumentManagerService.IOInterfaceEditIsEdited += new EventHandler<InterfaceEditDialogEventArgs>(m_instrumentManagerService_EditInterfaceIsInterfaceEdited);
            m_instrumentManagerService.IOInterfaceEditGetBusType += new EventHandler<InstrumentPropertyBusTypeEventArgs>(m_instrumentManagerService_EditInterfaceGetBusType);
            m_instrumentManagerService.IOInterfaceEditGetBoardNumber += new EventHandler<InstrumentPropertyBoardNumberEventArgs>(m_instrumentManagerService_EditInterfaceGetBoardNumber);
            m_instrumentManagerService.IOInterfaceEditSetBoardNumber += new EventHandler<InstrumentPropertyBoardNumberEventArgs>(m_instrumentManagerService_EditInterfaceSetBoardNumber);
            m_instrumentManagerService.IOInterfaceEditGetGateway += new EventHandler<InstrumentPropertyGatewayDataEventArgs>(m_instrumentManagerService_EditInterfaceGetGateway);
            m_instrumentManagerService.IOInterfaceEditSetGateway += new EventHandler<InstrumentPropertyGatewayDataEventArgs>(m_instrumentManagerService_EditInterfaceSetGateway);
            // Saving IO settings can be reached three ways: this service event, application
            // closing, and the destroy event when its exit flag is set. All three call the same
            // view method.
            m_instrumentManagerService.SaveIOSettings += new EventHandler(m_instrumentManagerService_SaveIOSettings);
            m_instrumentManagerService.ShowIOContextMenu += new EventHandler(m_instrumentManagerService_ShowIOContextMenu);
            m_instrumentManagerService.GetIOContextMenuIsClicked += new EventHandler<InstrumentContextMenuClickEventArgs>(m_instrumentManagerService_GetIOContextMenuIsClicked);
            // This is the only subscription whose handler also touches the window manager; the
            // null check inside it lets the runtime presenter share it.
            m_instrumentManagerService.DestroyInstrumentManager += new EventHandler<DestroyInstrumentManagerEventArgs>(m_instrumentManagerService_RaiseDestroyInstrumentManagerEvent);

        }

        /// <summary>
        /// Subscribes to the window manager and application events used in the IDE
        /// </summary>
        private void InitWindowManagerEventHandlers()
        {
            // Both subscriptions dereference fields that only the IDE constructor assigns, so this
            // method is called solely from InitializeInstrumentManagerPresenter.
            m_windowManager.ToolWindowActivating += new EventHandler<ToolWindowEventArgs>(m_windowManager_ActivatingInstrumentManager);
            // Application shutdown triggers a save of IO settings through the main view,
            // independent of whether the tool window is open.
            m_ideApplication.Closing += new EventHandler(m_ideApplicationInternalService_Closing);
        }

        #endregion


        #region Initialize Presenter

        /// <summary>
        /// This is the initialize function for the Instrument Manager in IDE
        /// </summary>
        /// <param name="windowManager">Window Manager</param>
        /// <returns>a instance of the Instrument Manager Presenter</returns>
        internal static InstrumentManagerPresenter InitializeInstrumentManagerPresenter(IWindowManager windowManager)
        {
            // The cast to the concrete InstrumentManagerInternal throws InvalidCastException if
            // the service manager holds another type. A null result passes the cast and first
            // fails inside the constructors that use it.
            InstrumentManagerInternal instrumentManager = (InstrumentManagerInternal)ServiceManager.Instance.GetService(typeof(SInstrumentManagerInternal));
            // This is the only control construction without the extra true flag used by the
            // runtime factory; the tool window created later hosts this control.
            InstrumentManagerControl instrumentManagerControl = new InstrumentManagerControl(instrumentManager);
            IInterfaceSelectionView interfaceSelectView = new IOInterfaceSelectDialog();
            // The instrument edit dialog and interface edit dialog both get the service and a
            // false flag here, where the runtime factory passes true.
            IIOIntstrumentEditView instrumentPropEditView = new IOInstrumentEditDialog(instrumentManager, false);
            IIOInterfaceEditDialogView interfaceEditDialogView = new IOInterfaceEditDialog(instrumentManager, false);
            // The application service is cast to the concrete IdeApplication so the presenter can
            // subscribe to its Closing event.
            IdeApplication ideApplication = (IdeApplication)ServiceManager.Instance.GetService(typeof(SApplication));
            // Constructing the presenter subscribes all service events, so from here on the
            // service's requests are answered by these new views.
            InstrumentManagerPresenter instrumentManagerPresenter = new InstrumentManagerPresenter(instrumentManager,
                instrumentManagerControl, interfaceSelectView, instrumentPropEditView, interfaceEditDialogView, windowManager, ideApplication);
            // This must follow construction because it needs m_windowManager and m_ideApplication,
            // which the constructor has just stored.
            instrumentManagerPresenter.InitWindowManagerEventHandlers();
            ((IWindowManagerInternal)windowManager).AddPresenter(ToolWindowId.InstrumentManagerWindow, instrumentManagerPresenter); 
            // The returned tool window is discarded; later code reaches it again through the
            // window manager by its id, as the destroy handler does.
            instrumentManagerPresenter.CreateInstrumentManagerToolWindow();

            return instrumentManagerPresenter;
        }

        /// <summary>
        /// This is the initialize function for the Instrument Manager in Runtime
        /// </summary>
        /// <returns>a instance of the Instrument Manager Presenter</returns>
        internal static InstrumentManagerPresenter InitializeRuntimeInstrumentManagerPresenter()
        {
            // The runtime path fetches the same service type as the IDE path and applies the same
            // concrete cast, with the same failure behaviour.
            InstrumentManagerInternal instrumentManager = (InstrumentManagerInternal)ServiceManager.Instance.GetService(typeof(SInstrumentManagerInternal));
            // The extra true argument is the only difference from the IDE control construction.
            InstrumentManagerControl instrumentManagerControl = new InstrumentManagerControl(instrumentManager, true);
                                    
            IInterfaceSelectionView interfaceSelectView = new IOInterfaceSelectDialog();
            IIOIntstrumentEditView instrumentPropEditView = new IOInstrumentEditDialog(instrumentManager, true);
            // Both edit dialogs receive true here, where the IDE factory passes false.
            IIOInterfaceEditDialogView interfaceEditDialogView = new IOInterfaceEditDialog(instrumentManager, true);
                       
            // The five-argument constructor is used, so no window manager or application is stored
            // and no tool window is created.
            InstrumentManagerPresenter instrumentManagerPresenter = new InstrumentManagerPresenter(instrumentManager,
                instrumentManagerControl, interfaceSelectView, instrumentPropEditView, interfaceEditDialogView);

            // The caller gets the presenter and must itself call
            // CreateRuntimeInstrumentManagerDialog to obtain a form that shows the control.
            return instrumentManagerPresenter; 
        }

        #endregion

        #region Create Instrument Manager Tool Window

        /// <summary>
        /// Create a Runtime Instrument Manager Dialog, show up when users hit "Init, Read and Write" button in the embededd instrument property dialog
        /// </summary>
        /// <returns>Runtime Instrument Manager Dialog</returns>
        internal Form CreateRuntimeInstrumentManagerDialog()
        {
            // The cast succeeds because both factory methods store an InstrumentManagerControl in
            // this field; any other IInstrumentManagerView placed there would make it throw
            // InvalidCastException.
            RuntimeInstrumentManagerDialog runtimeIOManagerDialog = new RuntimeInstrumentManagerDialog((InstrumentManagerControl)m_currentInstrumentManagerView);

            return runtimeIOManagerDialog;
        }

        /// <summary>
        /// Create a new Tool Window that will actually hold the Instrument Manager Control
        /// </summary>
        /// <returns>an instance of the IToolWindow interface</returns>
        internal IToolWindow CreateInstrumentManagerToolWindow()
        {
            // Creating the window requires m_windowManager, so this works only on an IDE-built
            // presenter. The created window must also implement IToolWindowInternal, because the
            // next statement casts it to that interface to hide it while a program runs.
            IToolWindow toolWin = m_windowManager.CreateToolWindow(ToolWindowId.InstrumentManagerWindow,
                (InstrumentManagerControl)m_currentInstrumentManagerView, Resources.InstrumentManager_ToolWindowTitle,
                AppController.GetBitmapResourceByName(Resources.InstrumentManager_BitmapString));
            ((IToolWindowInternal)toolWin).IsHiddenWhenRunning = true;

            // The window is returned for callers that need it, though the IDE factory ignores it.
            return toolWin;

        }
        #endregion


        #region Service Event handlers

        /// <summary>
        /// Pushes the gateway carried by the event into the instrument edit view's selection;
        /// nothing is written back.
        /// </summary>
        private void m_instrumentManagerService_IOInstrSetGatewaySelection(object sender, InstrumentPropertyGatewayDataEventArgs e)
        {
            m_currentInstrPropEditView.SetGatewaySelection(e.GateWay);
        }        

        private void m_instrumentManagerService_IOInstrClearDeviceListView(object sender, EventArgs e)
        {
            // Empties the device list in the instrument edit view, typically before
            // AddDeviceName2ListView refills it one name per event.
            m_currentInstrPropEditView.ClearDeviceListView();
        }

        private void m_instrumentManagerService_IOInstrAddDeviceName(object sender, InstrumentPropertyDeviceNameEventArgs e)
        {
            // Each event appends a single name, so a list of N devices takes N events.
            m_currentInstrPropEditView.AddDeviceName2ListView(e.Name);
        }

        private void m_instrumentManagerService_IOInstrEnableDeviceListView(object sender, InstrumentPropertySetDeviceViewEventArgs e)
        {
            // The boolean flag from the arguments enables or disables the device list as a whole.
            m_currentInstrPropEditView.EnableDeviceListView(e.EnableDeviceListView);
        }

        private void m_instrumentManagerService_IOGetAutoConfigMultiDetectResult(object sender, InstrumentPropertyEditEventArgs e)
        {
            // The main manager view supplies the stored multi-detect outcome, written into Return
            // for the raiser.
            e.Return = m_currentInstrumentManagerView.GetAutoConfigMultiDetectResult();
        }

        private void m_instrumentManagerService_IOGetAutoConfigCheckIDNResult(object sender, InstrumentPropertyEditEventArgs e)
        {
            e.Return = m_currentInstrumentManagerView.GetAutoConfigCheckIDNResult();
            
        }

        private void m_instrumentManagerService_IOShowAutoConfig(object sender, InstrumentManagerAutoConfigEventArgs e)
        {
            // Both auto-config options travel in the arguments, and the dialog's result comes back
            // through Return on the same object.
            e.Return = m_currentInstrumentManagerView.ShowAutoConfigDialog(e.CheckIDN, e.MultiDetect);
        }       

        private void m_instrumentManagerService_IOInstrAddGateway(object sender, InstrumentPropertyGatewayDataEventArgs e)
        {
            // Appends one gateway entry; the selection is set separately through
            // SetGatewaySelection.
            m_currentInstrPropEditView.Add2GatewayList(e.GateWay);
        }

        private void m_instrumentManagerService_IOInstrGetGatewaySelection(object sender, InstrumentPropertyGatewayDataEventArgs e)
        {
            // The property is overwritten with the view's current selection; any incoming value in
            // GateWay is ignored.
            e.GateWay = m_currentInstrPropEditView.GetGatewaySelection();
        }

        private void m_instrumentManagerService_IOInstrShowGatewaySelectionDialog(object sender, InstrumentPropertyEditEventArgs e)
        {
            // The dialog result is stored in Return, letting the service branch on how the user
            // closed it.
            e.Return = m_currentInstrPropEditView.ShowGatewaySelectionDialog();
        }

        private void m_instrumentManagerService_IOInstrEnableFieldControl(object sender, InstrumentPropertyEnableEventArgs e)
        {
            // One event toggles one field; ControlEnum picks which field and Enabled gives its new
            // state.
            m_currentInstrPropEditView.EnableFieldControl(e.ControlEnum, e.Enabled);
        }

        private void m_instrumentManagerService_IOInstrGetNidaqDriverTypeString(object sender, InstrumentPropertyNidaqDriverTypeStringEventArgs e)
        {
            // The string form of the driver type is fetched here, separately from the
            // GetNidaqDriverType value read below.
            e.DriverType = m_currentInstrPropEditView.GetNidaqDriverTypeString();
        }        

        private void m_instrumentManagerService_IOInstrSetVisaSampleAddr(object sender, InstrumentPropertyAddressSampleEventArgs e)
        {
            // Only the sample text shown to the user changes here; the address itself is set by
            // SetVisaAddress.
            m_currentInstrPropEditView.SetVisaAddressSample(e.SampleAddr);
        }

        private void m_instrumentManagerService_IOInstrSetSiclSampleAddr(object sender, InstrumentPropertyAddressSampleEventArgs e)
        {
            m_currentInstrPropEditView.SetSiclAddressSample(e.SampleAddr);
        }        

        private void m_instrumentManagerService_IOInstrGetNidaqDriverType(object sender, InstrumentPropertyNidaqDriverTypeEventArgs e)
        {            
            // Overwrites DriverType with the view's current choice; the same argument type carries
            // input on the set event.
            e.DriverType = m_currentInstrPropEditView.GetNidaqDriverType();
        }

        private void m_instrumentManagerService_IOInstrGetBusTypeValue(object sender, InstrumentPropertyBusTypeEventArgs e)
        {
            // Value is filled from the instrument edit view's bus selection for the service to
            // read after raising.
            e.Value = m_currentInstrPropEditView.GetBusTypeValue();
        }       

        private void m_instrumentManagerService_IOInstrSetNidaqLiveMode(object sender, InstrumentPropertyNidaqLiveModeEventArgs e)
        {
            // These three setters each copy one field into the view; the matching getters below
            // read the same fields back.
            m_currentInstrPropEditView.SetNidaqLiveMode(e.LiveMode);
        }

        private void m_instrumentManagerService_IOInstrSetNidaqDesc(object sender, InstrumentPropertyNidaqDescEventArgs e)
        {
            m_currentInstrPropEditView.SetNidaqDescript(e.Desc);
        }

        private void m_instrumentManagerService_IOInstrSetNidaqAddress(object sender, InstrumentPropertyNidaqAddressEventArgs e)
        {
            m_currentInstrPropEditView.SetNidaqAddress(e.Address);
        }

        private void m_instrumentManagerService_IOInstrGetNidaqLiveMode(object sender, InstrumentPropertyNidaqLiveModeEventArgs e)
        {
            // LiveMode, Desc and Address are each read back through their own event round trip.
            e.LiveMode = m_currentInstrPropEditView.GetNidaqLiveMode();
        }

        private void m_instrumentManagerService_IOInstrGetNidaqDesc(object sender, InstrumentPropertyNidaqDescEventArgs e)
        {
            e.Desc = m_currentInstrPropEditView.GetNidaqDescript();
        }

        private void m_instrumentManagerService_IOInstrGetNidaqAddress(object sender, InstrumentPropertyNidaqAddressEventArgs e)
        {
            e.Address = m_currentInstrPropEditView.GetNidaqAddress();
        }

        private void m_instrumentManagerService_IOInstrGetBoardNumber(object sender, InstrumentPropertyBoardNumberEventArgs e)
        {
            // The arguments name this property BorderNumber; it carries the board number both into
            // and out of the view.
            e.BorderNumber = m_currentInstrPropEditView.GetBoardNumber();
        }

        private void m_instrumentManagerService_IOInstrSetBoardNumber(object sender, InstrumentPropertyBoardNumberEventArgs e)
        {
            m_currentInstrPropEditView.SetBoardNumber(e.BorderNumber);
        }

        private void m_instrumentManagerService_IOInstrSetVisaAlias(object sender, InstrumentPropertyVisaAliasEventArgs e)
        {
            // Alias flows into the view on set and is overwritten from the view on get.
            m_currentInstrPropEditView.SetVisaAlias(e.Alias);
        }

        private void m_instrumentManagerService_IOInstrGetVisaAlias(object sender, InstrumentPropertyVisaAliasEventArgs e)
        {
            e.Alias = m_currentInstrPropEditView.GetVisaAlias();
        }
        
        private void m_instrumentManagerService_IOInstrGetGateway(object sender, InstrumentPropertyGatewayDataEventArgs e)
        {
            // GetGateway reads the gateway field, which is distinct from GetGatewaySelection
            // above.
            e.GateWay = m_currentInstrPropEditView.GetGateway();
        }

        private void m_instrumentManagerService_IOInstrSetNidaqDriverType(object sender, InstrumentPropertyNidaqDriverTypeEventArgs e)
        {
            m_currentInstrPropEditView.SetNidaqDriverType(e.DriverType);
        }        

        private void m_instrumentManagerService_IOInstrSetInstrName(object sender, InstrumentPropertyDeviceNameEventArgs e)
        {
            // Name is the same property used by the device-list events, but here it sets the
            // instrument's own name field.
            m_currentInstrPropEditView.SetInstrName(e.Name);
        }

        private void m_instrumentManagerService_IOInstrGetInstrName(object sender, InstrumentPropertyDeviceNameEventArgs e)
        {
            e.Name = m_currentInstrPropEditView.GetInstrName();
        }

        private void m_instrumentManagerService_IOInstrAddNidaqDriverType(object sender, InstrumentManagerItfAddBusTypeEventArgs e)
        {
            // Driver types reuse the bus-type argument class; each event adds one Type and Value
            // pair to the view's list.
            m_currentInstrPropEditView.AddNidaqDriverValueType(e.Type, e.Value);
        }

        private void m_instrumentManagerService_IOInstrGetVisaAddress(object sender, InstrumentPropertyVisaAddressEventArgs e)
        {
            // Address is replaced with the view's current VISA address text.
            e.Address = m_currentInstrPropEditView.GetVisaAddress();
        }

        private void m_instrumentManagerService_IOInstrSetVisaAddress(object sender, InstrumentPropertyVisaAddressEventArgs e)
        {
            m_currentInstrPropEditView.SetVisaAddress(e.Address);
        }

        private void m_instrumentManagerService_IOInstrSetGateway(object sender, InstrumentPropertyGatewayDataEventArgs e)
        {            
            // Writes the gateway field itself, not the selection list.
            m_currentInstrPropEditView.SetGateway(e.GateWay);            
        }

        private void m_instrumentManagerService_IOInstrGetSiclAddress(object sender, InstrumentPropertySetSiclAddressEventArgs e)
        {
            // Get and set share InstrumentPropertySetSiclAddressEventArgs, so Address is input on
            // set and output on get.
            e.Address = m_currentInstrPropEditView.GetSiclAddress();
        }

        private void m_instrumentManagerService_IOInstrSetSiclAddress(object sender, InstrumentPropertySetSiclAddressEventArgs e)
        {
            m_currentInstrPropEditView.SetSiclAddress(e.Address);
        }

        private void m_instrumentManagerService_IOInstrInitBusType(object sender, InstrumentManagerItfInitEventArgs e)
        {
            // The initial bus type is set on the instrument edit view; the interface selection
            // view gets its own through IOIntfInitBusType.
            m_currentInstrPropEditView.SetInitalBusType(e.InitBustype);
        }

        private void m_instrumentManagerService_IOInstrAddBusType(object sender, InstrumentManagerItfAddBusTypeEventArgs e)
        {
            // Each event adds one Type and Value pair to the instrument edit view's bus list.
            m_currentInstrPropEditView.AddBusType(e.Type, e.Value);
        }

        private void m_instrumentManagerService_IOInstrPropDisable(object sender, EventArgs e)
        {            
            // The arguments carry no data; the view decides what disabling the interface means for
            // its fields.
            m_currentInstrPropEditView.DisableInterface();
        }

        private void m_instrumentManagerService_IOInstPropEdit(object sender, InstrumentPropertyEditEventArgs e)
        {
            // The property dialog's result is returned through Return, so the service learns
            // whether the edit was accepted.
            e.Return=m_currentInstrPropEditView.ShowInstrumentPropertyEditDialog();            
        }

        private void m_instrumentManagerService_IOIntfEdit(object sender, InstrumentManagerItfEditEventArgs e)
        {
            // The selection dialog's return value is stored as the chosen bus type.
            e.BusType = m_currentInterfaceSelectView.ShowInterfaceEditDialog();
        }

        private void m_instrumentManagerService_IOIntfInitBusType(object sender, InstrumentManagerItfInitEventArgs e)
        {
            m_currentInterfaceSelectView.SetInitalBusType(e.InitBustype);
        }

        private void m_instrumentManagerService_IOIntfDisable(object sender, EventArgs e)
        {
            // Parameterless event: the selection view disables itself with no further input.
            m_currentInterfaceSelectView.Disable();
        }

        private void m_instrumentManagerService_IOIntfAddBusType(object sender, InstrumentManagerItfAddBusTypeEventArgs e)
        {
            // Fills the selection view's bus list one pair per event, before IOIntfEdit shows it.
            m_currentInterfaceSelectView.AddBusType(e.Type, e.Value);
        }

        private void m_instrumentManagerService_IOEnableButton(object sender, InstrumentManagerEnableButtonEventArgs e)
        {            
            // ButtonEnum picks a button on the main view and Enable gives its new state.
            m_currentInstrumentManagerView.EnableButton(e.ButtonEnum, e.Enable);
        }
        
        private void m_instrumentManagerService_IOGetPrevSiblingItem(object sender, InstrumentManagerGetPrevSiblingItemEventArgs e)
        {
            // Tree navigation is one step per event: the service passes an item and receives its
            // neighbour, parent or child back in the arguments.
            e.SiblingItem = m_currentInstrumentManagerView.GetPrevSiblingItem(e.Item);
        }

        private void m_instrumentManagerService_IOGetParentItem(object sender, InstrumentManagerGetParentItemEventArgs e)
        {
            e.ParentItem = m_currentInstrumentManagerView.GetParentItem(e.Item);
            
        }        

        private void m_instrumentManagerService_IOSelectItem(object sender, InstrumentManagerSelectItemEventArgs e)
        {
            // Selection changes go straight to the main view; nothing is returned.
            m_currentInstrumentManagerView.SelectItem(e.Item);
        }        

        private void m_instrumentManagerService_IOGetSelectedItem(object sender, InstrumentManagerGetSelectedItemEventArgs e)
        {
            // The selected item is returned as DataInfo rather than as a bare item handle.
            e.DataInfo = m_currentInstrumentManagerView.GetSelectedItem();
        }

        private void m_instrumentManagerService_IODeleteItem(object sender, InstrumentManagerDeleteItemEventArgs e)
        {
            // Deletes the given item from the main view's tree.
            m_currentInstrumentManagerView.DeleteItem(e.Item);
        }

        private void m_instrumentManagerService_IOGetNextSiblingItem(object sender, InstrumentManagerGetNextSiblingItemEventArgs e)
        {
            e.SiblingItem = m_currentInstrumentManagerView.GetNextSiblingItem(e.Item);
        }

        private void m_instrumentManagerService_IOSetItem(object sender, InstrumentManagerSetItemEventArgs e)
        {            
            // SetItem takes the same four inputs as InsertItem but returns nothing, updating an
            // existing entry instead of creating one.
            m_currentInstrumentManagerView.SetItem(e.InstrAddress, e.Parameter, e.ParentItem, e.ImageIndex);
        }

        private void m_instrumentManagerService_IOGetItem(object sender, InstrumentManagerGetItemEventArgs e)
        {
            // A fresh InstrumentManagerDataInfo is created on each call and filled by GetItem. Its
            // Parameter, Name and ImageIndex are then copied into the arguments, while GetItem's
            // own return value lands in ReturnValue. Fields that GetItem leaves untouched keep the
            // defaults of the new object.
            InstrumentManagerDataInfo instrData = new InstrumentManagerDataInfo();
            e.ReturnValue = m_currentInstrumentManagerView.GetItem(e.Item, instrData);
            e.Parameter = instrData.Parameter;
            e.Name = instrData.Name;
            e.ImageIndex = instrData.ImageIndex;
        }

        private void m_instrumentManagerService_IOGetChildItem(object sender, InstrumentManagerGetChildItemEventArgs e)
        {
            // Returns the child for ParentItem, completing the parent, sibling and child set the
            // service uses to walk the tree.
            e.ChildItem = m_currentInstrumentManagerView.GetChildItem(e.ParentItem);
        }

        private void m_instrumentManagerService_IOClearAll(object sender, EventArgs e)
        {
            // Clears the whole tree in one call, typically ahead of a rebuild through
            // InsertNewItem events.
            m_currentInstrumentManagerView.ClearAll();
        }

        private void m_instrumentManagerService_IOInsertNewItem(object sender, InstrumentManagerInsertItemEventArgs e)
        {
            // InsertItem returns the new node, stored in CurrentItem so the raiser holds a handle
            // to what was just added.
            e.CurrentItem = m_currentInstrumentManagerView.InsertItem(e.InstrAddress, e.Parameter, e.ParentItem, e.ImageIndex);
        }

        private void m_instrumentManagerService_IOPrintRequested(object sender, InstrumentManagerPrintEventArgs e)
        {
            // The print request is forwarded with its full arguments untouched.
            m_currentInstrumentManagerView.OnIOPrintRequested(e);
        }

        private void m_instrumentManagerService_ShowMessageBox(object sender, InstrumentPropertyMessageBoxEventArgs e)
        {
            m_currentInstrumentManagerView.OnShowMessageBoxRequest(e);
        }

        private void m_instrumentManagerService_IOConfigChanged(object sender, InstrumentManagerUpdateEventArgs e)
        {
            // The update arguments are not inspected; any config change makes the view refresh its
            // whole IO configuration.
            m_currentInstrumentManagerView.UpdateIOConfig();
        }

        #endregion


        #region SaveIOSettings

        public bool InstrumentManager_ControlVisible()
        {
            // Visibility is read from the main view on each call; the presenter keeps no cached
            // flag.
            return m_currentInstrumentManagerView.GetControlVisibility();
               
        }

        #endregion


        #region EditInterface

        private void m_instrumentManagerService_EditInterfaceGetBus(object sender, InstrumentManagerItfAddBusTypeEventArgs e)
        {
            // Adds one bus Type and Value pair to the interface edit dialog's list.
            m_currentInterfaceEditView.AddBusType(e.Type, e.Value);
        }

        private void m_instrumentManagerService_EditInterfaceShowDialog(object sender, InterfaceEditDialogEventArgs e)
        {
            (m_currentInterfaceEditView).ShowInterfaceEditDialog();
        }

        private void m_instrumentManagerService_EditInterfaceIsInterfaceEdited(object sender, InterfaceEditDialogEventArgs e)
        {
            // Return reports whether the last interface edit session changed anything.
            e.Return = (m_currentInterfaceEditView).IsInterfaceEdited();
        }

        private void m_instrumentManagerService_EditInterfaceGetBusType(object sender, InstrumentPropertyBusTypeEventArgs e)
        {
            // Value receives the bus type chosen in the interface edit dialog.
            e.Value = m_currentInterfaceEditView.GetBusType();
        }

        private void m_instrumentManagerService_EditInterfaceGetGateway(object sender, InstrumentPropertyGatewayDataEventArgs e)
        {
            // Gateway get and set for the interface edit dialog mirror the instrument edit view's
            // pair but act on a different view.
            e.GateWay = m_currentInterfaceEditView.GetGateway();
        }

        private void m_instrumentManagerService_EditInterfaceSetGateway(object sender, InstrumentPropertyGatewayDataEventArgs e)
        {
            m_currentInterfaceEditView.SetGateway(e.GateWay);
        }

        private void m_instrumentManagerService_EditInterfaceGetBoardNumber(object sender, InstrumentPropertyBoardNumberEventArgs e)
        {
            // The board number uses the same BorderNumber property as the instrument edit events.
            e.BorderNumber = m_currentInterfaceEditView.GetBoardNumber();
        }

        private void m_instrumentManagerService_EditInterfaceSetBoardNumber(object sender, InstrumentPropertyBoardNumberEventArgs e)
        {
            m_currentInterfaceEditView.SetBoardNumber(e.BorderNumber);
         }

        #endregion

        #region Application Level Events
        /// <summary>
        /// Tool-window activation events arrive for every window, so the id check filters them down
        /// to this manager.
        /// </summary>
        private void m_windowManager_ActivatingInstrumentManager(object sender, ToolWindowEventArgs e)
        {
            if (e.ToolWindowId == ToolWindowId.InstrumentManagerWindow)
            {
                // The tree is rebuilt on each activation, so changes made while the window was
                // inactive appear when it returns to the front.
                m_currentInstrumentManagerView.RefreshTreeView();
            }
            
        }

        private void m_ideApplicationInternalService_Closing(object sender, EventArgs e)
        {
            // Closing saves settings through the view; the same save happens on the SaveIOSettings
            // service event.
            m_currentInstrumentManagerView.SaveIOSettings();
        }
        #endregion

        #region IO main menu click

        private void m_instrumentManagerService_SaveIOSettings(object sender, EventArgs e)
        {
            // Triggered by the service, e.g. from a menu command, rather than by the application
            // lifecycle.
            m_currentInstrumentManagerView.SaveIOSettings();
        }

        private void m_instrumentManagerService_ShowIOContextMenu(object sender, EventArgs e)
        {
            // The context menu is shown by the main view; whether an entry was chosen is queried
            // afterwards with GetIOContextMenuIsClicked.
            m_currentInstrumentManagerView.ShowIOContextMenu();
        }


        private void m_instrumentManagerService_GetIOContextMenuIsClicked(object sender, InstrumentContextMenuClickEventArgs e)
        {
            // IsClicked is filled from the view for the service to read after raising.
            e.IsClicked = m_currentInstrumentManagerView.GetIOContextMenuIsClicked();
        }

        #endregion

        #region Destroy/Close Instrument Manager

        /// <summary>
        /// Destroy the instrument manager
        /// </summary>
        private void m_instrumentManagerService_RaiseDestroyInstrumentManagerEvent(object sender, DestroyInstrumentManagerEventArgs e)
        {
            // Settings are saved only when the exit flag is set; otherwise the window closes
            // without saving.
            if (e.ExitVEE)
            {
                m_currentInstrumentManagerView.SaveIOSettings();
            }
            // m_windowManager is null on the runtime presenter, so this check skips closing there.
            // ToolWindowExists avoids calling Close on a window never created or already gone.
            if (m_windowManager != null && m_windowManager.ToolWindowExists(ToolWindowId.InstrumentManagerWindow))
            {
                m_windowManager.GetToolWindow(ToolWindowId.InstrumentManagerWindow).Close();
            }

        }

        #endregion

        #region Private Attributes

        /// <summary>
        /// The current instrumentManagerService
        /// </summary>
        private IInstrumentManagerInternal m_instrumentManagerService = null;

        /// <summary>
        /// A reference to the <see cref="IInstrumentManagerView"/> instance being displayed
        /// in the Instrument Manager.
        /// </summary>
        private IInstrumentManagerView m_currentInstrumentManagerView = null;


        /// <summary>
        /// The dialog that lets the user pick a bus type; it receives the IOIntf events.
        /// </summary>
        private IInterfaceSelectionView m_currentInterfaceSelectView = null;

        /// <summary>
        /// The instrument property edit dialog; most IOInstr events read from or write to it.
        /// </summary>
        private IIOIntstrumentEditView m_currentInstrPropEditView = null;

        /// <summary>
        /// The interface edit dialog; it receives the IOInterfaceEdit events.
        /// </summary>
        private IIOInterfaceEditDialogView m_currentInterfaceEditView = null;
        /// <summary>
        /// This variable stores the <see cref="Agilent.Vee.Ide.Services.IdeApplication"/> service.
        /// </summary>
        private IdeApplication m_ideApplication = null;

        /// <summary>
        /// A reference to <see cref="IWindowManager"/>.
        /// </summary>
        /// <remarks>
        /// You can get this reference by using the ServiceManager and specifying
        /// <see cref="SWindowManager"/>.
        /// </remarks>        
        private IWindowManager m_windowManager = null;

        #endregion
    }
}
