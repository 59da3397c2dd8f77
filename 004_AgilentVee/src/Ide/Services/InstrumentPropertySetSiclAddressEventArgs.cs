using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentPropertySetSiclAddressEventArgs event arguments are passed to the handler for the SetSiclAddress event.
    /// </summary>
    public sealed class InstrumentPropertySetSiclAddressEventArgs : EventArgs
    {
        /// <summary>
        /// The SICL address of the instrument.
        /// </summary>
        private int m_address;

        /// <summary>
        /// InstrumentPropertySetSiclAddressEventArgs constructor.
        /// </summary>
        /// <param name="addr">SICL address of the instrument.</param>
        public InstrumentPropertySetSiclAddressEventArgs(int addr)
        {
            // Any int is accepted; no range or sign check is made here.
            m_address = addr;
        }

        /// <summary>
        /// Get/set address.
        /// </summary>
        public int Address
        {
            get
            {
                return m_address;
            }
            // A handler may overwrite the address, so read it back after raising the event.
            set
            {
                m_address = value;
            }
        }
    }
}
