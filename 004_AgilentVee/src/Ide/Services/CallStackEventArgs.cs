using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The CallStackEventArgs event arguments are passed to the handler for the
    /// SetItem function.
    /// </summary>
    public sealed class CallStackEventArgs : EventArgs
    {
        /// <summary>
        /// The devicepoint of the Panel being changed.
        /// </summary>
        private IntPtr m_devicePoint;
        /// <summary>
        /// The text to insert as an item.
        /// </summary>
        private string m_itemString; 

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemString">text to use in Item</param>
        /// <param name="devicePoint">Devicepoint that is trying to be activated.</param>
        public CallStackEventArgs(string itemString, IntPtr devicePoint)
        {
            // Both values are stored without checks, so null text or IntPtr.Zero reach handlers
            // unchanged. Neither property has a setter, so handlers cannot alter them.
            m_devicePoint = devicePoint;
            m_itemString = itemString;
        }

        /// <summary>
        /// The Item text
        /// </summary>
        public string itemString
        {
            get
            {
                return m_itemString;
            }
        }

        /// <summary>
        /// The devicepoint of of the Panel being changed.
        /// </summary>
        public IntPtr devicePoint
        {
            get
            {
                return m_devicePoint;
            }
        }
    }
}
