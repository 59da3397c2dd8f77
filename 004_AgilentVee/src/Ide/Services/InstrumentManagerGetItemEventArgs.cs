using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerGetItemEventArgs event arguments are passed to the handler for the GetItem.
    /// </summary>
    public sealed class InstrumentManagerGetItemEventArgs : EventArgs
    {
        /// <summary>
        /// Address of the instrument.
        /// </summary>
        private IntPtr m_hItem;

        /// <summary>
        /// The parameter of the instrument.
        /// </summary>
        private IntPtr m_param;

        /// <summary>
        /// Name of the instrument.
        /// </summary>
        private string m_name;

        /// <summary>
        /// Pointer to the instrument's image (such as 'locked', 'unlocked', etc.) in the Instruments pane.
        /// </summary>
        private int m_iImageIndex;

        /// <summary>
        /// Return value from the set item function.  Should be changed by the subscriber
        /// to true or false.  True indicates success, false a failure.
        /// </summary>
        private bool m_bRetValue;

        /// <summary>
        /// InstrumentManagerGetItemEventArgs constructor.
        /// </summary>
        /// <param name="hItem">Address of the instrument.</param>
        public InstrumentManagerGetItemEventArgs(IntPtr hItem)
        {
            // Only the item handle is set. Parameter, Name and ImageIndex start as IntPtr.Zero,
            // null and 0, and ReturnValue starts false, so a handler that does nothing reads as
            // failure.
            m_hItem = hItem;
        }

        /// <summary>
        /// Get the address of the instrument.
        /// </summary>
        public IntPtr Item
        {
            get
            {
                return m_hItem;
            }
        }

        /// <summary>
        /// Get/set the parameter.
        /// </summary>
        public IntPtr Parameter
        {
            get
            {
                return m_param;
            }
            set
            {
                m_param = value;
            }
        }

        /// <summary>
        /// Get/set the return value.
        /// </summary>
        public bool ReturnValue
        {
            get
            {
                return m_bRetValue;
            }
            // A handler sets this to true on success. Because the default is false, the other
            // fields should be ignored unless it is true.
            set
            {
                m_bRetValue = value;
            }
        }

        /// <summary>
        /// Get/set the instrument's images.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return m_iImageIndex;
            }
            set
            {
                m_iImageIndex = value;
            }
        }

        /// <summary>
        /// Get/set the name of the instrument.
        /// </summary>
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
}
