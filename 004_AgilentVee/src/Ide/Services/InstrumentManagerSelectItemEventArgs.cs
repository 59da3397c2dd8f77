using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerSelectItemEventArgs event arguments are passed to the handler for the SelectItem.
    /// </summary>
    public sealed class InstrumentManagerSelectItemEventArgs : EventArgs
    {
        /// <summary>
        /// The handle of the item to select is fixed at construction and has no setter.
        /// </summary>
        private IntPtr m_hItem;

        /// <summary>
        /// InstrumentManagerSelectItemEventArgs constructor.
        /// </summary>
        /// <param name="hItem">Handle/address of the instrument.</param>
        public InstrumentManagerSelectItemEventArgs(IntPtr hItem)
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
