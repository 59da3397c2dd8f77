using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerGetNextSiblingItemEventArgs event arguments are passed to the handler for the GetNextSiblingItem.
    /// </summary>
    public sealed class InstrumentManagerGetNextSiblingItemEventArgs : EventArgs
    {
        /// <summary>
        /// Address of the item.
        /// </summary>
        private IntPtr m_hItem;

        /// <summary>
        /// The sibling item (treeview node). 
        /// </summary>
        private IntPtr m_hSiblingItem;

        /// <summary>
        /// InstrumentManagerGetNextSiblingItemEventArgs constructor.
        /// </summary>
        /// /// <param name="hItem">Address of the item.</param>
        public InstrumentManagerGetNextSiblingItemEventArgs(IntPtr hItem)
        {
            // Only the starting item is set here. SiblingItem stays IntPtr.Zero until a handler
            // assigns it, so IntPtr.Zero afterwards means no sibling was supplied.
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
        /// Get/set the sibling item (treeview node). 
        /// </summary>
        public IntPtr SiblingItem
        {
            get
            {
                return m_hSiblingItem;
            }
            // This setter is how a handler returns the result; the starting Item stays read-only.
            set
            {
                m_hSiblingItem = value;
            }
        }
    }
}
