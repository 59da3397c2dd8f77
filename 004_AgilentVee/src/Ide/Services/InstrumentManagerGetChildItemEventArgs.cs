using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerGetChildItemEventArgs event arguments are passed to the handler for the GetChildItem.
    /// </summary>
    public sealed class InstrumentManagerGetChildItemEventArgs : EventArgs
    {
        private IntPtr m_hParentItem;
        private IntPtr m_hChildItem;

        /// <summary>
        /// InstrumentManagerGetChildItemEventArgs constructor.
        /// ///<param name="hParentItem">Handle to the parent item of the node (item).</param>
        /// </summary>
        public InstrumentManagerGetChildItemEventArgs(IntPtr hParentItem)
        {
            // Only the parent handle is set. ChildItem stays IntPtr.Zero until a handler assigns
            // it, so IntPtr.Zero afterwards means no child was returned.
            m_hParentItem = hParentItem;
        }

        /// <summary>
        /// Get the handle of the parent item of the node (item).
        /// </summary>
        public IntPtr ParentItem
        {
            get 
            { 
                return m_hParentItem; 
            }
        }

        /// <summary>
        /// Get/set the address/handle of the child item. 
        /// </summary>
        public IntPtr ChildItem
        {
            get
            {
                return m_hChildItem;
            }
            // A handler returns the child handle through this setter; ParentItem is read-only.
            set
            {
                m_hChildItem = value;
            }
        }
    }
}
