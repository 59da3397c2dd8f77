using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentContextMenuClickEventArgs event arguments are passed to the handlers for the events OnSelectMenu and OnDependencyMenuClick. 
    /// </summary>
    public sealed class InstrumentContextMenuClickEventArgs : EventArgs
    {
        /// <summary>
        /// Indicates whether the OnSelectMenu and/or OnDependencyMenuClick event occurred.
        /// </summary>
        private bool m_isClicked;

        /// <summary>
        /// InstrumentContextMenuClickEventArgs constructor.
        /// </summary>
        /// <param name="isClicked">True if OnSelectMenu and/or OnDependencyMenuClick event occurred.</param>
        public InstrumentContextMenuClickEventArgs(bool isClicked)
        {
            // The flag is stored as given.
            m_isClicked = isClicked;
        }

        /// <summary>
        /// Get/set isClicked value.
        /// </summary>
        public bool IsClicked
        {
            get
            {
                return m_isClicked;
            }
            // This setter is public, so a handler can change the flag. The value read back after
            // the event need not match the constructor argument.
            set
            {
                m_isClicked = value;
            }
        }
    }
}
