using System;

namespace Agilent.Vee.ObjectProperties
{
    /// <summary>
	/// This class manages color(RGB) sets.
	/// </summary>
	public class ColorInfo
    {
        /// <summary>
        /// The color name.
        /// </summary>
        private string m_colorName;
        /// <summary>
		/// Rgb value of red.
		/// </summary>
		private Int16 m_rgbRed;
        /// <summary>
        /// Rgb value of green.
        /// </summary>
        private Int16 m_rgbGreen;
        /// <summary>
        /// Rgb value of blue.
        /// </summary>
        private Int16 m_rgbBlue;

        /// <summary>
        /// The color name.
        /// </summary>
        public string ColorName
        {
            get { return m_colorName; }
            set { m_colorName = value; }
        }

        /// <summary>
        /// Int16 with no range check, so values outside 0 to 255, including negatives, are kept as
        /// given.
        /// </summary>
        public Int16 Red
        {
            get { return m_rgbRed; }
            set { m_rgbRed = value; }
        }

        public Int16 Green
        {
            get { return m_rgbGreen; }
            set { m_rgbGreen = value; }
        }

        public Int16 Blue
        {
            get { return m_rgbBlue; }
            set { m_rgbBlue = value; }
        }
    }
}
