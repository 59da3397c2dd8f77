using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerItfInitEventArgs event arguments are passed to the handler for the InstrumentInterfaceManagerInit.
    /// </summary>
    public sealed class InstrumentManagerItfInitEventArgs : EventArgs
    {
        /// <summary>
        /// Bus type of the instrument.
        /// </summary>
        private int m_initType;

        /// <summary>
        /// InstrumentManagerItfInitEventArgs constructor.
        /// </summary>
        /// <param name="initType">Bus type of the instrument.</param>
        public InstrumentManagerItfInitEventArgs(int initType)
        {
            m_initType = initType;
        }

        /// <summary>
        /// Get bustype of the instrument.
        /// </summary>
        public int InitBustype
        {
            // This property has no setter, so the bus type is fixed at construction and handlers
            // cannot pass a different value back through this object.
            get
            {
                return m_initType;
            }
        }
    }
}
