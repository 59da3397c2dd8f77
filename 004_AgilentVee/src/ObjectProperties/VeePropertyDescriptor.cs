/*
 * Three members pick the value's handling from the property's engine type: PropertyType gives the
 * value class, CreateConverter the converter and GetEditor the editor, so a new engine type needs
 * a case in each and in the two value switches. GetValue reads the value by type and wraps
 * compound values in objects that keep the engine's native handle and help text. Text comes back
 * in two calls: the length first, then a buffer of that capacity. SetValue writes by type, then
 * always repaints and raises ValueChanged. The static VeeFont.DoResize, set by VeeFontEditor, is
 * read and cleared in SetValue.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.ObjectProperties
{
    /// <summary>
    /// The property grid's descriptor of one engine property. Its value is read from and written to
    /// the engine through the prop* entry points, on the carrier of the VeePropertyProxy (or nested
    /// VeePropList) that the grid hands in as the component. The property type picks the class of
    /// the value and the converter and editor that the grid uses for it.
    /// </summary>
    public class VeePropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Passed as the property's handle into every prop* call; its propertyType drives each
        /// switch in this class.
        /// </summary>
        private VeeProperty m_veeProperty;
        /// <summary>
        /// Fixed at construction and also handed into the wrapper values (fonts, pictures, number
        /// formats, XY scales and traces), so their editors see the same read-only state as the
        /// grid.
        /// </summary>
        private bool m_isReadOnly;
        /// <summary>
        /// Enum value to title, for Prop_Enum and Prop_Enum_Runtime; null otherwise.
        /// </summary>
        private SortedList m_enumList;
        /// <summary>
        /// The nested list returned as the value of a Prop_PropList property; null for other types.
        /// </summary>
        private VeePropList m_propList;
        /// <summary>
        /// Built on the first read of Converter and reused after that.
        /// </summary>
        private TypeConverter m_converter;

        /// <summary>
        /// customValueList is not used: the proxy offers no values beyond the enum titles.
        /// </summary>
        public VeePropertyDescriptor(VeeProperty veeProperty, string name, Attribute[] attrs, bool isReadOnly,
            SortedList enumList, VeePropList propList, string[] customValueList)
            : base(name, attrs)
        {
            m_veeProperty = veeProperty;
            m_isReadOnly = isReadOnly;
            m_enumList = enumList;
            m_propList = propList;
            // VeePropListConverter labels the nested list with this descriptor's name.
            if (m_propList != null)
            {
                m_propList.ParentDescriptor = this;
            }
        }

        /// <summary>
        /// The engine's property that this descriptor stands for.
        /// </summary>
        public VeeProperty VeeProperty
        {
            // SetValue and GetValue pass this same object back to the engine on each call.
            get { return m_veeProperty; }
        }

        /// <summary>
        /// GetValue and SetValue cast the component to VeePropertyProxy, so a component of another
        /// class throws InvalidCastException there.
        /// </summary>
        public override Type ComponentType
        {
            get { return typeof(VeePropertyProxy); }
        }

        /// <summary>
        /// Never re-asked of the engine: a change in read-only state needs a new descriptor.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return m_isReadOnly; }
        }

        /// <summary>
        /// Each case must match the class that GetValue returns for that type. For example,
        /// Prop_LineType is int because GetValue returns the list position and not the engine's
        /// value, and enums are string because GetValue returns their titles.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                switch (m_veeProperty.propertyType)
                {
                    case VeePropertyType.Prop_Long:
                    case VeePropertyType.Prop_Color:
                    case VeePropertyType.Prop_LineType:
                    case VeePropertyType.Prop_PointType:
                        return typeof(int);
                    case VeePropertyType.Prop_LongLong:
                        return typeof(long);
                    case VeePropertyType.Prop_Word:
                        return typeof(ushort);
                    case VeePropertyType.Prop_Double:
                        return typeof(double);
                    case VeePropertyType.Prop_Boolean:
                        return typeof(bool);
                    case VeePropertyType.Prop_2Int32s:
                    case VeePropertyType.Prop_Size:
                    case VeePropertyType.Prop_Location:
                        return typeof(Vee2Int32s);
                    case VeePropertyType.Prop_2Real64s:
                        return typeof(Vee2Real64s);
                    case VeePropertyType.Prop_Complex:
                        return typeof(VeeComplex);
                    case VeePropertyType.Prop_PComplex:
                        return typeof(VeePComplex);
                    case VeePropertyType.Prop_Font:
                    case VeePropertyType.Prop_Font_Allow_Resize:
                        return typeof(VeeFont);
                    case VeePropertyType.Prop_Picture:
                        return typeof(VeePicture);
                    case VeePropertyType.Prop_NumberFormat:
                        return typeof(VeeNumberFormat);
                    case VeePropertyType.Prop_NumberFormatRecord:
                        return typeof(VeeNumberFormatRecord);
                    case VeePropertyType.Prop_XyScales:
                        return typeof(VeeXyScales);
                    case VeePropertyType.Prop_XyTraces:
                        return typeof(VeeXyTraces);
                    case VeePropertyType.Prop_PropList:
                        return typeof(VeePropList);
                    default:
                        // Strings, and enums shown by their titles.
                        return typeof(string);
                }
            }
        }

        /// <summary>
        /// A null converter is never cached, because CreateConverter returns base.Converter in the
        /// default case.
        /// </summary>
        public override TypeConverter Converter
        {
            get
            {
                if (m_converter == null)
                {
                    m_converter = CreateConverter();
                }
                return m_converter;
            }
        }

        /// <summary>
        /// Types with no case here, such as strings, fonts and number formats, fall to the default.
        /// </summary>
        private TypeConverter CreateConverter()
        {
            switch (m_veeProperty.propertyType)
            {
                case VeePropertyType.Prop_Color:
                    return new VeeColorConverter();
                case VeePropertyType.Prop_Enum:
                case VeePropertyType.Prop_Enum_Runtime:
                    // Gets the same value-to-title list that GetValue and SetValue use, so the
                    // titles it offers map back through that list.
                    return new VeeEnumConverter(m_enumList);
                case VeePropertyType.Prop_LineType:
                    return new XyLineTypeConverter();
                case VeePropertyType.Prop_PointType:
                    return new XyPointTypeConverter();
                case VeePropertyType.Prop_2Int32s:
                case VeePropertyType.Prop_Size:
                case VeePropertyType.Prop_Location:
                    return new Vee2Int32sConverter();
                case VeePropertyType.Prop_2Real64s:
                    return new Vee2Real64sConverter();
                case VeePropertyType.Prop_Complex:
                    return new VeeComplexConverter();
                case VeePropertyType.Prop_PComplex:
                    return new VeePComplexConverter();
                case VeePropertyType.Prop_Picture:
                    return new VeePictureConverter();
                case VeePropertyType.Prop_XyTraces:
                    return new VeeXyTracesConverter();
                case VeePropertyType.Prop_PropList:
                    return new VeePropListConverter();
                default:
                    // The value's own class names its converter (VeeFont, the number formats).
                    return base.Converter;
            }
        }

        /// <summary>
        /// Only a request for a UITypeEditor gets one of these; any other editor base type, and any
        /// property type without a case, falls to the base lookup.
        /// </summary>
        public override object GetEditor(Type editorBaseType)
        {
            if (editorBaseType == typeof(UITypeEditor))
            {
                switch (m_veeProperty.propertyType)
                {
                    case VeePropertyType.Prop_Color:
                        return new VeeColorEditor();
                    case VeePropertyType.Prop_LineType:
                        return new XyLineTypeEditor();
                    case VeePropertyType.Prop_Picture:
                        return new VeePictureEditor();
                    case VeePropertyType.Prop_NumberFormat:
                        return new VeeNumberFormatEditor();
                    case VeePropertyType.Prop_NumberFormatRecord:
                        return new VeeNumberFormatRecordEditor();
                    case VeePropertyType.Prop_XyScales:
                        return new VeeXyScalesEditor();
                    case VeePropertyType.Prop_XyTraces:
                        return new VeeXyTracesEditor();
                }
            }
            // VeeFont names VeeFontEditor itself.
            return base.GetEditor(editorBaseType);
        }

        /// <summary>
        /// With no reset the grid offers no Reset command for these properties.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Never called while CanResetValue returns false.
        /// </summary>
        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// False for every value, so the grid never shows a value in bold as changed from its
        /// default.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Reads the value from the engine; the component is the proxy whose carrier holds the
        /// property.
        /// </summary>
        public override object GetValue(object component)
        {
            VeeProperty p = m_veeProperty;
            // RealPropertyOwner is the engine object that each read and write below goes to.
            IntPtr carrier = ((VeePropertyProxy)component).RealPropertyOwner;
            int x, y;
            double dx, dy;
            switch (p.propertyType)
            {
                case VeePropertyType.Prop_Long:
                case VeePropertyType.Prop_PointType:
                    // Point types are shown as the engine's own number; line types, below, are
                    // mapped to a list position.
                    return VeerunNativeMethods.propGetPropertyValueInt32(p, carrier);
                case VeePropertyType.Prop_LineType:
                    // The engine holds the line type, the grid its position in the list.
                    return XyLineTypeConverter.IndexForXyLineType((XyLineTypeEnum)VeerunNativeMethods.propGetPropertyValueInt32(p, carrier));
                case VeePropertyType.Prop_Color:
                    return VeerunNativeMethods.propGetPropertyValueColorIndex(p, carrier);
                case VeePropertyType.Prop_LongLong:
                    return VeerunNativeMethods.propGetPropertyValueInt64(p, carrier);
                case VeePropertyType.Prop_Word:
                    return VeerunNativeMethods.propGetPropertyValueUInt16(p, carrier);
                case VeePropertyType.Prop_Double:
                    return VeerunNativeMethods.propGetPropertyValueDouble(p, carrier);
                case VeePropertyType.Prop_Boolean:
                    return VeerunNativeMethods.propGetPropertyValueBoolean(p, carrier);
                case VeePropertyType.Prop_Enum:
                case VeePropertyType.Prop_Enum_Runtime:
                    // The engine's number is the key into m_enumList. A number with no entry makes
                    // the SortedList indexer return null, so the grid gets a null title.
                    return (string)m_enumList[VeerunNativeMethods.propGetPropertyValueInt32(p, carrier)];
                case VeePropertyType.Prop_2Int32s:
                    VeerunNativeMethods.propGetPropertyValue2Int32s(p, carrier, out x, out y);
                    return new Vee2Int32s(x, y);
                case VeePropertyType.Prop_Size:
                case VeePropertyType.Prop_Location:
                    // Size and location use a call of their own, unlike Prop_2Int32s, and SetValue
                    // writes them back as 16-bit values.
                    VeerunNativeMethods.propGetPropertyValueSizeLocation(p, carrier, out x, out y);
                    return new Vee2Int32s(x, y);
                case VeePropertyType.Prop_2Real64s:
                    VeerunNativeMethods.propGetPropertyValue2Real64s(p, carrier, out dx, out dy);
                    return new Vee2Real64s(dx, dy);
                case VeePropertyType.Prop_Complex:
                    // The same pair call serves Prop_Complex as real and imaginary parts and
                    // Prop_PComplex as magnitude and phase; SetValue writes them back in the same
                    // order.
                    VeerunNativeMethods.propGetPropertyValue2Real64s(p, carrier, out dx, out dy);
                    return new VeeComplex(dx, dy);
                case VeePropertyType.Prop_PComplex:
                    VeerunNativeMethods.propGetPropertyValue2Real64s(p, carrier, out dx, out dy);
                    return new VeePComplex(dx, dy);
                case VeePropertyType.Prop_Font:
                case VeePropertyType.Prop_Font_Allow_Resize:
                    return GetFont(p, carrier);
                case VeePropertyType.Prop_Picture:
                    return GetPicture(p, carrier);
                case VeePropertyType.Prop_NumberFormat:
                    return GetNumberFormat(p, carrier);
                case VeePropertyType.Prop_NumberFormatRecord:
                {
                    int helpLen;
                    IntPtr recView;
                    // The length call sizes the buffer. With a helpLen of 12, help gets capacity
                    // 12 and that 12 goes to the values call as the buffer's size.
                    VeerunNativeMethods.propGetPropertyValueNumberFormatRecordStringLength(p, carrier, out helpLen);
                    StringBuilder help = new StringBuilder(helpLen);
                    VeerunNativeMethods.propGetPropertyValueNumberFormatRecordValues(p, carrier, out recView, help, helpLen);
                    // recView is the engine's handle to the record; edits go through it, which is
                    // why SetValue writes nothing back for this type.
                    return new VeeNumberFormatRecord(recView, help.ToString(), m_isReadOnly);
                }
                case VeePropertyType.Prop_XyScales:
                {
                    int helpLen;
                    IntPtr xyDisplay;
                    VeerunNativeMethods.propGetPropertyValueXyScalesStringLength(p, carrier, out helpLen);
                    StringBuilder help = new StringBuilder(helpLen);
                    VeerunNativeMethods.propGetPropertyValueXyScalesValues(p, carrier, out xyDisplay, help, helpLen);
                    return new VeeXyScales(xyDisplay, help.ToString(), m_isReadOnly);
                }
                case VeePropertyType.Prop_XyTraces:
                {
                    int helpLen;
                    IntPtr xyDisplay;
                    VeerunNativeMethods.propGetPropertyValueXyTracesStringLength(p, carrier, out helpLen);
                    StringBuilder help = new StringBuilder(helpLen);
                    VeerunNativeMethods.propGetPropertyValueXyTracesValues(p, carrier, out xyDisplay, help, helpLen);
                    return new VeeXyTraces(xyDisplay, help.ToString(), m_isReadOnly);
                }
                case VeePropertyType.Prop_PropList:
                    // Each read returns the same instance; the nested grid edits it in place.
                    return m_propList;
                default:
                {
                    // Every type not named above is read as text. This includes Prop_Enum cases
                    // only if the list is missing, which the enum case above prevents.
                    int len = VeerunNativeMethods.propGetPropertyValueStringLength(p, carrier);
                    StringBuilder value = new StringBuilder(len);
                    VeerunNativeMethods.propGetPropertyValueStringValue(p, carrier, value, len);
                    return value.ToString();
                }
            }
        }

        /// <summary>
        /// Writes the value to the engine, then has the engine repaint the object's view and mark
        /// the program modified. A null value (an editor's cleared choice) sets no value.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            VeeProperty p = m_veeProperty;
            IntPtr carrier = ((VeePropertyProxy)component).RealPropertyOwner;
            // The engine gets an explicit "no value" call rather than an empty string or zero.
            if (value == null)
            {
                VeerunNativeMethods.propSetPropertyValueNoValue(p, carrier);
            }
            else
            {
                switch (p.propertyType)
                {
                    case VeePropertyType.Prop_Long:
                    case VeePropertyType.Prop_PointType:
                        // The casts unbox, so the boxed value must be exactly the right type: a
                        // boxed long given for Prop_Long throws InvalidCastException.
                        VeerunNativeMethods.propSetPropertyValueInt32(p, (int)value, carrier);
                        break;
                    case VeePropertyType.Prop_LineType:
                        // Reverses GetValue's mapping: the grid's list position turns back into
                        // the engine's line type.
                        VeerunNativeMethods.propSetPropertyValueInt32(p, (int)XyLineTypeConverter.XyLineTypeForIndex((int)value), carrier);
                        break;
                    case VeePropertyType.Prop_Color:
                        VeerunNativeMethods.propSetPropertyValueColorIndex(p, (int)value, carrier);
                        break;
                    case VeePropertyType.Prop_LongLong:
                        VeerunNativeMethods.propSetPropertyValueInt64(p, (long)value, carrier);
                        break;
                    case VeePropertyType.Prop_Word:
                        VeerunNativeMethods.propSetPropertyValueUInt16(p, (ushort)value, carrier);
                        break;
                    case VeePropertyType.Prop_Double:
                        VeerunNativeMethods.propSetPropertyValueDouble(p, (double)value, carrier);
                        break;
                    case VeePropertyType.Prop_Boolean:
                        VeerunNativeMethods.propSetPropertyValueBoolean(p, (bool)value, carrier);
                        break;
                    case VeePropertyType.Prop_Enum:
                    case VeePropertyType.Prop_Enum_Runtime:
                        // A title that is not in the list throws from GetKey.
                        VeerunNativeMethods.propSetPropertyValueInt32(p, (int)m_enumList.GetKey(m_enumList.IndexOfValue(value)), carrier);
                        break;
                    case VeePropertyType.Prop_2Int32s:
                    {
                        Vee2Int32s pair = (Vee2Int32s)value;
                        VeerunNativeMethods.propSetPropertyValue2Int32s(p, pair.X, pair.Y, carrier);
                        break;
                    }
                    case VeePropertyType.Prop_Size:
                    case VeePropertyType.Prop_Location:
                    {
                        // The engine takes 16-bit values: a wider one throws rather than wraps.
                        Vee2Int32s pair = (Vee2Int32s)value;
                        VeerunNativeMethods.propSetPropertyValueSizeLocation(p, checked((short)pair.X), checked((short)pair.Y), carrier);
                        break;
                    }
                    case VeePropertyType.Prop_2Real64s:
                    {
                        Vee2Real64s pair = (Vee2Real64s)value;
                        VeerunNativeMethods.propSetPropertyValue2Real64s(p, pair.X, pair.Y, carrier);
                        break;
                    }
                    case VeePropertyType.Prop_Complex:
                    {
                        VeeComplex complex = (VeeComplex)value;
                        VeerunNativeMethods.propSetPropertyValue2Real64s(p, complex.Real, complex.Imag, carrier);
                        break;
                    }
                    case VeePropertyType.Prop_PComplex:
                    {
                        VeePComplex complex = (VeePComplex)value;
                        VeerunNativeMethods.propSetPropertyValue2Real64s(p, complex.Mag, complex.Phase, carrier);
                        break;
                    }
                    case VeePropertyType.Prop_Font:
                    case VeePropertyType.Prop_Font_Allow_Resize:
                        // The font is written by the engine's font index only; the name, size and
                        // style in the VeeFont are for display.
                        VeerunNativeMethods.propSetPropertyValueFontIndex(p, ((VeeFont)value).CurrentFontIndex, carrier);
                        // The font dialog asked for the object to fit its new font.
                        if (VeeFont.DoResize)
                        {
                            // The flag is cleared before the extent call, so a later font write
                            // without a resize request does not resize the object again.
                            VeeFont.DoResize = false;
                            // Has the engine fit the object to its default extent for the new
                            // font.
                            VeerunNativeMethods.propSetCarrierDefaultExtent(carrier);
                        }
                        break;
                    case VeePropertyType.Prop_Picture:
                    {
                        VeePicture picture = (VeePicture)value;
                        // Only the file name and display mode go back; the help text and available
                        // modes that GetValue read are for display.
                        VeerunNativeMethods.propSetPropertyValuePicture(p, picture.FileName, picture.Mode, carrier);
                        break;
                    }
                    case VeePropertyType.Prop_NumberFormat:
                    case VeePropertyType.Prop_NumberFormatRecord:
                    case VeePropertyType.Prop_XyScales:
                    case VeePropertyType.Prop_XyTraces:
                    case VeePropertyType.Prop_PropList:
                        // Edited in place through their native handles: nothing to write.
                        break;
                    default:
                        VeerunNativeMethods.propSetPropertyValueAnsiString(p, (string)value, carrier);
                        break;
                }
            }
            // Runs on every path, including a null value and the in-place types that write
            // nothing, so edits made through native handles still repaint and mark the program
            // modified.
            VeerunNativeMethods.propRepaintViewAndSetModified(p, carrier);
            // Raises the ValueChanged handlers registered on this descriptor for this component.
            OnValueChanged(component, EventArgs.Empty);
        }

        /// <summary>
        /// Builds both the current and the default font. Each index becomes a name, size and style
        /// through VeeFontEditor.FontInfo, and the default lets the font dialog go back to it.
        /// </summary>
        private VeeFont GetFont(VeeProperty p, IntPtr carrier)
        {
            int fontIndex = VeerunNativeMethods.propGetPropertyValueFontIndex(p, carrier);
            int defFontIndex = VeerunNativeMethods.propGetDefaultPropertyValueFontIndex(p, carrier);
            short size, defSize;
            bool bold, italic, defBold, defItalic;
            string name = VeeFontEditor.FontInfo(fontIndex, out size, out bold, out italic);
            string defName = VeeFontEditor.FontInfo(defFontIndex, out defSize, out defBold, out defItalic);
            // Resizing is allowed only for Prop_Font_Allow_Resize; VeeFontEditor passes this on to
            // the engine's font dialog.
            return new VeeFont(fontIndex, name, size, bold, italic, defFontIndex, defName, m_isReadOnly,
                p.propertyType == VeePropertyType.Prop_Font_Allow_Resize);
        }

        private VeePicture GetPicture(VeeProperty p, IntPtr carrier)
        {
            int fileLen, helpLen;
            // One call returns both lengths, and each sizes its own buffer for the values call.
            VeerunNativeMethods.propGetPropertyValuePictureStrLengths(p, carrier, out fileLen, out helpLen);
            StringBuilder fileName = new StringBuilder(fileLen);
            StringBuilder help = new StringBuilder(helpLen);
            byte mode;
            short availModes;
            bool disableFileEditing;
            // availModes limits which display modes the picture editor can offer;
            // disableFileEditing controls whether the file name can be edited.
            VeerunNativeMethods.propGetPropertyValuePictureValues(p, carrier, fileName, fileLen, out mode, out availModes,
                help, helpLen, out disableFileEditing);
            return new VeePicture(fileName.ToString(), mode, availModes, help.ToString(), disableFileEditing, m_isReadOnly);
        }

        private VeeNumberFormat GetNumberFormat(VeeProperty p, IntPtr carrier)
        {
            int helpLen, titleLen, multiOffset;
            // Both string lengths come from one call, as for pictures.
            VeerunNativeMethods.propGetPropertyValueNumberFormatStringLengths(p, carrier, out helpLen, out titleLen);
            StringBuilder help = new StringBuilder(helpLen);
            StringBuilder title = new StringBuilder(titleLen);
            IntPtr formatView;
            bool showInt, showReal;
            // The engine returns showInt before showReal, while the VeeNumberFormat constructor
            // below takes showReal first; the two must stay in this cross order.
            VeerunNativeMethods.propGetPropertyValueNumberFormatValues(p, carrier, out formatView, out showInt, out showReal,
                help, helpLen, title, titleLen, out multiOffset);
            // formatView is the engine's handle that the number format editor works on in place,
            // which is why SetValue writes nothing back for this type.
            return new VeeNumberFormat(showReal, showInt, formatView, help.ToString(), title.ToString(), multiOffset, m_isReadOnly);
        }
    }
}
