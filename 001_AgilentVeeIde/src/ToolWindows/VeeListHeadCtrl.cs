/*
 * Draws a column header strip for a tree or list view and lets the user drag its two column
 * separators. Column boundaries are kept as fractions of the control width, so layout, painting
 * and hit testing all multiply those fractions by the current width and add the horizontal scroll
 * offset. Hovering with no button held picks which separator is armed. Releasing the mouse moves
 * that separator to the pointer and raises columWidthChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Header of the Tree and List control for WatchWindow and ProbeLog
    /// </summary>
    public class VeeListHeadCtrl : Control
    {
        /// <summary>
        /// Horizontal scroll offset in pixels, added to every drawn x position and to both
        /// separator rectangles.
        /// </summary>
        int m_xOffset = 0;
        /// <summary>
        /// Hit-test rectangles around the first and second separators, rebuilt by
        /// ChangeSeperatorRect.
        /// </summary>
        Rectangle m_rectFirstSeperator;
        Rectangle m_rectSecondSeperator;
        /// <summary>
        /// 0 when no separator is under the pointer, otherwise 1 or 2; set while hovering and read
        /// on mouse-up.
        /// </summary>
        int m_dragColumnSeperator;

        public delegate void ColumnWidthChangeEventHandler(object sender, VTLHeaderEventArgs e);
        public event ColumnWidthChangeEventHandler columWidthChanged;


        int m_columnNumber = 3;
        /// <summary>
        /// Right edge of each column as a fraction of the width; the last entry is 1.0, so the
        /// third column reaches the right edge. Listeners of columWidthChanged receive this same
        /// array instance.
        /// </summary>
        float[] m_columnWidthPercentage = new float[3] { 0.33F, 0.67F, (float)1.0 };
        string[] m_columnText = new string[] { "Name", "Value", "Type" };

        public VeeListHeadCtrl()
        {
            InitializeComponent();
            m_rectSecondSeperator = new Rectangle();
            m_rectFirstSeperator = new Rectangle();
            m_dragColumnSeperator = 0;
            m_xOffset = 0;
        }

        /// <summary>
        /// Used to get/set the scrolling offset of the list/tree view
        /// </summary>
        public int Xoffset
        {
            get { return m_xOffset; }
            // Only a real change rebuilds the hit rectangles and repaints.
            set
            {
                if (m_xOffset != value)
                {
                    m_xOffset = value;
                    ChangeSeperatorRect();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Constructor with specificed the column number
        /// </summary>
        /// <param name="columnNum">Column Number</param>
        public VeeListHeadCtrl(int columnNum) : this(){
            // OnPaint indexes the three-entry text and fraction arrays up to columnNum - 1, so
            // columnNum must be between 1 and 3.
            m_columnNumber = columnNum;
        }

        private void InitializeComponent()
        {
            this.MouseDown += new MouseEventHandler(VeeListHeadCtrl_MouseDown);
            this.MouseMove += new MouseEventHandler(VeeListHeadCtrl_MouseMove);
            this.MouseUp += new MouseEventHandler(VeeListHeadCtrl_MouseUp);
        }

        /// <summary>
        /// Update the seperator bars' rect
        /// </summary>
        private void ChangeSeperatorRect()
        {
            // Each grab zone is 3 pixels wide, starting one pixel left of the boundary: width 300,
            // fraction 0.5 and offset 0 give x 149, covering pixels 149 to 151, with 2 pixels left
            // clear top and bottom.
            m_rectFirstSeperator = new Rectangle((int)(this.Size.Width * m_columnWidthPercentage[0] - 1 + this.Xoffset), 2, 3, this.Size.Height-4);
            m_rectSecondSeperator = new Rectangle((int)(this.Size.Width * m_columnWidthPercentage[1] - 1 + this.Xoffset), 2, 3, this.Size.Height-4);
        }

        protected override void OnSizeChanged(EventArgs e) {
            // Boundaries scale with width, so the rectangles are rebuilt before the base handler
            // runs and Refresh repaints at once.
            this.ChangeSeperatorRect();
            base.OnSizeChanged(e);
            this.Refresh();
        }

        /// <summary>
        /// OnPaint method
        /// </summary>
        /// <param name="pe">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            Rectangle rect = this.ClientRectangle;
            // Shifting the frame by the offset keeps the header aligned with the scrolled view.
            rect.X = this.m_xOffset;
            ControlPaint.DrawBorder3D(pe.Graphics, rect);
            Rectangle inRect = rect;
            inRect.X += 1;
            inRect.Width -= 2;
            inRect.Y += 1;
            inRect.Height -= 2;
            LinearGradientBrush brush = new LinearGradientBrush(inRect, Color.WhiteSmoke, Color.LightGray, LinearGradientMode.Vertical);
            g.FillRectangle(brush, inRect);
            Point point1 = new Point();
            Point point2 = new Point();
            // Divider lines go only between columns, hence one fewer than the column count.
            for (int i = 0; i < m_columnNumber - 1; ++i)
            {
                point1.X = (int)(rect.Width * m_columnWidthPercentage[i]) + this.Xoffset ;
                point1.Y = rect.Top + 3;
                point2.X = point1.X;
                point2.Y = rect.Bottom - 3;
                g.DrawLine(Pens.DarkGray, point1, point2);
            }
            for (int i = 0; i < m_columnNumber; ++i)
            {
                if (i == 0)
                {
                    inRect.X = Xoffset + 1;
                    inRect.Width = (int)(rect.Width * m_columnWidthPercentage[0]) - 3;
                }
                else
                {
                    // Each title cell spans from the previous boundary to its own, with 1 pixel of
                    // padding on the left and 2 on the right; at width 300 with fractions 0.33 and
                    // 0.67, the second title starts near x 100 and is about 99 pixels wide.
                    inRect.X = (int)(rect.Width * m_columnWidthPercentage[i - 1]) + 1 + this.Xoffset ;
                    inRect.Width = (int)(rect.Width * (m_columnWidthPercentage[i] - m_columnWidthPercentage[i - 1])) - 3;
                }
                inRect.Y = rect.Top + 3;
                inRect.Height = rect.Height - 6;
                g.DrawString(m_columnText[i], this.Font, Brushes.Black, inRect);
            }
            base.OnPaint(pe);
        }

        void VeeListHeadCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            // Minimum gap kept between a dropped separator and its neighbour or the edge.
            int margin = 2;

            switch (m_dragColumnSeperator)
            { 
                case 1:
                    // The first separator must land right of the left margin and left of the
                    // second separator; a drop outside that range is ignored.
                    if (e.X > m_rectSecondSeperator.Left - margin || e.X < margin)
                    { 
                        return; 
                    }

                    // A drop within 70 pixels of the right edge is also ignored.
                    if (e.X > this.ClientRectangle.Width - 70)
                    { 
                        return; 
                    }

                    // Converts the drop point back to a fraction: width 300, offset 0 and release
                    // at x 150 store 0.5.
                    m_columnWidthPercentage[0] = 1.0f * (e.X - Xoffset) / this.Size.Width;
                    ChangeSeperatorRect();
                    if (columWidthChanged != null)
                    { 
                        columWidthChanged(this, new VTLHeaderEventArgs(m_columnWidthPercentage)); 
                    }

                    this.Invalidate();

                    break;

                case 2:
                    // The second separator must land right of the first one and inside the right
                    // margin.
                    if (e.X < this.m_rectFirstSeperator.Right + margin)
                    {
                        return; 
                    }

                    if (e.X > this.ClientRectangle.Width - margin)
                    { 
                        return; 
                    }

                    m_columnWidthPercentage[1] = 1.0f * (e.X - Xoffset) / this.Size.Width;

                    ChangeSeperatorRect();
                    if (columWidthChanged != null)
                    {
                        columWidthChanged(this, new VTLHeaderEventArgs(m_columnWidthPercentage));        
                    }

                    this.Invalidate();

                    break;

                default:
                    break;
            }
        }

        void VeeListHeadCtrl_MouseMove(object sender, MouseEventArgs e)
        {

            // While the left button is down, the armed separator is left unchanged, so a drag
            // keeps its target even after the pointer leaves the thin rectangle.
            if(e.Button != MouseButtons.Left)
            {
                if (m_rectFirstSeperator.Contains(e.X, e.Y))
                {
                    m_dragColumnSeperator = 1;
                    this.Cursor = Cursors.VSplit;
                    return;
                }

                if (m_rectSecondSeperator.Contains(e.X, e.Y))
                {
                    m_dragColumnSeperator = 2;
                    this.Cursor = Cursors.VSplit;
                    return;
                }

                m_dragColumnSeperator = 0;
                this.Cursor = Cursors.Default;
            }
        }

        void VeeListHeadCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            this.Focus();
        }
    }
}
