using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentPropertyVisaAddressEventArgs event arguments are passed to the handler for the OnSetVisaAddress event. 
    /// </summary>
    public sealed class InstrumentPropertyVisaAddressEventArgs : EventArgs
    {
        /// <summary>
        /// The iorsrc of the instrument.
        /// </summary>
        private string m_address;

        /// <summary>
        /// InstrumentPropertyVisaAddressEventArgs constructor.
        /// </summary>
        /// <param name="value">The iorsrc of the instrument.</param>
        public InstrumentPropertyVisaAddressEventArgs(string value)
        {
            // No check is made on the address string, so a null or empty value passes through to
            // handlers unchanged.
            m_address = value;
        }

        /// <summary>
        /// Get/set the address field (iorsrc).
        /// </summary>
        public string Address
        {
            get
            {
                return m_address;
            }
            // Any handler may replace the address. Read Address after the handlers run, not the
            // original argument.
            set
            {
                m_address = value;
            }
        }
    }
}
