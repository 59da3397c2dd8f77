using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The IOConfigEventArgs event arguments are passed to the handler for the OnSetIOConfig event. 
    /// </summary>
    public sealed class IOConfigEventArgs : EventArgs
    {
        /// <summary>
        /// State of the IO Settings With Program checkbox.
        /// </summary>
        private bool isEmbededIOConfig;

        /// <summary>
        /// IOConfigEventArgs constructor.
        /// </summary>
        /// <param name="isEmbededIOConfig">State of the IO Settings With Program checkbox.</param>
        public IOConfigEventArgs(bool isEmbededIOConfig)
        {
            // The checkbox state is stored as given.
            this.isEmbededIOConfig = isEmbededIOConfig;
        }

        /// <summary>
        /// Get/set the state of the IO Settings With Program checkbox.
        /// </summary>
        public bool IsEmbededIOConfig
        {
            get
            {
                return isEmbededIOConfig;
            }
            // A handler may replace the state, so read IsEmbededIOConfig after the handlers run
            // rather than reusing the constructor argument.
            set
            {
                isEmbededIOConfig = value;
            }
        }
    }
}
