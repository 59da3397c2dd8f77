using System;

namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Event Argument used for cusotmized MoveColumn event
    /// </summary>
    public sealed class VTLHeaderEventArgs : EventArgs
    {
        float[] m_columnWidthPercentage = new float[3] { 0.33F, 0.67F, (float)1.0 };

        /// <summary>
        /// Constructor with specificed column percentage
        /// </summary>
        /// <param name="columnPercentage">Column Percentage</param>
        public VTLHeaderEventArgs(float[] columnPercentage)
        {
            // The caller's array is held by reference, so the sender and every listener share one
            // array. The initializer's default never survives construction.
            m_columnWidthPercentage = columnPercentage;
        }

        /// <summary>
        /// Get/Set the ColumnWidth
        /// </summary>
        public float[] ColumnWidthPercentage
        {
            get { return m_columnWidthPercentage; }
            set { if(m_columnWidthPercentage != value ){ m_columnWidthPercentage = value; } }
        }
    }
}
