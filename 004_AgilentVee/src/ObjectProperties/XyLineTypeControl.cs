#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

#endregion

namespace Agilent.Vee.ObjectProperties {
    /// <summary>
    /// Drop-down list of line styles; item order must match the enum order from LINE_SOLID so the
    /// list index equals the converter index.
    /// </summary>
    public class XyLineTypeControl : ListBox, IDisposable {
        private SolidBrush m_foreColorBrush;
        private Pen m_foreColorPen;

        public XyLineTypeControl(int index) : base() {
            // owner draw items
            DrawMode = DrawMode.OwnerDrawFixed;
            BorderStyle = BorderStyle.FixedSingle;

            // populate items
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_SOLID));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_STARTPT));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_DOT));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_DASH));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_DASHDOT));
            Items.Add(XyLineTypeConverter.StringForXyLineType(XyLineTypeEnum.LINE_DASHDOTDOT));

            // Throws if index is outside 0..5, since SelectedIndex must name an existing item.
            SelectedIndex = index;
        }

        /// <summary>
        /// Brush and pen are created lazily in OnDrawItem, so either may still be null here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // cleanup GDI objects if they are present
                // m_foreColorBrush and m_foreColorPen are created on demand
                if (m_foreColorPen != null) {
                    m_foreColorPen.Dispose();
                }
                if (m_foreColorBrush != null) {
                    m_foreColorBrush.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnDrawItem(DrawItemEventArgs e) {
            // draw the dash or dot for this item along with the text
            e.DrawBackground();
            e.DrawFocusRectangle();

            // rectangle near front of the item, small and vertically centered
            Rectangle dotBounds = e.Bounds;
            int border = 2;
            dotBounds.X += border;
            dotBounds.Y += border;
            dotBounds.Width = 25;
            // Example: an ItemHeight of 16 gives a swatch 11 pixels high after 2-pixel borders top
            // and bottom and one more pixel off.
            dotBounds.Height = ItemHeight - 2 * border - 1;

            // eventargs contains a color we can look at: it will match a property sheet's forecolor otherwise
            // it will match the assigned light/dark item color
            // we need to cache this SolidBrush since it gets called a lot during cursor traversals
            SolidBrush textBrush = null;
            if (m_foreColorBrush == null) {
                m_foreColorBrush = new SolidBrush(e.ForeColor);
            } else if (m_foreColorBrush.Color != e.ForeColor) {
                // new color is unexpected: dispose and create new brush
                m_foreColorBrush.Dispose();
                m_foreColorBrush = new SolidBrush(e.ForeColor);
            }
            textBrush = m_foreColorBrush;

            // determine if this is a point type
            // if not do a different drawing
            int index = e.Index;
            // Relies on row index equalling the converter index, given the fixed item order.
            XyLineTypeEnum lineType = XyLineTypeConverter.XyLineTypeForIndex(index);

            Pen lineTypePen = null;
            if (m_foreColorPen == null) {
                m_foreColorPen = new Pen(e.ForeColor);
            } else if (m_foreColorPen.Color != e.ForeColor) {
                // new color is unexpected: dispose and create new pen
                m_foreColorPen.Dispose();
                m_foreColorPen = new Pen(e.ForeColor);
            }
            lineTypePen = m_foreColorPen;

            // The swatch frame is always solid; only the inner line takes the item's dash style.
            lineTypePen.DashStyle = DashStyle.Solid;
            e.Graphics.DrawRectangle(lineTypePen, dotBounds);

            lineTypePen.DashStyle = XyLineTypeConverter.DashStyleForXyLineType(lineType);
            if (lineType == XyLineTypeEnum.LINE_STARTPT) {
                // A point is drawn as a two-pixel line at the swatch centre.
                int y = dotBounds.Top + dotBounds.Height / 2 + 1;
                int x = dotBounds.Left + dotBounds.Width / 2;
                e.Graphics.DrawLine(lineTypePen, x, y, x + 1, y);
            } else {
                int border2 = 3;
                int x1 = dotBounds.Left + border2;
                int y1 = dotBounds.Top + dotBounds.Height / 2 + 1;
                int width = dotBounds.Width - 2 * border2;
                e.Graphics.DrawLine(lineTypePen, x1, y1, x1 + width, y1);
            }

            // draw the text
            RectangleF textBounds = e.Bounds;
            textBounds.X = dotBounds.Right + 4;

            String str = (String)Items[e.Index];

            e.Graphics.DrawString(str, e.Font, textBrush, textBounds);

        }

        protected override void OnMouseUp(MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                // Left click sends Enter so one click commits the choice and closes the drop-down.
                SendKeys.Send("{Enter}");
            }
            base.OnMouseUp(e);
        }
    }
}
