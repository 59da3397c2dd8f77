using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentPropertyGatewayDataEventArgs event arguments are passed to the handler for the OnSetGateway event. 
    /// </summary>
    public sealed class InstrumentPropertyGatewayDataEventArgs : EventArgs
    {
        /// <summary>
        /// Value of the IO Path field of the iorsrc Property pane.
        /// </summary>
        private string m_gateway;

        /// <summary>
        /// InstrumentPropertyGatewayDataEventArgs constructor.
        /// </summary>
        /// <param name="gateway">Value of the IO Path field.</param>
        public InstrumentPropertyGatewayDataEventArgs(string gateway)
        {
            // The value is stored as given, with no check, so a null or empty string reaches
            // handlers unchanged.
            m_gateway = gateway;
        }

        /// <summary>
        /// Get/set IO Path field.
        /// </summary>
        public string GateWay
        {
            get
            {
                return m_gateway;
            }
            // The setter is public, so any handler can overwrite the path. The value read after
            // the event is raised may differ from the one passed in.
            set
            {
                m_gateway = value;
            }
        }
    }
}
