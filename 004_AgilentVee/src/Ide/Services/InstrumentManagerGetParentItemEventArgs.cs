using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerGetParentItemEventArgs event arguments are passed to the handler for the GetParentItem.
    /// </summary>
    public sealed class InstrumentManagerGetParentItemEventArgs : EventArgs
    {
        /// <summary>
        /// Address of the item.
        /// </summary>
        private IntPtr m_hItem;

        /// <summary>
        /// Handle of the parent item (treeview node).
        /// </summary>
        private IntPtr m_hParentItem;

        /// <summary>
        /// InstrumentManagerGetParentItemEventArgs constructor.
        /// </summary>
        /// /// <param name="hItem">Address of the item.</param>
        public InstrumentManagerGetParentItemEventArgs(IntPtr hItem)
        {
            // Only the child handle is set. ParentItem stays IntPtr.Zero until a handler fills it,
            // so IntPtr.Zero afterwards means no parent was reported.
            m_hItem = hItem;
        }

        /// <summary>
        /// Get the address of the item.
        /// </summary>
        public IntPtr Item
        {
            get
            {
                return m_hItem;
            }
        }

        /// <summary>
        /// Get/set the handle of the parent item (treeview node).
        /// </summary>
        public IntPtr ParentItem
        {
            get
            {
                return m_hParentItem;
            }
            // A handler returns the parent through this setter; Item cannot be changed.
            set
            {
                m_hParentItem = value;
            }
        }
    }
}
