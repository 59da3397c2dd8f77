using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerGetPrevSiblingItemEventArgs event arguments are passed to the handler for the GetPrevSiblingItem.
    /// </summary>
    public sealed class InstrumentManagerGetPrevSiblingItemEventArgs : EventArgs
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
        /// InstrumentManagerGetPrevSiblingItemEventArgs constructor.
        /// </summary>
        /// /// <param name="hItem">Address of the item.</param>
        public InstrumentManagerGetPrevSiblingItemEventArgs(IntPtr hItem)
        {
            // Only the starting item is set. SiblingItem remains IntPtr.Zero unless a handler
            // assigns it, so callers must treat IntPtr.Zero as no previous sibling returned.
            m_hItem = hItem;
        }

        /// <summary>
        /// Get address of the item.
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
            // A handler writes the found sibling here; nothing else changes it.
            set
            {
                m_hSiblingItem = value;
            }
        }
    }
}
