using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The ToolWindowLastStateEventArgs event arguments are passed to the handler for the GetPropertyPaneLastMode. 
    /// </summary>
    public sealed class ToolWindowLastStateEventArgs : EventArgs
    {
        /// <summary>
        /// Value of the "IO Settings With Program" field in the Property pane.
        /// </summary>
        private bool lastState;

        /// <summary>
        /// ToolWindowLastStateEventArgs constructor.
        /// </summary>
        /// <param name="lastState">Value of the "IO Settings With Program" field in the Property pane.</param>
        public ToolWindowLastStateEventArgs(bool lastState)
        {
            // The constructor value is only a starting point.
            this.lastState = lastState;
        }

        /// <summary>
        /// Get/set Value of the "IO Settings With Program" field in the Property pane.
        /// </summary>
        public bool LastState
        {
            get
            {
                return lastState;
            }
            // Any handler may overwrite the state, so the value read after the event is raised can
            // differ from the one supplied at construction.
            set
            {
                lastState = value;
            }
        }
    }
}
