using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerEnableButtonEventArgs event arguments are passed to the handler of the EnableButton event.
    /// </summary>
    public sealed class InstrumentManagerEnableButtonEventArgs : EventArgs
    {
        /// <summary>
        /// Name of the toolbar button requested for state change.
        /// </summary>
        private int m_btnEnum;

        /// <summary>
        /// Enable or disable state request.
        /// </summary>
        private bool m_enable;

        /// <summary>
        /// InstrumentManagerEnableButtonEventArgs constructor.
        /// </summary>
        /// <param name="btnEnum">Name of the toolbar button requested for state change.</param>
        /// <param name="enable">Enable or disable state requested.</param>
        public InstrumentManagerEnableButtonEventArgs(int btnEnum, bool enable)
        {
            // Both values are fixed at construction. Neither property has a setter, so a handler
            // receives the request but cannot alter it.
            m_btnEnum = btnEnum;
            m_enable = enable;
        }

        /// <summary>
        /// Get the name of the toolbar button requested for state change.
        /// </summary>
        public int ButtonEnum
        {
            // The button is identified by an int, not a name, despite the field comment. Values
            // are passed through without validation.
            get
            {
                return m_btnEnum;
            }
        }

        /// <summary>
        /// Get the enable or disable state requested. When true, button is enabled. When false, button is disabled.
        /// </summary>
        public bool Enable
        {
            get
            {
                return m_enable;
            }
        }
    }
}
