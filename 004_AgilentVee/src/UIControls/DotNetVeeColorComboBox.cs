using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectProperties;

namespace Agilent.Vee.UIControls
{
    /// <summary>
    /// Item 0 is always the default entry, so item n+1 stands for standard color n; a default index
    /// of -1 means no default color.
    /// </summary>
    internal class DotNetVeeColorComboBox : ComboBox
    {
        private int m_defaultColorIndex;

        ///currentColorIndex The current highlighted item in this combox box.
        public DotNetVeeColorComboBox(int currentColorIndex, int defaultColorIndex)
        {
            m_defaultColorIndex = defaultColorIndex;
            this.DrawMode = DrawMode.OwnerDrawFixed; // Turn off OS rendering of items.
            this.DropDownStyle = ComboBoxStyle.DropDownList; // Cannot accept text input. Only select items from the list.

            List<ColorInfo> colors = VeeColorControl.StandardColorInfoCollection;

            //Populate the list
            if (defaultColorIndex == -1)
            {
                this.Items.Add(string.Empty); // Make the first item be empty if there is no default color.
            }
            else
            {
                // Make the first item be a String indicating the client side default color.
                int nameLength = VeerunNativeMethods.propNameForVeeColorIndex(defaultColorIndex, null, 0);
                System.Text.StringBuilder sb = new System.Text.StringBuilder(nameLength);
                VeerunNativeMethods.propNameForVeeColorIndex(defaultColorIndex, sb, nameLength);
                string defaultColorName = sb.ToString();
                string defaultItemName = defaultColorName + " (Default)";
                this.Items.Add(defaultItemName);
            }

            //Append the rest of the colors
            foreach (ColorInfo rec in colors)
            {
                this.Items.Add(rec.ColorName);
            }

            //Select the current color
            if (currentColorIndex != -1)
            {
                // An index that matches the default, or lies past the list, selects the default
                // entry.
                if (currentColorIndex == defaultColorIndex || currentColorIndex + 1 >= this.Items.Count)
                { // Item to be selected is the same as the default color or does not exist in the list, select the default color item -- the first item
                    this.SelectedIndex = 0;
                }
                else
                {
                    this.SelectedIndex = currentColorIndex + 1; // Make the ComboBox selected item the one that matches the current color index
                }
            }
        }

        public int SelectedColorIndex
        {
            get
            {
                int index = this.SelectedIndex; // Get the 'index' of the selected item.
                if (index == 0)
                { // First item is the default item.
                    return m_defaultColorIndex; // Return the default color.
                }
                else // Any item other than the default item.
                {
                    return (index - 1); // Args the first item is the default. Normalize the indices.
                }
            }
            set
            {
                // An assignment equal to the default color index selects item 0.
                if (value == m_defaultColorIndex)
                { // Item with that index is the default index, Select the default item.
                    this.SelectedIndex = 0;
                }
                else
                {
                    this.SelectedIndex = value + 1;
                }
            }
        }

        /// Override the default OwnerDraw implementation.
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground(); // Ensure the default background drawing is done first.
            e.DrawFocusRectangle();

            if (e.Index < 0)
            {
                return;
            }

            Rectangle colorRect = e.Bounds; // Create a rectangle to draw the sample color.
            int rexcatSMargin = 2;
            colorRect.X += rexcatSMargin;
            colorRect.Y += rexcatSMargin;

            colorRect.Width = 25;
            // The swatch is 25 pixels wide with a 2 pixel margin; an item height of 17 gives a
            // height of 12.
            colorRect.Height = this.ItemHeight - 2*rexcatSMargin - 1; // The margins appear to be 1 pixel wide.

            Brush brush = null;
            int itemIndex = e.Index;

            // With no default color, item 0 shows only the text "(Default)" and no swatch.
            if (itemIndex == 0 && m_defaultColorIndex == -1)
            {
                RectangleF textRect = (RectangleF)e.Bounds;
                textRect.X = (float)(colorRect.Right + 4); // Start drawing the text next to the color swatch
                try
                {
                    brush = new SolidBrush(e.ForeColor);
                    String str = "(Default)";
                    e.Graphics.DrawString(str, e.Font, brush, textRect);
                }
                finally
                {
                    if (brush != null)
                    {
                        brush.Dispose();
                        brush = null;
                    }
                }
            }
            else
            {
                short red = 0;
                short green = 0;
                short blue = 0;
                if (itemIndex == 0)
                { // User selected default item
                    VeerunNativeMethods.propGetRgbOfColorIndex(m_defaultColorIndex, out red, out green, out blue);
                }
                else
                {
                    //User selected other items.
                    List<ColorInfo> colors = VeeColorControl.StandardColorInfoCollection;
                    ColorInfo rec = colors[itemIndex - 1]; // shortcut
                    red = rec.Red;
                    green = rec.Green;
                    blue = rec.Blue;
                }
                try
                {
                    // Draw a filled rectangle that shows the color 
                    brush = new SolidBrush(Color.FromArgb(red, green, blue));
                    e.Graphics.FillRectangle(brush, colorRect);
                }
                finally
                {
                    if (brush != null)
                    {
                        brush.Dispose();
                        brush = null;
                    }
                }

                //Draw the frame, and text:
                e.Graphics.DrawRectangle(Pens.Black, colorRect);
                RectangleF textRect = (RectangleF)e.Bounds;
                textRect.X = (float)(colorRect.Right + 4); // Start drawing the text next to the color swatch
                try
                {
                    brush = new SolidBrush(e.ForeColor);
                    object o = Items[e.Index];
                    String str = (String)o;
                    e.Graphics.DrawString(str, e.Font, brush, textRect);
                }
                finally
                {
                    if (brush != null)
                    {
                        brush.Dispose();
                        brush = null;
                    }
                }
            }

        }
    }
}
