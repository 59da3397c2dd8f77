/*
 * Event arguments carrying profiler output options: two digit counts for time values and flags for
 * showing zero-execution entries, overwriting data and comma-delimited output. Values are set once
 * by a constructor that only code in the same assembly can call, and are then only read through
 * internal getters.
 */
using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Class passed with the OptionsChanged event of the IProfilerInternal interface.
    /// </summary>
    public sealed class ProfilerOptionsChangedEventArgs : EventArgs
    {
        int m_digitsPerTime;
        int m_digitsTime;
        bool m_showZeroExecution;
        bool m_overwriteData;
        bool m_commaDelimited;

        /// <summary>
        /// The values are stored as passed; no range or consistency check is made here.
        /// </summary>
        internal ProfilerOptionsChangedEventArgs(int digitsPerTime, int digitsTime, bool showZeroExecution,
                                                 bool overwriteData, bool commaDelimited)
        {
            m_digitsPerTime    = digitsPerTime;
            m_digitsTime       = digitsTime;
            m_showZeroExecution= showZeroExecution;
            m_overwriteData    = overwriteData;
            m_commaDelimited   = commaDelimited;
        }

        internal int DigitsPerTime
        {
            get { return m_digitsPerTime; }
        }

        internal int DigitsTime
        {
            get { return m_digitsTime; }
        }

        internal bool ShowZeroExecution
        {
            get { return m_showZeroExecution; }
        }

        internal bool OverwriteData
        {
            get { return m_overwriteData; }
        }

        internal bool CommaDelimited
        {
            get { return m_commaDelimited; }
        }

    }
}
