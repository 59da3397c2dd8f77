using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerItfAddBusTypeEventArgs event arguments are passed to the handler for the AddInstrument.
    /// </summary>
    public sealed class InstrumentManagerItfAddBusTypeEventArgs : EventArgs
    {
        /// <summary>
        /// Bustype of the instrument.
        /// </summary>
        private int m_value;

        /// <summary>
        /// Bustype of the instrument, as a string.
        /// </summary>
        private string m_type;

        /// <summary>
        /// InstrumentManagerItfAddBusTypeEventArgs constructor.
        /// </summary>
        /// <param name="typeStr">Bustype of the instrument, as a string.</param>
        /// <param name="value">Bustype of the instrument, as an integer.</param>
        public InstrumentManagerItfAddBusTypeEventArgs(string typeStr, int value)
        {
            // The string and integer forms are stored separately and nothing checks that they name
            // the same bus type. Both are read-only after construction.
            m_type = typeStr;
            m_value = value;
        }

        /// <summary>
        /// Get bustype as an integer.
        /// </summary>
        public int Value
        {
            get
            {
                return m_value;
            }
        }

        /// <summary>
        /// Get bustype as a string.
        /// </summary>
        public string Type
        {
            get
            {
                return m_type;
            }
        }
    }
}
