using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerDeleteItemEventArgs event arguments are passed to the handler for the DeleteItem.
    /// </summary>
    public sealed class InstrumentManagerDeleteItemEventArgs : EventArgs
    {
        /// <summary>
        /// The handle of the item to delete is fixed at construction and has no setter.
        /// </summary>
        private IntPtr m_hItem;

        /// <summary>
        /// InstrumentManagerDeleteItemEventArgs constructor.
        /// </summary>
        /// <param name="hItem">Handle/address of the instrument.</param>
        public InstrumentManagerDeleteItemEventArgs(IntPtr hItem)
        {
            m_hItem = hItem;
        }

        /// <summary>
        /// Get the handle/address of the instrument.
        /// </summary>
        public IntPtr Item
        {
            get
            {
                return m_hItem;
            }
        }
    }
}
