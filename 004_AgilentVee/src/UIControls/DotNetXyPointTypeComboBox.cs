using System;
using System.Windows.Forms;
using System.Drawing;
using Agilent.Vee.ObjectProperties;



namespace Agilent.Vee.UIControls
{
    /// <summary>
    /// Owner-drawn picker for trace point markers. Each row shows the marker drawn by
    /// XyPointTypeControl.DrawPoint in a 20-pixel frame, followed by its name.
    /// </summary>
    public class DotNetXyPointTypeComboBox : ComboBox, IDisposable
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

        public DotNetXyPointTypeComboBox(int pointType)
            : base()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            // The frame height below is derived from ItemHeight, so these two extra pixels give
            // the marker more room.
            ItemHeight += 2; // look better
            // An item's position is both the index passed to DrawPoint and the value written back
            // as the trace's point type. The order here, including the two skipped types, must
            // match both.
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_NONE));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_DIAMOND));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_BOX));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_X));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_PLUS));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_SPIKE));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_FILL));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_TRIANGLE));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_TABLE));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_STARDAVID));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_OCTAGON));
            // skip cross
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_ARROW));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_SPLAT));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_LINE));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_Y));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_XBOX));
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_Z));
            // skip middle
            Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_HOUR));
            // pointType is used directly as a list position, unlike the line type picker, which
            // converts.
            SelectedIndex = pointType;
        }

        // <summary>
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            // Pen and brush are GDI objects created lazily in OnDrawItem; either is still null if
            // no item was ever drawn.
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
            // Only half the inset is taken from the top so the taller frame fits. With ItemHeight
            // 17 the frame starts 1 pixel down and is 14 pixels high.
            bounds.Y += INSET / 2;
            bounds.Width = 20;
            // -1 just to be safe about drawing beyond border
            bounds.Height = ItemHeight - INSET - 1;

            SolidBrush fontBrush = null;
            // Rebuilt only when the item's fore color differs from the cached one, such as between
            // highlighted and normal rows.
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

            // Frame and marker share this pen, so the marker is drawn in the item's fore color as
            // well.
            e.Graphics.DrawRectangle(pen, bounds);

            XyPointTypeControl.DrawPoint(index, e.Graphics, pen, bounds);

            // on the right
            RectangleF bounds2 = e.Bounds;
            // Text starts 26 pixels past the item's left edge: 2 inset, 20 frame, 4 gap.
            bounds2.X = bounds.Right + 4;
            String s = (String)Items[e.Index];
            e.Graphics.DrawString(s, e.Font, fontBrush, bounds2);
        }
        #endregion
    }
}
