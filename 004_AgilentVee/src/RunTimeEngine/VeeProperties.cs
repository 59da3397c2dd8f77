using Agilent.Vee.ObjectProperties;

namespace Agilent.Vee.RunTimeEngine
{
    /// <summary>
    /// Keeps the property grid of a panel view that the engine is working with, so that it is
    /// dropped once that grid loses the focus.
    /// </summary>
    public static class VeeProperties
    {
        private static VeePropertyGrid s_currentPropertyGrid;

        /// <summary>
        /// The property grid that the engine set as current, or null.
        /// </summary>
        public static VeePropertyGrid CurrentPropertyGrid
        {
            get { return s_currentPropertyGrid; }
            set { s_currentPropertyGrid = value; }
        }

        /// <summary>
        /// Drops grid as the current property grid; another grid that is current stays so.
        /// </summary>
        public static void ClearCurrentPropertyGrid(VeePropertyGrid grid)
        {
            if (s_currentPropertyGrid == grid)
            {
                s_currentPropertyGrid = null;
            }
        }
    }
}
