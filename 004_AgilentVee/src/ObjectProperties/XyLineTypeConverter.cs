/*
 * Maps XY line types between three forms: the zero-based list index stored as the property value,
 * the XyLineTypeEnum member, and the display text. It also picks the GDI+ dash style for each
 * type. The property grid uses ConvertTo and ConvertFrom to show and parse the index, and
 * XyLineTypeControl and XyLineTypeEditor use the static helpers for drawing. Index and enum value
 * differ by the constant offset lineTypeMinVal, and indexes or strings with no match fall back to
 * LINE_SOLID.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;

using ActiproSoftware.Drawing;
using Agilent.TMFramework.DataAnalysis;

#endregion

namespace Agilent.Vee.ObjectProperties  {
    public class XyLineTypeConverter : TypeConverter {
        // for this converter we will use a simple count of the value
        // it would be possible to use the LINE_SOLID(12) + to generate LINE_STARTPT(13) etc.
        // but that is common knowledge so just hard code the count here
        // These values must match the XyPairArrayToSaveLoad enum
        private const int lineTypeMinVal = 12;

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(string)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }


        /// <summary>
        /// Parses display text back to an index, so "dash" matches LINE_DASH case-insensitively.
        /// Any unrecognized text yields LINE_SOLID's index, so no string is rejected.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value.GetType() == typeof(string)) {
                string s = (string)value;
                XyLineTypeEnum lineType = XyLineTypeForString(s);
                return IndexForXyLineType(lineType);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string)) {
                // The property value must be a boxed int. The index goes through
                // XyLineTypeForIndex, so an index with no defined enum member shows as "Solid".
                int index = (int)value;
                XyLineTypeEnum lineType = XyLineTypeForIndex(index);
                return StringForXyLineType(lineType);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Adds lineTypeMinVal to the index, so index 3 gives 15. If 15 is not a defined
        /// XyLineTypeEnum value, the result is LINE_SOLID instead of an unnamed enum value.
        /// </summary>
        internal static XyLineTypeEnum XyLineTypeForIndex(int index) {
            int enumVal = lineTypeMinVal + index;
            if (!Enum.IsDefined(typeof(XyLineTypeEnum), enumVal)) {
                return XyLineTypeEnum.LINE_SOLID;
            }

            return (XyLineTypeEnum)enumVal;
        }

        /// <summary>
        /// Inverse of XyLineTypeForIndex with no range check: subtracting the offset from an enum
        /// value below 12 gives a negative index.
        /// </summary>
        internal static int IndexForXyLineType(XyLineTypeEnum lineType) {
            int enumVal = (int)lineType;
            return enumVal - lineTypeMinVal;
        }

        internal static DashStyle DashStyleForXyLineType(XyLineTypeEnum lineType) {
            switch (lineType) {
                case XyLineTypeEnum.LINE_SOLID:
                    return DashStyle.Solid;
                // Callers draw a point as a two-pixel segment, so a solid pen is all it needs.
                case XyLineTypeEnum.LINE_STARTPT:
                    return DashStyle.Solid;
                case XyLineTypeEnum.LINE_DOT:
                    return DashStyle.Dot;
                case XyLineTypeEnum.LINE_DASH:
                    return DashStyle.Dash;
                case XyLineTypeEnum.LINE_DASHDOT:
                    return DashStyle.DashDot;
                case XyLineTypeEnum.LINE_DASHDOTDOT:
                    return DashStyle.DashDotDot;
                default:
                    return DashStyle.Solid;
            }
        }

        internal static string StringForXyLineType(XyLineTypeEnum lineType) {
            switch (lineType) {
                case XyLineTypeEnum.LINE_SOLID:
                    return "Solid";
                case XyLineTypeEnum.LINE_STARTPT:
                    return "Point";
                case XyLineTypeEnum.LINE_DOT:
                    return "Dot";
                case XyLineTypeEnum.LINE_DASH:
                    return "Dash";
                case XyLineTypeEnum.LINE_DASHDOT:
                    return "DashDot";
                case XyLineTypeEnum.LINE_DASHDOTDOT:
                    return "DashDotDot";
                // "Unknown" does not parse back to itself: XyLineTypeForString turns it into
                // LINE_SOLID.
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Each comparison ignores case and requires the whole string to match, so "dash dot" with
        /// a space falls through to LINE_SOLID.
        /// </summary>
        internal static XyLineTypeEnum XyLineTypeForString(string str) {
            if (string.Compare(str, "Solid", true) == 0) {
                return XyLineTypeEnum.LINE_SOLID;
            }
            if (string.Compare(str, "Point", true) == 0) {
                return XyLineTypeEnum.LINE_STARTPT;
            }
            if (string.Compare(str, "Dot", true) == 0) {
                return XyLineTypeEnum.LINE_DOT;
            }
            if (string.Compare(str, "DashDot", true) == 0) {
                return XyLineTypeEnum.LINE_DASHDOT;
            }
            if (string.Compare(str, "Dash", true) == 0) {
                return XyLineTypeEnum.LINE_DASH;
            }
            if (string.Compare(str, "DashDotDot", true) == 0) {
                return XyLineTypeEnum.LINE_DASHDOTDOT;
            }
            return XyLineTypeEnum.LINE_SOLID;
        }
    }
}
