using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The ToolWindowArgs event arguments are passed to the handler for the for all PropertyManager events. Only the ToolWindowState field is used, however.
    /// </summary>
    public sealed class ToolWindowStateEventArgs : EventArgs
    {
        /// <summary>
        /// The ToolWindowState to be set.
        /// </summary>
        private ToolWindowState m_windowState;

        /// <summary>
        /// ToolWindowStateEventArgs constructor.
        /// </summary>
        /// <param name="windowState">The ToolWindowState to be set.</param>
        public ToolWindowStateEventArgs(ToolWindowState windowState)
        {
            // The state is stored as given, with no check.
            m_windowState = windowState;
        }

        /// <summary>
        /// Get/set the ToolWindowState.
        /// </summary>
        public ToolWindowState ToolWindowState
        {
            get
            {
                return m_windowState;
            }
            // Handlers may replace the state, so read it back after raising the event if a
            // handler's choice matters.
            set
            {
                m_windowState = value;
            }
        }
    }
}
