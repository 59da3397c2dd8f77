using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The SelectedInstrumentInfo event arguments are passed to the handler for the GetSelectedItem.
    /// </summary>
    public sealed class InstrumentManagerGetSelectedItemEventArgs : EventArgs
    {
        /// <summary>
        /// SelectedInstrumentInfo being modified.
        /// </summary>
        private InstrumentManagerDataInfo m_dataInfo;

        /// <summary>
        /// SelectedInstrumentInfo constructor.
        /// </summary>
        public InstrumentManagerGetSelectedItemEventArgs()
        {
        }

        /// <summary>
        /// Get/set instrument's information.
        /// </summary>
        public InstrumentManagerDataInfo DataInfo
        {
            // DataInfo is null until a handler assigns it, so readers must check for null before
            // using it.
            get
            {
                return m_dataInfo;
            }
            set
            {
                m_dataInfo = value;
            }
        }
    }
}
