/*
 * Lets a property grid show and edit colour properties that are stored as integer colour indices,
 * with names and RGB values fetched through VeerunNativeMethods. VeeColorConverter maps between an
 * index and its name text. VeeColorEditor opens a VeeColorControl as a drop-down list and paints a
 * swatch beside the value. The list and the swatch painter share one lazily built static table of
 * standard colours, and both use the same numbering: colour index i is table entry i and list row
 * i + 1, while row 0 is kept for the property's default colour. An index of -1 means no colour.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.ObjectProperties
{    
    //===============
    //Class VeeColorConverter 
    //===============
    public class VeeColorConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Only strings are handled here; the name is looked up natively, and a lookup that
            // gives -1 is refused, so an unknown name can't be stored as "no colour".
            if (value.GetType() == typeof(String))
            {
                String input = (String)value;
                int colorIndex = VeerunNativeMethods.propColorIndexForName(input);
                if (colorIndex == c_noColorDefined)
                    throw new ArgumentException("Invalid color name");
                return colorIndex;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // A null value (no colour chosen) goes to the base converter, which gives an empty
            // string.
            if (destinationType == typeof(String) && value != null)
            {
                int colorIndex = (int)value;
                // The first call passes no buffer and a zero length; its return value becomes the
                // capacity of the buffer that the second call fills with the name.
                int dontdellen = VeerunNativeMethods.propNameForVeeColorIndex(colorIndex, null, 0);
                StringBuilder colorName = new StringBuilder(dontdellen);
                VeerunNativeMethods.propNameForVeeColorIndex(colorIndex, colorName, dontdellen);
                return colorName.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// -1 is both what the native name lookup returns for an unknown name and the value meaning
        /// no colour defined.
        /// </summary>
        private const int c_noColorDefined = -1;
    }

    //===============
    //Class VeeColorControl 
    //===============
    public class VeeColorControl : ListBox
    {
        /// <summary>
        /// Builds the rows and sets the starting selection. Row 0 is the default entry: blank when
        /// the default is -1, or "&lt;name&gt; (Default)" otherwise. One row per standard colour
        /// follows, in table order. The row for currentColorIndex is then selected; -1 leaves
        /// nothing selected.
        /// </summary>
        public VeeColorControl(int currentColorIndex, int defaultColorIndex)
        {
            m_defaultColorIndex = defaultColorIndex;
            //============
            //setup draw
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.BorderStyle = BorderStyle.FixedSingle;

            List<ColorInfo> standardColorInfoCollection = StandardColorInfoCollection;

            //============
        	//Add the color info to the items list.
            if (defaultColorIndex == c_NoColorIndex)
            {
                // The empty row still holds place 0, so the standard colours start at row 1 in
                // both branches.
                Items.Add(String.Empty);
            }
            else
            {
                int size;
                size = VeerunNativeMethods.propNameForVeeColorIndex(defaultColorIndex, null, 0);
                StringBuilder returnedName = new StringBuilder(size);
                VeerunNativeMethods.propNameForVeeColorIndex(defaultColorIndex, returnedName, size);
                String defaultColorName = returnedName.ToString();

                // For example, a default whose native name is Blue shows as "Blue (Default)";
                // OnDrawItem draws this text but takes the swatch colour from m_defaultColorIndex.
                String dispDefaultName = defaultColorName + " (" + c_Default + ")"; 
                Items.Add(dispDefaultName);
            }//end else

            foreach (ColorInfo colorInfo in standardColorInfoCollection)
            {
                Items.Add(colorInfo.ColorName);
            }

            //Now set the highlight on the property value
            if (currentColorIndex != c_NoColorIndex)
            {
                // A current index that is the default, or one too large to appear in the list,
                // highlights the default entry instead. For example, with 16 standard colours the
                // list has 17 items, so index 16 or more falls back to the default.
                if (currentColorIndex == defaultColorIndex || currentColorIndex + 1 >= Items.Count)
                {
                   //===========
                   //highlight default value
                   SelectedIndex = c_DefaultValue;
                   return;
                }
                // The row is the index plus one because row 0 is the default entry; index 3
                // selects row 4.
                SelectedIndex = currentColorIndex + 1;
            }
        }
        //===========
        //Custom property 
        public int SelectedColorIndex
        {
            get
            {
                // Reverses the row numbering: row 0 gives the stored default index and row r gives
                // r - 1. With no selection SelectedIndex is -1, which yields -2, so VeeColorEditor
                // checks SelectedIndex before reading this.
                int index = this.SelectedIndex;
                if (index == c_DefaultValue)
                {
                    return m_defaultColorIndex;
                }
                return index - 1;
            }
        }

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            //Draw the background of the item.
            e.DrawBackground();
            // Draw the border of the item.
            e.DrawFocusRectangle();

            Rectangle rect = e.Bounds;
            // The swatch is inset by half the margin, 2 pixels from the left and top of the row.
            // Its height is ItemHeight - 5, so a 13-pixel row gets an 8-pixel swatch.
            int halfMarginStep = c_borderMargin/2;
            rect.X += halfMarginStep;
            rect.Y += halfMarginStep;
            rect.Width = c_colorWidth;
            rect.Height = ItemHeight - c_borderMargin - 1;

            Brush brush = null;

            int colorIndex = e.Index;
            // When row 0 stands for "no default colour" there is no RGB to paint, so only the text
            // "(Default)" is drawn, to the right of where a swatch would be.
            if (colorIndex == c_DefaultValue && m_defaultColorIndex == c_NoColorIndex)
            {
                RectangleF textArea = e.Bounds;
                textArea.X = rect.Right + 4;

                try
                {
                    brush = new SolidBrush(e.ForeColor);
                    String s = "(" + c_Default + ")";
                    e.Graphics.DrawString(s, e.Font, brush, textArea);
                }
                finally
                {
                    if (brush != null)
                    {
                        brush.Dispose(); brush = null;
                    }
                }//close finally block 
                return;
            }//end if(default is NoColor)
            else
            {
                //============
                //color info
                short red, green, blue;
                if (colorIndex == c_DefaultValue)
                {
                    // Row 0 with a real default asks the native code for the RGB, since the
                    // default index is not looked up in the standard table here.
                    VeerunNativeMethods.propGetRgbOfColorIndex(m_defaultColorIndex, out red, out green, out blue);
                }
                else
                {
                    List<ColorInfo> standardColorInfoCollection = StandardColorInfoCollection;
                    // Row r draws table entry r - 1, matching the numbering set up in the
                    // constructor.
                    ColorInfo colorInfo = standardColorInfoCollection[colorIndex - 1];
                    red = colorInfo.Red;
                    green = colorInfo.Green;
                    blue = colorInfo.Blue;
                }

                try
                {
                    brush = new SolidBrush(Color.FromArgb(red, green, blue));
                    e.Graphics.FillRectangle(brush, rect);
                }
                finally
                {
                    if (brush != null)
                    {
                        brush.Dispose(); brush = null;
                    }
                }//close finally block 

                // The black outline is drawn after the fill so it stays visible on top of it.
                e.Graphics.DrawRectangle(System.Drawing.Pens.Black, rect);

                RectangleF textArea = e.Bounds;
                textArea.X = rect.Right + 4;

                try
                {
                    brush = new SolidBrush(e.ForeColor);
                    Object item = Items[e.Index];
                    String s = (String)item;
                    e.Graphics.DrawString((String)s, e.Font, brush, textArea);
                }
                finally
                {
                    if (brush != null)
                    {
                        brush.Dispose(); brush = null;
                    }
                }//close finally block 
            }//end if
        }
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // If this method does not override the same function in the base class, a MouseUp 
            // sequence will not close the dropdown list item.  
            // Must have a SendKeys call (taken from message board)
            if (e.Button == MouseButtons.Left)
            {
                SendKeys.Send("{Enter}");
            }
            base.OnMouseUp(e);
        }

        int m_defaultColorIndex;

        /// <summary>
        /// Built on the first read, then shared by every VeeColorControl and by
        /// VeeColorEditor.PaintValue; later reads return the same list.
        /// </summary>
        public static List<ColorInfo> StandardColorInfoCollection
        {
            get
            {
                if (s_standardColorInfoCollection == null)
                {
                    GetStandardColorInfo();
                }
                return s_standardColorInfoCollection;
            }
        }
        /// <summary>
        /// Asks the native side for the colour count and the longest name, then walks the colours;
        /// each call's return value is the index passed to the next call. One StringBuilder is
        /// reused as the name buffer, and ToString copies each name before the next call writes
        /// over it.
        /// </summary>
        static void GetStandardColorInfo()
        {
            int numStandard = VeerunNativeMethods.propNumStandardColors();
            int maxNameLen = VeerunNativeMethods.propMaxNameLengthStandardColors();

            StringBuilder returnedName = new StringBuilder(maxNameLen);
            s_standardColorInfoCollection = new List<ColorInfo>();
            short returnedRed, returnedGreen, returnedBlue;
            // The walk starts from the index the native side reports rather than from 0.
            int trueIndex = VeerunNativeMethods.propTrueIndexFirstStandardColor();
            for (int it = 0; it < numStandard; it++)
            {
                trueIndex = VeerunNativeMethods.propGetStdColorInfoAt(trueIndex, maxNameLen, returnedName, out returnedRed, out returnedGreen, out returnedBlue);

                ColorInfo colorInfo = new ColorInfo();
                colorInfo.ColorName = returnedName.ToString();
                colorInfo.Red = returnedRed;
                colorInfo.Green = returnedGreen;
                colorInfo.Blue = returnedBlue;
                
                s_standardColorInfoCollection.Add(colorInfo);
            }
        }

        static List<ColorInfo> s_standardColorInfoCollection;
        private const int c_NoColorIndex = -1;
        private const int c_DefaultValue = 0;
        private const string c_Default = "Default";
        private const int c_colorWidth = 25;
        private const int c_borderMargin = 4;
    }

    //===============
    //Class VeeColorEditor 
    //===============
    public class VeeColorEditor : UITypeEditor
    {
        /// <summary>
        /// DropDown makes the grid show an arrow button that opens the control from EditValue under
        /// the value.
        /// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }
        
        /// <summary>
        /// Does its work only when the provider supplies an IWindowsFormsEditorService; otherwise
        /// the value is returned unchanged. For a VeePropertyProxy instance, the default colour
        /// index is fetched natively for the descriptor's VeeProperty and the proxy's real owner.
        /// Any other instance gets -1, so row 0 is blank.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = provider.GetService( typeof( System.Windows.Forms.Design.IWindowsFormsEditorService )) as IWindowsFormsEditorService ;

            if (edSvc != null)
            {
                int defaultColorIndex;
                VeePropertyProxy owner = context.Instance as VeePropertyProxy;
                if (null != owner)
                {
                    VeePropertyDescriptor vpd;
                    vpd = (VeePropertyDescriptor)context.PropertyDescriptor;
                    VeeProperty veeProperty = vpd.VeeProperty;
                    IntPtr realOwner;
                    realOwner = owner.RealPropertyOwner;
                    defaultColorIndex = VeerunNativeMethods.propGetDefaultPropertyValueColorIndex(veeProperty, realOwner);
                }
                else
                {
                    defaultColorIndex = c_noColorDefined;
                    Object propertyOwner = context.Instance;
                }

                int currentColorIndex = c_noColorDefined;
                if (value != null)
                {
                    currentColorIndex = (int)value;
                }
                VeeColorControl veeColorControl = new  VeeColorControl(currentColorIndex, defaultColorIndex);

                // DropDownControl returns only after the drop-down closes, so the selection read
                // next is the user's final choice.
                edSvc.DropDownControl(veeColorControl);
                String selectedIndexString = veeColorControl.SelectedIndex.ToString();

                if (veeColorControl.SelectedIndex < 0)
                {
                    // No selected row gives null, the "no colour chosen" value that the converter
                    // and PaintValue handle separately.
                    value = null;
                }
				else
				{
					value = (int)veeColorControl.SelectedColorIndex;
				}
            }
            return value;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            // No value, or no colour defined (-1), has no swatch.
            if (e.Value == null || (int)e.Value == c_noColorDefined)
                return;
            short red, green, blue;
            int colorIndex = (int)(e.Value);
            List<ColorInfo> standardColorInfoCollection = VeeColorControl.StandardColorInfoCollection;
            // Indices below the standard count are read from the shared table, and the rest go to
            // the native lookup. With 16 standard colours, index 5 uses table entry 5 and index 20
            // is looked up natively. Here the table entry is the colour index itself, while the
            // list uses row index + 1.
            int numStandard = standardColorInfoCollection.Count;

            //ColorIndex range specifies some offset from the standardColors
            if (colorIndex >= numStandard)
            {
                VeerunNativeMethods.propGetRgbOfColorIndex(colorIndex, out red, out green, out blue);
            }
            else
            {
                ColorInfo colorInfo = standardColorInfoCollection[colorIndex];
                red = colorInfo.Red;
                green = colorInfo.Green;
                blue = colorInfo.Blue;
            }

            Brush brush = null;

            try
            {
                brush = new SolidBrush(Color.FromArgb(red, green, blue));
                // The swatch fills the whole small rectangle the grid supplies in e.Bounds.
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                    brush = null;
                }
            }//close finally block 
        }

        private const int c_noColorDefined = -1;
    }
}
