/*
 * Defines small sealed EventArgs classes that pass one or a few values between parts of the IDE:
 * the properties window, the program explorer, the instrument manager and the instrument property
 * editor. Each constructor stores its arguments in private fields, and properties expose them.
 * Where a property also has a setter, as with Return, Enabled, Value, FilePath and the NIDAQ,
 * device-name and alias strings, a handler can change the value on the shared instance. The code
 * that raised the event can then read that changed value once the handlers have returned.
 */
using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Carries the IContext given at construction; it is read-only afterwards, so a handler cannot
    /// swap in a different context.
    /// </summary>
    public sealed class PropertiesWindowContextEventArgs : EventArgs
    {
        private IContext m_context;

        public PropertiesWindowContextEventArgs(IContext context)
        {
            m_context = context;
        }

        public IContext IContext
        {
            get
            {
                return m_context;
            }
        }
    }

    /// <summary>
    /// Carries a raw native pointer as an IntPtr. This class never dereferences or frees it, so the
    /// pointer is only valid as long as its native owner keeps it alive.
    /// </summary>
    public sealed class PropertiesCarrierEventArgs : EventArgs
    {
        private IntPtr m_carrierPoint;

        public PropertiesCarrierEventArgs(IntPtr carrierPoint)
        {
            m_carrierPoint = carrierPoint;
        }

        public IntPtr carrierPoint
        {
            get
            {
                return m_carrierPoint;
            }
        }
    }

    /// <summary>
    /// Read-only carrier for the IVeeObject chosen in the program explorer; null is stored as
    /// given.
    /// </summary>
    public sealed class ProgramExplorerVeeObjectEventArgs : EventArgs
    {
        private IVeeObject m_veeObj;

        public ProgramExplorerVeeObjectEventArgs(IVeeObject veeObj)
        {
            m_veeObj = veeObj;
        }

        public IVeeObject IVeeObject
        {
            get
            {
                return m_veeObj;
            }
        }
    }

    /// <summary>
    /// Read-only carrier for the ILibrary selected in the program explorer.
    /// </summary>
    public sealed class ProgramExplorerLibraryEventArgs : EventArgs
    {
        private ILibrary m_veeLibrary;

        public ProgramExplorerLibraryEventArgs(ILibrary veeLibrary)
        {
            m_veeLibrary = veeLibrary;
        }

        public ILibrary ILibrary
        {
            get
            {
                return m_veeLibrary;
            }
        }
    }

    /// <summary>
    /// FilePath stays null until someone assigns it, so a reader that finds null knows no path was
    /// supplied.
    /// </summary>
    public sealed class InstrumentManagerPrintEventArgs : EventArgs
    {
        private string m_filePath;
        public InstrumentManagerPrintEventArgs()
        {
            m_filePath = null;
        }

        public string FilePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }
    }

    /// <summary>
    /// Return starts as false, the default for bool, and stays false unless a handler sets it.
    /// </summary>
    public sealed class InstrumentPropertyEditEventArgs : EventArgs
    {
        private bool ret;
        public InstrumentPropertyEditEventArgs()
        {
        }

        public bool Return
        {
            get
            {
                return ret;
            }
            set
            {
                ret = value;
            }
        }
    }

    /// <summary>
    /// CheckIDN and MultiDetect are fixed at construction and cannot be changed by handlers. Only
    /// Return is writable, and it starts as false.
    /// </summary>
    public sealed class InstrumentManagerAutoConfigEventArgs : EventArgs
    {
        private bool ret, m_bCheckIDN, m_bMultiDetect;
        public InstrumentManagerAutoConfigEventArgs(bool bCheckIDN, bool bMultiDetect)
        {
            m_bCheckIDN = bCheckIDN;
            m_bMultiDetect = bMultiDetect;
        }
        public bool CheckIDN
        {
            get
            {
                return m_bCheckIDN;
            }
        }
        public bool MultiDetect
        {
            get
            {
                return m_bMultiDetect;
            }
        }
        public bool Return
        {
            get
            {
                return ret;
            }
            set
            {
                ret = value;
            }
        }

    }
    

    /// <summary>
    /// The field initializer of 0 is always overwritten by the constructor, so ControlEnum is
    /// exactly the number passed in. This class does not interpret that number.
    /// </summary>
    public sealed class InstrumentPropertyEnableEventArgs : EventArgs
    {
        private bool m_enable;
        private int m_controlEnum = 0;
        public InstrumentPropertyEnableEventArgs(int controlEnum, bool enable)
        {
            m_enable = enable;
            m_controlEnum = controlEnum;
        }

        public int ControlEnum
        {
            get
            {
                return m_controlEnum;
            }
        }
        public bool Enabled
        {
            get
            {
                return m_enable;
            }
            set
            {
                m_enable = value;
            }
        }
    }

    /// <summary>
    /// The property is named EnableDeviceListView but returns the constructor's bSetDeviceListView
    /// unchanged. It is read-only.
    /// </summary>
    public sealed class InstrumentPropertySetDeviceViewEventArgs : EventArgs
    {
        private bool m_bSetDeviceListView;
        public InstrumentPropertySetDeviceViewEventArgs(bool bSetDeviceListView)
        {
            m_bSetDeviceListView = bSetDeviceListView;
        }
        public bool EnableDeviceListView
        {
            get
            {
                return m_bSetDeviceListView;
            }
        }
    }


    /// <summary>
    /// Describes a message box request as a text, a title and three integer codes, plus an integer
    /// Return that a handler can set. These codes are passed through without being interpreted
    /// here.
    /// </summary>
    public sealed class InstrumentPropertyMessageBoxEventArgs : EventArgs
    {
        private int m_ret = 0;
        private string m_msg = null;
        private string m_title = null;
        private int m_buttons = 0;
        private int m_icon = 0;
        private int m_defaultButton = 0;

        /// <summary>
        /// Every public constructor chains through this private one, so any argument an overload
        /// does not take keeps 0 or null. For example, new
        /// InstrumentPropertyMessageBoxEventArgs("x", "t") gives Button 0, Icon 0 and DefaultButton
        /// 0.
        /// </summary>
        private InstrumentPropertyMessageBoxEventArgs()
        {
            m_ret = 0;
            m_msg = null;
            m_title = null;
            m_buttons = 0;
            m_icon = 0;
            m_defaultButton = 0;
            m_defaultButton = 0;
        }

        /// <summary>
        /// Each overload fills a longer prefix of the same argument list: message, title, buttons,
        /// icon, default button.
        /// </summary>
        public InstrumentPropertyMessageBoxEventArgs(string msg)
            : this()
        {
            m_msg = msg;
        }

        public InstrumentPropertyMessageBoxEventArgs(string msg, string title)
            : this()
        {
            m_msg = msg;
            m_title = title;
        }

        public InstrumentPropertyMessageBoxEventArgs(string msg, string title, int messageButtons)
            : this()
        {
            m_msg = msg;
            m_title = title;
            m_buttons = messageButtons;
        }

        public InstrumentPropertyMessageBoxEventArgs(string msg, string title, int messageButtons, int icon)
            : this()
        {
            m_msg = msg;
            m_title = title;
            m_buttons = messageButtons;
            m_icon = icon;
        }

        public InstrumentPropertyMessageBoxEventArgs(string msg, string title, int messageButtons, int icon, int defaultButton)
            : this()
        {
            m_msg = msg;
            m_title = title;
            m_buttons = messageButtons;
            m_icon = icon;
            m_defaultButton = defaultButton;
        }

        public string Title
        {
            get
            {
                return m_title;
            }
        }

        public string Message
        {
            get
            {
                return m_msg;
            }
        }

        /// <summary>
        /// Return is the only writable member. It starts at 0, so 0 is what the raiser reads back
        /// if no handler sets it.
        /// </summary>
        public int Return
        {
            get
            {
                return m_ret;
            }
            set
            {
                m_ret = value;
            }
        }

        public int Icon
        {
            get
            {
                return m_icon;
            }
        }

        /// <summary>
        /// Button exposes the messageButtons constructor argument.
        /// </summary>
        public int Button
        {
            get
            {
                return m_buttons;
            }
        }

        public int DefaultButton
        {
            get
            {
                return m_defaultButton;
            }
        }
    }

    /// <summary>
    /// Read-only sample address string, stored exactly as passed, including null.
    /// </summary>
    public sealed class InstrumentPropertyAddressSampleEventArgs : EventArgs
    {
        private string m_sampleAddr;

        public InstrumentPropertyAddressSampleEventArgs(string value)
        {
            m_sampleAddr = value;
        }

        public string SampleAddr
        {
            get
            {
                return m_sampleAddr;
            }
        }
    }

    /// <summary>
    /// The -1 initializer is always replaced by the constructor argument, so -1 is seen only if the
    /// caller passes it. Value can also be rewritten by a handler.
    /// </summary>
    public sealed class InstrumentPropertyBusTypeEventArgs : EventArgs
    {
        private int m_value = -1;
        public InstrumentPropertyBusTypeEventArgs(int value)
        {
            m_value = value;
        }

        public int Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
    }

    /// <summary>
    /// LiveMode is set at construction and can be changed by a handler.
    /// </summary>
    public sealed class InstrumentPropertyNidaqLiveModeEventArgs : EventArgs
    {
        private bool m_livemode;
        public InstrumentPropertyNidaqLiveModeEventArgs(bool livemode)
        {
            m_livemode = livemode;
        }
        public bool LiveMode
        {
            get
            {
                return m_livemode;
            }
            set
            {
                m_livemode = value;
            }
        }
    }

    /// <summary>
    /// Holds the driver type as an int. The class below holds it as a string under the same
    /// DriverType property name.
    /// </summary>
    public sealed class InstrumentPropertyNidaqDriverTypeEventArgs : EventArgs
    {
        private int m_driverTypeValue;
        public InstrumentPropertyNidaqDriverTypeEventArgs(int value)
        {
            m_driverTypeValue = value;
        }
        public int DriverType
        {
            get
            {
                return m_driverTypeValue;
            }
            set
            {
                m_driverTypeValue = value;
            }
        }
    }

    /// <summary>
    /// String form of the driver type, settable like the int form above.
    /// </summary>
    public sealed class InstrumentPropertyNidaqDriverTypeStringEventArgs : EventArgs
    {
        private string m_driverTypeString;
        public InstrumentPropertyNidaqDriverTypeStringEventArgs(string value)
        {
            m_driverTypeString = value;
        }
        public string DriverType
        {
            get
            {
                return m_driverTypeString;
            }
            set
            {
                m_driverTypeString = value;
            }
        }
    }

    /// <summary>
    /// Carries a description string that handlers may overwrite.
    /// </summary>
    public sealed class InstrumentPropertyNidaqDescEventArgs : EventArgs
    {
        private string m_nidaqDesc;
        public InstrumentPropertyNidaqDescEventArgs(string desc)
        {
            m_nidaqDesc = desc;
        }
        public string Desc
        {
            get
            {
                return m_nidaqDesc;
            }
            set
            {
                m_nidaqDesc = value;
            }
        }
    }

    /// <summary>
    /// Carries an address string that handlers may overwrite.
    /// </summary>
    public sealed class InstrumentPropertyNidaqAddressEventArgs : EventArgs
    {
        private string m_address;
        public InstrumentPropertyNidaqAddressEventArgs(string value)
        {
            m_address = value;
        }
        public string Address
        {
            get
            {
                return m_address;
            }
            set
            {
                m_address = value;
            }
        }
    }

    /// <summary>
    /// Carries a device name. Name is settable, so a handler can rename it before the raiser reads
    /// it back.
    /// </summary>
    public sealed class InstrumentPropertyDeviceNameEventArgs : EventArgs
    {
        private string m_name;
        public InstrumentPropertyDeviceNameEventArgs(string name)
        {
            m_name = name;
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
    }

    /// <summary>
    /// Carries an alias string that a handler can replace.
    /// </summary>
    public sealed class InstrumentPropertyVisaAliasEventArgs : EventArgs
    {
        private string m_alias;
        public InstrumentPropertyVisaAliasEventArgs(string value)
        {
            m_alias = value;
        }
        public string Alias
        {
            get
            {
                return m_alias;
            }
            set
            {
                m_alias = value;
            }
        }
    }
}
