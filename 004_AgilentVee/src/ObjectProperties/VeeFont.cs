/*
 * Holds a font setting for property editing. Name, size, bold and italic can be changed through
 * setters. The current and default font indices and the read-only and resize flags are fixed when
 * the object is built. Attributes attach VeeFontConverter, which turns a value into display text,
 * and VeeFontEditor for editing. When the current index equals the default index the value counts
 * as the property font and shows by name alone; otherwise the converter adds size and styles.
 */
using System;
using System.Globalization;
using System.Text;

using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Agilent.Vee.ObjectProperties
{
    //=============
    //Class VeeFont
    //=============
    [TypeConverterAttribute(typeof(VeeFontConverter)),
    Editor( typeof(VeeFontEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class VeeFont
    {
        /// <summary>
        /// Stores every argument as given; none is checked.
        /// </summary>
        public VeeFont(int curFontIndex, String name, short size,
            bool bold, bool italic, int defFontIndex, String defaultName,
            bool bReadOnly, bool allowResize)
        {
             m_currentFontIndex= curFontIndex;
             m_name = name;
             m_size = size;
             m_bold = bold;
             m_italic = italic;
             m_defaultFontIndex = defFontIndex;
             m_defaultName = defaultName;
             m_readOnly = bReadOnly;
             m_allowResize = allowResize;
        }

        /// <summary>
        /// Two values are equal when both indices match; name, size and styles are not compared, so
        /// values that differ only in those compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
                return false;

            VeeFont that = (VeeFont) obj;

            if (this.m_currentFontIndex == that.CurrentFontIndex &&
                this.m_defaultFontIndex == that.DefaultFontIndex)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hashes the current index only, which agrees with Equals: equal values share a current
        /// index and so share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return m_currentFontIndex.GetHashCode();
        }

        /// <summary>
        /// The static field makes one setting shared by all VeeFont values; it starts false.
        /// </summary>
        public static bool DoResize
        {
            get { return s_doResize; }
            set { s_doResize = value; }
        } 

        public int CurrentFontIndex
        {
            get { return m_currentFontIndex; }
        }
        public int DefaultFontIndex
        {
            get { return m_defaultFontIndex; }
        }

        public String DefaultFontName
        {
            get { return m_defaultName; }
        }

        /// <summary>
        /// True when the current index equals the default index; VeeFontConverter then shows the
        /// name alone.
        /// </summary>
        public bool IsProperty
        {
            get
            {
                if (m_currentFontIndex == m_defaultFontIndex)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// RefreshProperties.Repaint makes the grid redraw after a change, so the parent row's text
        /// from VeeFontConverter picks up the new value.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public String Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        [RefreshProperties(RefreshProperties.Repaint)]
        public short Size
        {
            get { return m_size; }
            set { m_size = value; }
        }
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool Bold
        {
            get { return m_bold; }
            set { m_bold = value; }
        }
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool Italic
        {
            get { return m_italic; }
            set { m_italic = value; }
        }

        /// <summary>
        /// ReadOnly and AllowResize have no setters, so they keep the constructor's values.
        /// </summary>
        public bool ReadOnly
        {
            get { return m_readOnly; }
        }

        public bool AllowResize
        {
            get { return m_allowResize; }
        }

        int m_currentFontIndex;
        int m_defaultFontIndex;
        String m_defaultName;
        String m_name;
        short m_size;
        bool m_bold;
        bool m_italic;
        bool m_readOnly;
        bool m_allowResize;
        static bool s_doResize = false;
    }

    
    //===============
    //Class VeeFontConverter 
    //===============
    public class VeeFontConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                // The value must be a VeeFont; the cast throws for any other type.
                VeeFont curFont = (VeeFont)value;
                if (curFont.IsProperty)  // Property value?  Return font name only.
            	{
                    return curFont.Name;
                }
                
                // Else, return all the attributes.
                // Build as "name, size[, bold][, italic]"
              	StringBuilder fmtStringBuilder = new StringBuilder(20);
                fmtStringBuilder.AppendFormat("{0}, {1}", curFont.Name, curFont.Size.ToString());
                if (curFont.Bold)
                {
                    fmtStringBuilder.Append(", bold");
                }
                if (curFont.Italic)
                {
                    fmtStringBuilder.Append(", italic");
                }
                // Example: a non-default font named Mono, size 10, bold and not italic gives
                // "Mono, 10, bold".
                return fmtStringBuilder.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    
}
