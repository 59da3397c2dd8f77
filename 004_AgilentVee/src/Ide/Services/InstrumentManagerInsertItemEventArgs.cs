using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerInsertItemEventArgs event arguments are passed to the handler for the InsertItem.
    /// </summary>
    public sealed class InstrumentManagerInsertItemEventArgs : EventArgs
    {
        /// <summary>
        /// The address of the instrument.
        /// </summary>
        private string m_instrName;

        /// <summary>
        /// The parent item (treeview node) of the instrument.
        /// </summary>
        private IntPtr m_hParentItem;

        /// <summary>
        /// Handle of the instrument.
        /// </summary>
        private IntPtr m_hCurrentItem;

        /// <summary>
        /// Pointer to the instrument's image (such as 'locked', 'unlocked', etc.) in the Instruments pane.
        /// </summary>
        private int m_imageIndex;

        /// <summary>
        /// Parameter of the instrument.
        /// </summary>
        private IntPtr m_param;

        /// <summary>
        /// InstrumentManagerInsertItemEventArgs constructor.
        /// </summary>
        /// <param name="instrName">Instrument's address.</param>
        /// <param name="param">Parameter of the instrument.</param>
        /// <param name="hParentItem">The parent item (treeview node) of the instrument.</param>
        /// <param name="iImageIndex">Instrument's image in the Instruments pane.</param>
        public InstrumentManagerInsertItemEventArgs(string instrName, IntPtr param, IntPtr hParentItem, int iImageIndex)
        {
            // The constructor never sets the current-item handle, so CurrentItem reads IntPtr.Zero
            // until a handler assigns it. param and hParentItem are both IntPtr, so swapping them
            // at a call site compiles silently.
            m_instrName = instrName;
            m_hParentItem = hParentItem;
            m_imageIndex = iImageIndex;
            m_param = param;
        }

        /// <summary>
        /// Get the address of the instrument.
        /// </summary>
        public string InstrAddress
        {
            get
            {
                return m_instrName;
            }
        }

        /// <summary>
        /// Get the parent item (treeview node) of the instrument.
        /// </summary>
        public IntPtr ParentItem
        {
            get
            {
                return m_hParentItem;
            }
        }

        /// <summary>
        /// Get the parameter of the instrument.
        /// </summary>
        public IntPtr Parameter
        {
            get
            {
                return m_param;
            }
        }

        /// <summary>
        /// Get the image index of the instrument.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return m_imageIndex;
            }
        }

        /// <summary>
        /// Get/set handle (address) of the instrument. 
        /// </summary>
        public IntPtr CurrentItem
        {
            get
            {
                return m_hCurrentItem;
            }
            // CurrentItem is the only writable member, and it is the way a handler returns the
            // item handle. IntPtr.Zero afterwards means no handler supplied one.
            set
            {
                m_hCurrentItem = value;
            }
        }
    }
}
