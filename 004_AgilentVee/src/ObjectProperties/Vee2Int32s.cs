/*
 * Gives a property grid a pair of integers that shows as one line of text and can be expanded into
 * separate X and Y rows. Vee2Int32sConverter turns text into a Vee2Int32s and back, with the
 * culture's list separator between the two numbers. GetProperties fixes the order of the child
 * rows. CreateInstance builds a fresh pair from both child values whenever one of them is edited,
 * because GetCreateInstanceSupported returns true.
 */
using System;
using System.Globalization;
using System.Collections;

using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Agilent.Vee.ObjectProperties
{
    //=============
    //Class Vee2Int32s
    //=============
    public struct Vee2Int32s 
    {
        public Vee2Int32s(int x, int y) 
        { 
            m_xval = x; 
            m_yval = y; 
        }

        public int X 
        {
            get { return m_xval; }
            set { m_xval = value; }
        }

        public int Y 
        {
            get { return m_yval; }
            set { m_yval = value; } 
        }
        int m_xval;
        int m_yval;
    }
    
    
    //===============
    //Class Vee2Int32sConverter
    //===============
    public class Vee2Int32sConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
                return true;

            return base.CanConvertTo(context, sourceType);
        }
       
        /// <summary>
        /// Trims the text, rejects an empty result and splits it on the list separator, using the
        /// current culture if none is given. Exactly two parts are needed: with "," as separator,
        /// "3, 4" gives X 3 and Y 4, while "3" or "1,2,3" throws ArgumentException.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value)
        {
            if (value.GetType() == typeof(String))
            {
                String input = (String)value;
                String thisString = input.Trim();
                if (thisString.Length == 0)
                    throw new ArgumentException("Invalid empty string");

                if (culture == null)
                    culture = CultureInfo.CurrentCulture;
                String separator = culture.TextInfo.ListSeparator;
                // Each character of the separator is its own split point, so a separator of
                // several characters splits on any one of them.
                char[] separators = separator.ToCharArray();

                String[] strs = thisString.Split(separators);
                if (strs.Length != 2)
                    throw new ArgumentException("bad string, expected 'x,y' format");

                int[] vals = new int[2];
                for (int i = 0; i < strs.Length; ++i)
                    vals[i] = Convert.ToInt32(strs[i]);

                Vee2Int32s returnVal = new Vee2Int32s();
                returnVal.X = vals[0]; returnVal.Y = vals[1];
                return returnVal;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                Vee2Int32s rVal =
                    (Vee2Int32s)value;

                if (culture == null)
                    culture = CultureInfo.CurrentCulture;
                String separator = culture.TextInfo.ListSeparator;
                String s1 = Convert.ToString(rVal.X);
                String s2 = Convert.ToString(rVal.Y);
                // Writes "X<separator> Y", for example "3, 4", which ConvertFrom reads back as the
                // same pair.
                return s1 + separator + " " + s2;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        // Override GetProperties() to return all the properties in the order 
        // indicated by the attached TypeConverter.
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context, object value,
            Attribute[] attributes)
        {
            PropertyDescriptorCollection properties =
                TypeDescriptor.GetProperties(typeof(Vee2Int32s), attributes);
            
            const string xCol = "X";
            const string yCol = "Y";
            String[] firstOrder = new String[] { xCol, yCol};

            // Sorting by a list of names puts X first and Y second, whatever order reflection
            // returned them in.
            PropertyDescriptorCollection sortedProperties =
                properties.Sort(firstOrder);

            return sortedProperties;
        }


        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// The grid passes the current child values keyed by property name; "X" and "Y" must both
        /// be present as boxed ints, or the casts throw.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            Object obj =
                     propertyValues["X"];
            int x = (int)obj;
            obj = propertyValues["Y"];
            int y = (int)obj;
            return new Vee2Int32s(x,y);
        }
    }

}
