/*
 * Turns a VeeNumberFormat into its one-line grid caption; conversion to any other type goes to the
 * base TypeConverter.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;

using Agilent.TMFramework.DataAnalysis;
#endregion

namespace Agilent.Vee.ObjectProperties
{
    public class VeeNumberFormatConverter : TypeConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(string)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string)) {
                // Assumes the value is a VeeNumberFormat; any other object makes this cast throw
                // InvalidCastException.
                VeeNumberFormat nf = (VeeNumberFormat)value;
                bool showInt = nf.ShowInt;
                bool showReal = nf.ShowReal;
                string str = string.Empty;
                // Both flags true gives "Format Real, Int", only ShowInt gives "Format Int", and
                // only ShowReal gives "Format Real". Neither leaves the empty string set above, so
                // the grid cell shows blank.
                if (showInt && showReal != false) {
                    str = "Format Real, Int";
                } else if (showInt) {
                    str = "Format Int";
                } else if (showReal) {
                    str = "Format Real";
                }
                return str;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
