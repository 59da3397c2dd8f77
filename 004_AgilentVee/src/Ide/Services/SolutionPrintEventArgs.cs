using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The SolutionPrintEventArgs event arguments are passed to the handler for the Print.
    /// </summary>
    public sealed class SolutionPrintEventArgs : EventArgs
    {
        /// <summary>
        /// Path where the solution file is located, including its name.
        /// </summary>
        private string m_filePath;

        /// <summary>
        /// FilePath stays null unless someone assigns it, so readers must handle null.
        /// </summary>
        public SolutionPrintEventArgs()
        {
            m_filePath = null;
        }

        /// <summary>
        /// Get/set the path where the solution file is located, including its name.
        /// </summary>
        public string FilePath
        {
            get
            {
                return m_filePath;
            }
            set
            {
                m_filePath = value;
            }
        }
    }
}
