using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The DestroyInstrumentManagerEventArgs event arguments are passed to the handler for the Destroy.
    /// </summary>
    public sealed class DestroyInstrumentManagerEventArgs : EventArgs
    {
        /// <summary>
        /// Indicates whether VEE is exiting.
        /// </summary>
        private bool exitVEE;

        /// <summary>
        /// DestroyInstrumentManagerEventArgs constructor.
        /// </summary>
        /// <param name="exitVEE">True if VEE is exiting.</param>
        public DestroyInstrumentManagerEventArgs(bool exitVEE)
        {
            // The flag is stored as given.
            this.exitVEE = exitVEE;
        }

        /// <summary>
        /// Get/set exitVEE value.
        /// </summary>
        public bool ExitVEE
        {
            get
            {
                return exitVEE;
            }
            // This setter is public, so a handler may change the exit flag; whoever raised the
            // event sees the last value written.
            set
            {
                exitVEE = value;
            }
        }
    }
}
