using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.Vee.ObjectProperties;



namespace Agilent.Vee.UIControls
{
    /// <summary>
    /// Owner-drawn picker for trace line style. Each row shows a 25-pixel sample of the style
    /// inside a frame, followed by the style's name.
    /// </summary>
    internal class DotNetXyLineTypeComboBox : ComboBox, IDisposable
    {
        // <summary>
        // For controlling color
        // </summary>
        // <remarks>
        // Keep along with combobox.
        // Don't keep one in a static member shared by each combobox
        // because we would be disposing it while in use or leak
        // memory because we don't dispose it.
        // </remarks>
        Pen m_foreColorPen = null;
        SolidBrush m_foreColorBrush = null;

        public DotNetXyLineTypeComboBox(int index)
            : base()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            // An item's position is the list index used by XyLineTypeConverter. OnDrawItem and the
            // trace editor turn it back into a line type with XyLineTypeForIndex, so this order
            // must match that mapping.
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_SOLID));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_STARTPT));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_DOT));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_DASH));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_DASHDOT));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_DASHDOTDOT));
            // index is a list position, not a line type value; callers convert with
            // IndexForXyLineType.
            SelectedIndex = index;
        }
        // <summary>
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_foreColorPen != null)
                {
                    m_foreColorPen.Dispose();
                }
                if (m_foreColorBrush != null)
                {
                    m_foreColorBrush.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region OnDrawItem

        /// <summary> 
        /// Overrides the combo box item draw
        /// </summary>
        /// <param name="e">The combo box item draw parameters</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Draw the background of the item.
            e.DrawBackground();
            // Draw the focus rectangle if the mouse hovers over an item.
            e.DrawFocusRectangle();

            Rectangle bounds = e.Bounds;
            int INSET = 2;
            bounds.X += INSET;
            bounds.Y += INSET;
            bounds.Width = 25;
            // With ItemHeight 16 the frame is 11 pixels high. The extra 1 allows for DrawRectangle
            // covering Height + 1 rows.
            bounds.Height = ItemHeight - 2 * INSET - 1;

            SolidBrush fontBrush = null;
            // The brush and pen are rebuilt only when the item's fore color differs from the
            // cached one, such as between highlighted and normal rows.
            if (m_foreColorBrush == null)
            {
                m_foreColorBrush = new SolidBrush(e.ForeColor);
            }
            else if (m_foreColorBrush.Color != e.ForeColor)
            {
                m_foreColorBrush.Dispose();
                m_foreColorBrush = new SolidBrush(e.ForeColor);
            }
            fontBrush = m_foreColorBrush;

            int index = e.Index;
            XyLineTypeEnum xyLineType = XyLineTypeConverter.XyLineTypeForIndex(index);

            Pen pen = null;
            if (m_foreColorPen == null)
            {
                m_foreColorPen = new Pen(e.ForeColor);
            }
            else if (m_foreColorPen.Color != e.ForeColor)
            {
                m_foreColorPen.Dispose();
                m_foreColorPen = new Pen(e.ForeColor);
            }
            pen = m_foreColorPen;

            // The pen is shared by every item and keeps the last dash style, so reset it before
            // drawing the frame.
            pen.DashStyle = DashStyle.Solid;
            e.Graphics.DrawRectangle(pen, bounds);

            pen.DashStyle = XyLineTypeConverter.DashStyleForXyLineType(xyLineType);
            if (xyLineType == XyLineTypeEnum.LINE_STARTPT)
            {
                // for width 2
                int y = bounds.Top + bounds.Height / 2 + 1;
                int x = bounds.Left + bounds.Width / 2;

                // A two-pixel segment in the middle of the frame stands for the start point only
                // style.
                e.Graphics.DrawLine(pen, x, y, x + 1, y);
            }
            else
            {
                const int LINE_INSET = 3;
                int x = bounds.Left + LINE_INSET;
                // for width 2
                int y = bounds.Top + bounds.Height / 2 + 1;
                // With the 25-pixel frame, the sample runs from 3 to 22 pixels past the frame's
                // left edge.
                int width = bounds.Width - 2 * LINE_INSET;

                e.Graphics.DrawLine(pen, x, y, x + width, y);
            }

            // on the right
            RectangleF bounds2 = e.Bounds;
            // Text starts 31 pixels past the item's left edge: 2 inset, 25 frame, 4 gap.
            bounds2.X = bounds.Right + 4;
            String s = (String)Items[e.Index];
            e.Graphics.DrawString(s, e.Font, fontBrush, bounds2);
        }
        #endregion
    }
}
