using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerUpdateEventArgs event arguments are passed to the handler for the UpdateView.
    /// </summary>
    public sealed class InstrumentManagerUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// InstrumentManagerUpdateEventArgs constructor.
        /// </summary>
        public InstrumentManagerUpdateEventArgs()
        {
        }
    }
}
