/*
 * Gives every VeeNumberFormatRecord the same grid caption, and the record's fields play no part in
 * the text. Other destination types go to the base TypeConverter.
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
    public class VeeNumberFormatRecordConverter : TypeConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(string)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string)) {
                // all fields are the same format info, the only difference if display formatied/unformatted
                // so we will support both formats here
                VeeNumberFormatRecord nfr = (VeeNumberFormatRecord)value;
                // Returned for any record, whatever its handle or read-only flag, so the cast
                // above only checks that the value has the expected type.
                return "Format Fields";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
