/*
 * Lets the property grid edit an XY line-type index through a drop-down XyLineTypeControl, and
 * paints a sample of the selected line next to the value. EditValue and PaintValue both work on
 * the integer index and convert it with the XyLineTypeConverter helpers.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
#endregion

namespace Agilent.Vee.ObjectProperties {
	public class XyLineTypeEditor : UITypeEditor {
        /// <summary>
        /// Cached between PaintValue calls and rebuilt only when the system window-text colour
        /// changes.
        /// </summary>
        Pen m_foreColorPen;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			IWindowsFormsEditorService edSvc = provider.GetService(
				typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			// Without the editor service no list is shown and the value comes back unchanged.
			if (edSvc != null) {
                int initialIndex = 0;
                // A null value opens the list at index 0.
                if (value != null) {
                    initialIndex = (int)value;
                }
                XyLineTypeControl listBox = new XyLineTypeControl(initialIndex);
				// Blocks until the drop-down closes, so SelectedIndex below is the user's final
				// choice. XyLineTypeControl sends Enter on a left click.
				edSvc.DropDownControl(listBox);

                // No selection returns null, which PaintValue then skips.
                if (listBox.SelectedIndex == -1) {
                    value = null;
                } else {
                    value = listBox.SelectedIndex;
                }
			}
			return value;
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
			return true;
		}

        public override void PaintValue(PaintValueEventArgs e) {
            if (e.Value == null) {
                return;
            }

            int test = (int)e.Value;
            XyLineTypeEnum lineType = XyLineTypeConverter.XyLineTypeForIndex(test);

            e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);

            if (m_foreColorPen == null) {
                m_foreColorPen = new Pen(SystemColors.WindowText);
            } else if (m_foreColorPen.Color != SystemColors.WindowText) {
                m_foreColorPen.Dispose();
                m_foreColorPen = new Pen(SystemColors.WindowText);
            }

            m_foreColorPen.DashStyle = XyLineTypeConverter.DashStyleForXyLineType(lineType);

            if (lineType == XyLineTypeEnum.LINE_STARTPT) {
                // Y is measured from Bounds.Top plus half the height.
                int y = e.Bounds.Top + e.Bounds.Height / 2 + 1;
                int x = e.Bounds.Left + e.Bounds.Width / 2;
                e.Graphics.DrawLine(m_foreColorPen, x, y, x + 1, y);
            } else {
                int border = 3;
                int x1 = e.Bounds.Left + border;
                // For bounds 20 pixels wide starting at Left 0, the line runs from x 3 to x 17.
                int x2 = e.Bounds.Right - border;
                int y = e.Bounds.Top + e.Bounds.Height / 2 + 1;
                e.Graphics.DrawLine(m_foreColorPen, x1, y, x2, y);
            }
        }
	}
}
