using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerSetItemEventArgs event arguments are passed to the handler for the SetItem.
    /// </summary>
    public sealed class InstrumentManagerSetItemEventArgs : EventArgs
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
        /// Pointer to the instrument's image (such as 'locked', 'unlocked', etc.) in the Instruments pane.
        /// </summary>
        private int m_imageIndex;

        /// <summary>
        /// Parameter of the instrument.
        /// </summary>
        private IntPtr m_param;

        /// <summary>
        /// InstrumentManagerSetItemEventArgs constructor.
        /// </summary>
        /// <param name="instrName">Address of the instrument.</param>
        /// <param name="param">Parameter of the instrument.</param>
        /// <param name="hParentItem">The parent item (treeview node) of the instrument.</param>
        /// <param name="iImageIndex">Instrument's image in the Instruments pane.</param>
        public InstrumentManagerSetItemEventArgs(string instrName, IntPtr param, IntPtr hParentItem, int iImageIndex)
        {
            // param and hParentItem are both IntPtr, so swapping them at a call site compiles
            // without error. The order is name, parameter, parent, image index.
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
            // Every member is read-only. Unlike the insert arguments, this class has no slot for a
            // handler to return a handle.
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
    }
}
