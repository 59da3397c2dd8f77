using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentPropertyBoardNumberEventArgs event arguments are passed to the handler for the OnSetBoardNum event. 
    /// </summary>
    public sealed class InstrumentPropertyBoardNumberEventArgs : EventArgs
    {
        /// <summary>
        /// Board number of the instrument.
        /// </summary>
        private int m_boardNum;

        /// <summary>
        /// InstrumentPropertyBoardNumberEventArgs constructor.
        /// </summary>
        /// <param name="boardNum">Board number.</param>
        public InstrumentPropertyBoardNumberEventArgs(int boardNum)
        {
            // The board number is stored with no range check, so negative or out-of-range numbers
            // are kept as given.
            m_boardNum = boardNum;
        }

        /// <summary>
        /// Get/set board number.
        /// </summary>
        public int BorderNumber
        {
            get
            {
                return m_boardNum;
            }
            // A handler may overwrite the number, so the value read afterwards can differ from the
            // one supplied.
            set
            {
                m_boardNum = value;
            }
        }
    }
}
