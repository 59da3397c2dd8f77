/*
 * Gives a property grid a pair of doubles that shows as one line of text and can be expanded into
 * X and Y rows. Vee2Real64sConverter parses and writes that text with the culture's list separator
 * between the values, and with the same culture's number format for each value. GetProperties
 * orders the child rows X then Y. CreateInstance builds a new pair from both child values when one
 * of them is edited.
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
    //Class Vee2Real64s
    //=============
    public struct Vee2Real64s 
    {
        public Vee2Real64s(double x, double y) 
        { 
            m_xval = x; 
            m_yval = y; 
        }

        public double X 
        {
            get { return m_xval; }
            set { m_xval = value; }
        }

        public double Y 
        {
            get { return m_yval; }
            set { m_yval = value; } 
        }
        double m_xval;
        double m_yval;
    }
    
    
    //===============
    //Class Vee2Real64sConverter
    //===============
    public class Vee2Real64sConverter : ExpandableObjectConverter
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
        /// Trims the text, rejects an empty result and needs exactly two parts after splitting on
        /// the list separator. With a list separator of ";" and a decimal comma, "1,5; 2,5" gives X
        /// 1.5 and Y 2.5; with "," as list separator, "1.5, 2.5" does the same.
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
                // Every character of the separator string is its own split point.
                char[] separators = separator.ToCharArray();

                String[] strs = thisString.Split(separators);
                if (strs.Length != 2)
                    throw new ArgumentException("bad string, expected 'x,y' format");

                double[] vals = new double[2];
                for (int i = 0; i < strs.Length; ++i)
                    vals[i] = Convert.ToDouble(strs[i], culture);

                Vee2Real64s retVal = new Vee2Real64s();
                retVal.X = vals[0]; retVal.Y = vals[1];
                return retVal;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                Vee2Real64s rVal =
                    (Vee2Real64s)value;

                if (culture == null)
                    culture = CultureInfo.CurrentCulture;
                String separator = culture.TextInfo.ListSeparator;
                // Formatting with the same culture that ConvertFrom uses lets this text parse back
                // to the same values.
                String s1 = Convert.ToString(rVal.X, culture);
                String s2 = Convert.ToString(rVal.Y, culture);
                // Example: X 1.5 and Y 2.5 with "," as separator give "1.5, 2.5".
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
                TypeDescriptor.GetProperties(typeof(Vee2Real64s), attributes);
            
            const string xStr = "X";
            const string yStr ="Y";
            String[] firstOrder = new String[] { xStr, yStr};

            PropertyDescriptorCollection sortedProperties =
                properties.Sort(firstOrder);

            return sortedProperties;
        }
                
        
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Both "X" and "Y" must be in the dictionary as boxed doubles; a boxed value of any other
        /// type fails the cast.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            Object obj =
                     propertyValues["X"];
            double x = (double)obj;
            obj = propertyValues["Y"];
            double y = (double)obj;
            return new Vee2Real64s(x,y);
        }
    }

}
