using System;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The InstrumentManagerDataInfo event arguments are passed to the handler for the GetSelectedItem.
    /// </summary>
    public sealed class InstrumentManagerDataInfo
    {
        /// <summary>
        /// Name of the instrument.
        /// </summary>
        private string sImName;

        /// <summary>
        /// Handle of the instrument.
        /// </summary>
        private IntPtr hItem;

        /// <summary>
        /// Parameter of the instrument.
        /// </summary>
        private IntPtr param;

        /// <summary>
        /// Pointer to the instrument's image (such as 'locked', 'unlocked', etc.) in the Instruments Pane.
        /// </summary>
        private int iImageIndex;

        /// <summary>
        /// Name of the instrument.
        /// </summary>
        public string Name { get { return sImName; } set { sImName = value; } }

        /// <summary>
        /// Parameter of the instrument.
        /// </summary>
        public IntPtr Parameter { get { return param; } set { param = value; } }

        /// <summary>
        /// Handle of the instrument.
        /// </summary>
        public IntPtr Handle { get { return hItem; } set { hItem = value; } }

        /// <summary>
        /// Image index of the instrument.
        /// </summary>
        public int ImageIndex { get { return iImageIndex; } set { iImageIndex = value; } }
    }
}
