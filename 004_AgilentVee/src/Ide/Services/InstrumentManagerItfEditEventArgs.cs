using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerItfEditEventArgs event arguments ae passed to the handler for the EditResource.
    /// </summary>
    public sealed class InstrumentManagerItfEditEventArgs : EventArgs
    {
        /// <summary>
        /// Bus type of the instrument.
        /// </summary>
        private int bustype;

        /// <summary>
        /// InstrumentManagerItfEditEventArgs constructor.
        /// </summary>
        public InstrumentManagerItfEditEventArgs()
        {
        }

        /// <summary>
        /// Get/set bus type.
        /// </summary>
        public int BusType
        {
            // BusType reads 0 until something assigns it, because the constructor sets nothing.
            get
            {
                return bustype;
            }
            set
            {
                bustype = value;
            }
        }
    }
}
