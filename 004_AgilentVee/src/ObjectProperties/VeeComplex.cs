/*
 * Gives a property grid a complex number that shows as "(real<separator> imag)" and can be
 * expanded into Real and Imag rows. VeeComplexConverter accepts text with or without the
 * parentheses. It splits on the culture's list separator and reads both parts as doubles in that
 * culture, then writes the parenthesised form back. GetProperties orders the rows Real then Imag.
 * CreateInstance builds a new value from both row values when either is edited.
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
    //Class VeeComplex
    //=============
    public struct VeeComplex
    {
        public VeeComplex(double rVal, double iVal)
        {
            m_realVal = rVal;
            m_imagVal = iVal;
        }

        public double Real
        {
            get { return m_realVal; }
            set { m_realVal = value; }
        }

        public double Imag
        {
            get { return m_imagVal; }
            set { m_imagVal = value; }
        }
        double m_realVal;
        double m_imagVal;
    }

    //===============
    //Class VeeComplexConverter
    //===============
    public class VeeComplexConverter : ExpandableObjectConverter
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

                // Remove '(' and anything before it (If '(' present) 
                int index = thisString.IndexOf("(");
                // Only the first '(' counts: for "z = (1, 2)" everything up to and including it is
                // dropped. White space left at the front is trimmed, and an empty remainder
                // throws.
                if (index >= 0)
                {
                    if (thisString.Length < (index + 1))
                        throw new ArgumentException("bad string, expected '(x,y)' format");

                    thisString = thisString.Substring(index + 1);
                    thisString = thisString.Trim();

                    if (thisString.Length == 0)
                        throw new ArgumentException("bad string, expected '(x,y)' format");
                }

                // Remove ')' and anything after it (If ')' present)
                index = thisString.LastIndexOf(")");
                // The last ')' is used, so any text after it is dropped. A remainder that is just
                // ")" is refused here; this is how "()" ends, since the first step leaves ")". For
                // "(1, 2)" both steps leave "1, 2".
                if (index >= 0)
                {
                    if (thisString.Length == (1))
                        throw new ArgumentException("bad string, expected '(x,y)' format");

                    thisString = thisString.Substring(0, index);
                    thisString = thisString.Trim();

                    if (thisString.Length == 0)
                        throw new ArgumentException("bad string, expected '(x,y)' format");
                }

                if (culture == null)
                    culture = CultureInfo.CurrentCulture;
                String separator = culture.TextInfo.ListSeparator;
                char[] separators = separator.ToCharArray();

                // With "," as separator, "1.5, -2" splits into "1.5" and " -2". A text such as "1,
                // 2, 3" has three parts and throws.
                String[] strs = thisString.Split(separators);
                if (strs.Length != 2)
                    throw new ArgumentException("bad string, expected '(x,y)' format");

                double[] vals = new double[2];
                for (int i = 0; i < strs.Length; ++i)
                    vals[i] = Convert.ToDouble(strs[i], culture);

                VeeComplex retComplex = new VeeComplex();
                retComplex.Real = vals[0]; retComplex.Imag = vals[1];
                return retComplex;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                VeeComplex rVal =
                    (VeeComplex)value;

                if (culture == null)
                    culture = CultureInfo.CurrentCulture;
                String separator = culture.TextInfo.ListSeparator;
                String s1 = Convert.ToString(rVal.Real, culture);
                String s2 = Convert.ToString(rVal.Imag, culture);
                // Example: Real 1.5 and Imag -2 with "," as separator give "(1.5, -2)", which
                // ConvertFrom reads back as the same value.
                return "(" + s1 + separator + " " + s2 + ")";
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
                TypeDescriptor.GetProperties(typeof(VeeComplex), attributes);
            
            const string REAL = "Real";
            const string IMAG = "Imag";
            String[] firstOrder = new String[] { REAL, IMAG};

            // The name list puts Real before Imag regardless of reflection order.
            PropertyDescriptorCollection sortedProperties =
                properties.Sort(firstOrder);

            return sortedProperties;
        }
        
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Both "Real" and "Imag" must be in the dictionary as boxed doubles, or the casts throw.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            Object obj =
                     propertyValues["Real"];
            double real = (double)obj;
            obj = propertyValues["Imag"];
            double imag = (double)obj;
            return new VeeComplex(real, imag);
        }
    }

}
