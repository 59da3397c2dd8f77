/*
 * Shows a scaled snapshot of the workspace, fetched from native code, and draws a red rectangle
 * over the part that the detail view currently shows. Each fetch in GetTheBMPFromUnManaged
 * replaces m_Image, recomputes the scale factors and maps the native view rectangle into
 * picture-box coordinates. Dragging the rectangle, or left-clicking outside it, converts
 * picture-box offsets back through those scale factors and scrolls the detail view natively, then
 * fetches again. A SizeAll cursor on the picture box marks a drag in progress and blocks fetches,
 * so the dragged rectangle is not overwritten. The right-click menu prints, copies, mails or saves
 * the snapshot at picture-box size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Services;
using Agilent.Vee.ObjectModel;
using System.IO;
using System.Drawing.Drawing2D;
using Agilent.Vee.Ide.Properties;
namespace Agilent.Vee.Ide.ToolWindows
{
    public partial class DockableMiniMapControl : UserControl, IDockableMiniMapView
    {
        private const int MINIMAP_MAX_SIZE = 10000;
        /// <summary>
        /// Snapshot built from the native bitmap handle and replaced on each fetch; while it is
        /// null, painting and every menu command do nothing.
        /// </summary>
        private Image m_Image = null;
        /// <summary>
        /// Pixel size of the last snapshot; it stays empty until the first fetch succeeds, and
        /// Resize does nothing while either dimension is zero.
        /// </summary>
        private Size m_ImageOriSize;
        /// <summary>
        /// Snapshot pixels per control pixel, used to map native coordinates into the picture box
        /// and to map picture-box offsets back; a 2000 pixel wide snapshot in a 500 wide control
        /// gives 4.
        /// </summary>
        private float m_scaleX;
        private float m_scaleY;
        /// <summary>
        /// Picture-box coordinates; dragging moves it, and each successful fetch resets it from
        /// native data.
        /// </summary>
        private Rectangle m_ImageRectangle; //the Rectangle which we really see
        /// <summary>
        /// During a drag this is advanced to the latest point after each move, so each MouseMove
        /// applies only the delta since the previous event.
        /// </summary>
        private Point m_MouseDownPoint;                     //used for save the position when we click on the picture box;
        /// <summary>
        /// Rectangle's top-left as of the last fetch; MouseUp subtracts it from the dragged
        /// position to get the total drag offset.
        /// </summary>
        private Point m_OriginePoint = new Point();              // the rectangle's origin point
        /// <summary>
        /// Kept because MouseHover carries no coordinates, so the hover handler tests this point
        /// instead.
        /// </summary>
        private Point m_MouseLatestPoint;
        /// <summary>
        /// Set while a fetch is in progress; Paint returns without drawing while it is true.
        /// </summary>
        private bool m_isGettingImage;
        /// <summary>
        /// True only if the rectangle actually moved during the current drag; MouseUp scrolls only
        /// then, so pressing and releasing in place does nothing.
        /// </summary>
        private bool m_isMouseMoveChanged;
        /// <summary>
        /// True between MouseEnter and MouseLeave; ResponseToGetTheBmp skips its refetch and redraw
        /// while the pointer is over the picture box.
        /// </summary>
        private bool m_isMouserON;
        private bool m_isPrinting;
        /// <summary>
        /// Chooses the auto-fit branch in printDocument_PrintPage; only the auto-fit menu item sets
        /// it, and only for the length of its print call.
        /// </summary>
        private bool m_isPrintingAutoFit;
        /// <summary>
        /// Static, so shared by every instance; set after an OutOfMemoryException while building or
        /// painting the image, and cleared by a successful paint or a new instance. While set,
        /// UpdateMiniMap and ResponseToGetTheBmp return early.
        /// </summary>
        static public bool s_isMinimapException;
        private Pen m_RectanglePen;
        /// <summary>
        /// Native bitmap handle, passed by reference so MiniMapWindowGetBMP can fill it and
        /// ReleaseBMPhandle can release it.
        /// </summary>
        private IntPtr m_HBitMap;
        /// <summary>
        /// Used to close the minimap tool window after an out-of-memory failure.
        /// </summary>
        private IWindowManager windowManager;

        /// <summary>
        /// No snapshot is fetched here; until a fetch succeeds, m_Image stays null and the scale
        /// factors are set to zero by Load.
        /// </summary>
        public DockableMiniMapControl()
        {
            InitializeComponent();
            m_isGettingImage = false;
            m_ImageRectangle = new Rectangle(0, 0, 0, 0);
            m_isMouseMoveChanged = false;
            m_isMouserON = false;
            m_isPrinting = false;
            m_RectanglePen = new Pen(Color.Red, 2);
            m_isPrintingAutoFit = false;
            m_HBitMap = IntPtr.Zero;
            s_isMinimapException = false;
            windowManager = ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManager;
        }

        /// <summary>
        /// Raised only through RaiseScrollWorkspaceEvent with the offset given there; mouse
        /// scrolling in this control goes to the native ScrollDetailView instead.
        /// </summary>
        public event EventHandler<ScrollWorkspaceEventArgs> ScrollWorkspace;

        /// <summary>
        /// Refresh entry point of the view interface: on a successful fetch it re-lays out the
        /// picture box, gives ResponseToGetTheBmp a chance to fetch and draw again, then queues a
        /// repaint.
        /// </summary>
        void IDockableMiniMapView.UpdateMiniMap()
        {
            if (!Visible)
            {
                return;
            }
            if (s_isMinimapException)
            {
                return;//keep silent since we get exception
            }
            // Returns false during a drag, when no workspace windows are open, or when the native
            // call fails; nothing below runs then.
            if (this.GetTheBMPFromUnManaged())
            {
                AdjustAllRectangle();
                ResponseToGetTheBmp();
                m_pictureBox.Invalidate();
            }
        }

        void IDockableMiniMapView.RaiseScrollWorkspaceEvent(Point offset)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot leave the invocation with null.
            EventHandler<ScrollWorkspaceEventArgs> event1 = this.ScrollWorkspace;
            if (event1 != null)
            {
                ScrollWorkspaceEventArgs e = new ScrollWorkspaceEventArgs(offset);
                event1(this, e);
            }
        }

        /// <summary>
        /// Offsets are in picture-box pixels; ScrollTheDetailView converts them with the scale
        /// factors before passing them to native code.
        /// </summary>
        void IDockableMiniMapView.ScrollDetailView(int aiOffx, int aiOffy)
        {
            ScrollTheDetailView(aiOffx, aiOffy);
        }

        /// <summary>
        /// Each guard blocks the second fetch and redraw: pointer over the control, a drag in
        /// progress, printing, or the out-of-memory state. The cheap checks come before the native
        /// fetch.
        /// </summary>
        private void ResponseToGetTheBmp()
        {
            if (m_isMouserON)
            {
                return;
            }
            if (m_pictureBox.Cursor == Cursors.SizeAll)
            {
                return;
            }
            if (m_isPrinting)
            {
                return;
            }
            if (s_isMinimapException)
            {
                return;
            }
            if (!this.GetTheBMPFromUnManaged())
            {
                return;
            }
            // DrawTheBitmap only queues a repaint, so the rectangle drawn directly right after
            // shows at once, and the queued Paint later draws the image and rectangle again.
            DrawTheBitmap();
            DrawRectAngle(ref m_ImageRectangle);
        }

        /// <summary>
        /// Disposes the image and the pen and releases the native handle; Paint and DrawRectAngle
        /// use the pen, so they must not run afterwards.
        /// </summary>
        private void ReleaseSource()
        {
            if (m_Image != null)
            {
                m_Image.Dispose();
            }
            if (m_RectanglePen != null)
            {
                m_RectanglePen.Dispose();
            }
            VeerunNativeMethods.ReleaseBMPhandle(ref m_HBitMap);
        }

        /************************************************************************
        Function:   DockableMiniMapWindow_Load
        Returns:    private
        Arg1:       object sender
        Arg2:       EventArgs e
        Notes:      Dynamically Adjust the location and size of Controls on the form
        ************************************************************************/
        private void DockableMiniMapWindow_Load(object sender, EventArgs e)
        {
            AdjustAllRectangle();
            // Zero scale factors make ScrollTheDetailView send zero offsets until a fetch computes
            // real ones.
            m_scaleX = m_scaleY = 0f;
        }

        private void DockableMiniMapWindow_Resize(object sender, EventArgs e)
        {
            // Skips resizes before the first snapshot, and zero-sized layouts that would make the
            // scale computation divide by zero.
            if (m_ImageOriSize.Width == 0 || m_ImageOriSize.Height == 0 || Height == 0 || Width == 0)
            {
                return;
            }
            // The result is ignored; the fetch recomputes the scale factors against the new
            // control size, and layout and repaint follow either way.
            this.GetTheBMPFromUnManaged();
            AdjustAllRectangle();
            m_pictureBox.Invalidate();
        }

        /// <summary>
        /// Draws into a buffer allocated over the picture box's client rectangle: the snapshot
        /// stretched to fill it, then the rectangle on top, then the buffer is rendered to the
        /// screen.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (m_Image == null || m_isGettingImage)
            {
                return;
            }

            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            BufferedGraphics bufferedGraphics = currentContext.Allocate(e.Graphics, m_pictureBox.ClientRectangle);

            try
            {
                bufferedGraphics.Graphics.DrawImage(m_Image, m_pictureBox.ClientRectangle);
                bufferedGraphics.Graphics.DrawRectangle(m_RectanglePen, m_ImageRectangle.X, m_ImageRectangle.Y, m_ImageRectangle.Width, m_ImageRectangle.Height);

                bufferedGraphics.Render();
                bufferedGraphics.Render(e.Graphics);
                // A paint that completes clears the static out-of-memory flag, which lets
                // refreshes resume.
                s_isMinimapException = false;
            }
            catch (ArgumentException) //if m_Image.Height is bigger than MINIMAP_MAX_SIZE, it will be caused this exception.
            {
            }
            catch (OutOfMemoryException)
            {
                // On out-of-memory the flag stops further refreshes, the minimap tool window is
                // closed and a status-bar message is posted.
                IStatusBar sbar = ServiceManager.Instance.GetService(typeof(SStatusBar)) as IStatusBar;
                s_isMinimapException = true;
                this.windowManager.GetToolWindow(ToolWindowId.DockableMiniMapWindow).Close();
                sbar.WriteStatus(Resources.MinimapExceptionString, StatusBarMessageImportance.Important, 1000);
            }
            finally
            {
                // Runs on every path, including the swallowed ArgumentException.
                bufferedGraphics.Dispose();
            }
        }

        /************************************************************************
        Function:   AdjstAllRectangle
        Returns:    private void
        Notes:      adjust all the rectangles, we need to get the minimap 
                    showed in the detail, located in the middle of the window
        ************************************************************************/
        private void AdjustAllRectangle()
        {
            Rectangle r0 = new Rectangle();
            Rectangle r1 = new Rectangle();

            r0 = this.ClientRectangle;
            // Two insets, by 1 and then by 3, give a net inset of 4 on each side: a 200x150 client
            // gives r1 (1,1,198,148), then r0 (4,4,192,142), and bounds (3,3,192,142).
            BuildRectByOffset(r0, ref r1, 1);
            BuildRectByOffset(r1, ref r0, 3); //at the final, we really use r0 as our the drawingRectangle, since zorder of pictureBox is 0;
            m_pictureBox.SetBounds(r0.X - 1, r0.Y - 1, r0.Width, r0.Height);
        }
      
        /************************************************************************
        Function:   DrawRectAngle
        Returns:    private void
        Arg1:       ref Rectangle aRect
        Notes:      Draw the Retangle to the pictureBox
        ************************************************************************/
        private void DrawRectAngle(ref Rectangle aRect)
        {
            // Draws straight onto the screen; the next Paint replaces it.
            Graphics g = m_pictureBox.CreateGraphics();
            // Width and height are reduced by one because the outline covers one pixel beyond the
            // given size, so this keeps it inside the rectangle's pixels.
            g.DrawRectangle(m_RectanglePen, aRect.X, aRect.Y, aRect.Width - 1, aRect.Height - 1);
            g.Dispose();
        }

        private void DrawTheBitmap()
        {
            // Only queues a repaint; the actual drawing happens in pictureBox_Paint.
            m_pictureBox.Invalidate();
        }

        /************************************************************************
        Function:   BuildRectByOffset
        Returns:    private void
        Arg1:       Rectangle SRect
        Arg2:       ref Rectangle DRect
        Arg3:       int aiOffset
        Notes:      Build the destination rectangle by the source rectangle and a 
                    offset
        ************************************************************************/
        private void BuildRectByOffset(Rectangle SRect, ref Rectangle DRect, int aiOffset)
        {
            // Insets by the offset on every side; a source narrower than twice the offset yields a
            // negative width or height.
            DRect.X = SRect.X + aiOffset;
            DRect.Y = SRect.Y + aiOffset;
            DRect.Width = SRect.Width - aiOffset * 2;
            DRect.Height = SRect.Height - aiOffset * 2;
        }

        /************************************************************************
        Function:   IsptInRectangle
        Returns:    private bool
        Arg1:       Point apoint
        Arg2:       Rectangle arect
        Notes:      if the point is in the rectangle
        ************************************************************************/
        private bool IsptInRectangle(Point apoint, Rectangle arect)
        {
            // The comparisons are strict, so points on the border count as outside: for
            // (10,10,50,40), x=10 or x=60 is outside, and x=11 is inside.
            if (apoint.X > arect.X
                && apoint.X < (arect.X + arect.Width)
                && apoint.Y > arect.Y
                && apoint.Y < (arect.Y + arect.Height))
            {
                return true;
            }
            return false;
        }

        /************************************************************************
        Function:   GetCenterPoint
        Returns:    private void
        Arg1:       Rectangle rect
        Arg2:       ref Point point
        Notes:      Get the Center point of the input rectangle
        ************************************************************************/
        private void GetCenterPoint(Rectangle rect, ref Point point)
        {
            // Integer division truncates: X 10 and width 51 give a center X of 35.
            point.X = rect.X + rect.Width / 2;
            point.Y = rect.Y + rect.Height / 2;
        }
        
        /************************************************************************
        Function:   ScrollTheDetailView
        Returns:    private bool
        Arg1:       int aiOffx
        Arg2:       int aiOffy
        Notes:      Scroll the view of the detail workspace by giving xOffset and yOffset
        ************************************************************************/
        private bool ScrollTheDetailView(int aiOffx, int aiOffy)
        {
            // Converts picture-box pixels to snapshot pixels, and the cast truncates toward zero:
            // 15 at scale 4 gives 60, 3 at scale 0.5 gives 1.
            aiOffx = (int)(aiOffx * m_scaleX);
            aiOffy = (int)(aiOffy * m_scaleY);
            // After the native scroll, a fetch brings the rectangle to the new view position.
            VeerunNativeMethods.ScrollDetailView(aiOffx, aiOffy);
            if (this.GetTheBMPFromUnManaged())
            {
                DrawTheBitmap();
                DrawRectAngle(ref m_ImageRectangle);
                return true;
            }
            return false;
        }

        /************************************************************************
        Function:   GetTheBMPFromUnManaged
        Returns:    private
        Notes:      Get the handle of the Bitmap From the Unchecked  Code and 
                    ScaleFactor to build the picture box and redraw the rectangle
        ************************************************************************/
        private bool GetTheBMPFromUnManaged()
        {
            // A drag is shown by the SizeAll cursor; fetching then would reset the rectangle under
            // the user's pointer.
            if (m_pictureBox.Cursor == Cursors.SizeAll)
            {
                return false;
            }
            //Get the Bitmap handle from unmanaged code
            if (!VeerunNativeMethods.workspaceOpenWindowsExist())
            {
                return false;
            }
            // The old image is disposed before the native call, so if the fetch fails below,
            // m_Image is left null and Paint and the menu commands do nothing until a later fetch
            // succeeds.
            if (m_Image != null)
            {
                m_Image.Dispose();
                m_Image = null;
            }
            m_isGettingImage = true;
            // Adjustments are made on a copy; m_ImageRectangle is assigned only after all of them.
            Rectangle rect = m_ImageRectangle;
            int left = 0, top = 0, width = 0, height = 0;
            // Native code fills the handle and the visible region; the region is divided by the
            // scale factors below, so it is in snapshot pixels.
            if (!VeerunNativeMethods.MiniMapWindowGetBMP(ref m_HBitMap, ref left, ref top, ref width, ref height))
            {
                return false;
            }
            if (m_HBitMap == IntPtr.Zero)
            {
                m_isGettingImage = false;
                return false;
            }
            try
            {
                m_Image = Image.FromHbitmap(m_HBitMap);
            }
            catch (OutOfMemoryException)
            {
                if (m_Image != null)
                {
                    m_Image.Dispose();
                }
                IStatusBar sbar = ServiceManager.Instance.GetService(typeof(SStatusBar)) as IStatusBar;
                s_isMinimapException = true;
                this.windowManager.GetToolWindow(ToolWindowId.DockableMiniMapWindow).Close();
                sbar.WriteStatus(Resources.MinimapExceptionString, StatusBarMessageImportance.Important, 1000);
                return false;
            }

            // Recording the size also lets Resize start handling events.
            m_ImageOriSize = m_Image.Size;
            if (0.0f >= this.Width || 0.0f >= this.Height)  // just in case
            {
                return false;
            }
            // The scale is taken against the control size, not the picture box. A 1600x1200
            // snapshot in a 400x300 control gives 4 and 4, so a native left of 800 and width of
            // 400 become X 200 and width 100.
            m_scaleX = (float)m_ImageOriSize.Width / (float)this.Width;
            m_scaleY = (float)m_ImageOriSize.Height / (float)this.Height;

            if (rect.X != (int)(left / m_scaleX))
            {
                rect.X = (int)(left / m_scaleX);
            }
            if (rect.Y != (int)(top / m_scaleY))
            {
                rect.Y = (int)(top / m_scaleY);
            }
            if (rect.Height != (int)(height / m_scaleY))
            {
                rect.Height = (int)(height / m_scaleY);
            }
            if (rect.Width != (int)(width / m_scaleX))
            {
                rect.Width = (int)(width / m_scaleX);
            }

            Rectangle drectangle = m_pictureBox.ClientRectangle;
            // A region that truncates to zero, such as width 3 at scale 4, makes the rectangle
            // span the whole picture box on that axis.
            if (rect.Width == 0)
            {
                rect.X = drectangle.X;
                rect.Width = drectangle.Width;
            }
            if (rect.Height == 0)
            {
                rect.Y = drectangle.Y;
                rect.Height = drectangle.Height;
            }
            if (m_ImageRectangle != rect)
            {
                m_ImageRectangle = rect;
            }
            // Stored as the drag origin; MouseUp measures the total offset from here.
            m_OriginePoint.X = m_ImageRectangle.X;
            m_OriginePoint.Y = m_ImageRectangle.Y;
            m_isGettingImage = false;
            return true;
        }

        /// <summary>
        /// A left click outside the rectangle scrolls so the rectangle's center moves to the click
        /// point. With the center at (50,40) and a click at (120,90), the offset is (70,50) before
        /// scaling. Clicks inside belong to dragging and are ignored.
        /// </summary>
        private void pictureBox_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button != MouseButtons.Left)
            {
                return;
            }
            // Get the pictureBox's Point
            Point ptpicture = new Point(me.X, me.Y);
            Point ptimageRectanglecenter = new Point(0, 0);
            // Judge if click in the imageRectangle
            if (IsptInRectangle(ptpicture, m_ImageRectangle))
            {
                return;
            }
            // Get the center point of the ImageRectangle, since we want the user get a benet experience by cursor locate at the center
            GetCenterPoint(m_ImageRectangle, ref ptimageRectanglecenter);
            ScrollTheDetailView(ptpicture.X - ptimageRectanglecenter.X, ptpicture.Y - ptimageRectanglecenter.Y);

        }

        /// <summary>
        /// Moves the rectangle only while the left button is held and the SizeAll cursor marks a
        /// drag. Down at (30,20) and a move to (35,18) move it by (5,-2).
        /// </summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            //record the last point we know.
            this.m_MouseLatestPoint = e.Location;

            // judge if drag and drop, or we need to update to the correct position.
            if (e.Button != MouseButtons.Left || m_pictureBox.Cursor != Cursors.SizeAll)
            {
                return;
            }
            // if the position changed, then we can move this image.
            if (m_MouseDownPoint.X == m_MouseLatestPoint.X && m_MouseDownPoint.Y == m_MouseLatestPoint.Y)
            {
                return;
            }
            MoveTheRectAngle(m_MouseLatestPoint.X - m_MouseDownPoint.X, m_MouseLatestPoint.Y - m_MouseDownPoint.Y);
            m_MouseDownPoint = m_MouseLatestPoint;
            m_isMouseMoveChanged = true;
        }

        private void pictureBox_MouseEnter(object sender, EventArgs e)
        {
            this.m_isMouserON = true;
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            m_isMouserON = false;
        }

        /// <summary>
        /// A left press inside the rectangle starts a drag: the SizeAll cursor set here is the flag
        /// that MouseMove, MouseUp and the fetch methods test.
        /// </summary>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            //right click or middle click can't Draging and Dropping
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Point ptdown = e.Location;
            //judge if we click in the ImageRectangle
            if (IsptInRectangle(ptdown,m_ImageRectangle))
            {
                this.m_MouseDownPoint = ptdown;
                m_pictureBox.Cursor = Cursors.SizeAll;
                m_isMouseMoveChanged = false;
            }
        }

        /// <summary>
        /// Ends the drag and scrolls the detail view by the distance the rectangle travelled since
        /// the last fetch.
        /// </summary>
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || m_pictureBox.Cursor != Cursors.SizeAll)
            {
                return;
            }
            if (m_pictureBox.Cursor == Cursors.SizeAll)
            {
                // The cursor must be reset before ScrollTheDetailView, because the fetch inside it
                // returns false while the cursor is SizeAll.
                m_pictureBox.Cursor = Cursors.Arrow;
            }
            //get the offset
            int ioffsetx = m_ImageRectangle.X - m_OriginePoint.X;
            int ioffsety = m_ImageRectangle.Y - m_OriginePoint.Y;

            //Judge if the pointer never moved when drag and drop, we never change it.
            if (!m_isMouseMoveChanged)
            {
                return;
            }

            ScrollTheDetailView(ioffsetx, ioffsety);
        }

        // move the aRect with the offset ( aiMovex, aiMovex)
        bool MoveTheRectAngle(int aiMovex, int aiMovey)
        {
            // solve the overbound
            if ((m_ImageRectangle.X + aiMovex) <= 2)
            {
                m_ImageRectangle.X = 2;
            }
            else if ((m_ImageRectangle.X + aiMovex) >= (m_pictureBox.ClientRectangle.Width - m_ImageRectangle.Width))
            {
                m_ImageRectangle.X = m_pictureBox.ClientRectangle.Width - m_ImageRectangle.Width;
            }
            else
            {
                m_ImageRectangle.X += (aiMovex);
            }
            //we need seprated the above with this one, because in the title, that part of picture would be hide by the window
            if ((m_ImageRectangle.Y + aiMovey) <= 7)
            {
                m_ImageRectangle.Y = 7;
            }
            else if ((m_ImageRectangle.Y + aiMovey) >= (m_pictureBox.ClientRectangle.Height - m_ImageRectangle.Height))
            {
                m_ImageRectangle.Y = m_pictureBox.ClientRectangle.Height - m_ImageRectangle.Height;
            }
            else
            {
                m_ImageRectangle.Y += (aiMovey);
            }

            //update view
            DrawTheBitmap();
            DrawRectAngle(ref m_ImageRectangle);

            return true;
        }

        /************************************************************************
            Function:   pictureBox_MouseClick
            Returns:    private void
            Arg1:       object sender
            Notes:      RightButton Press to Pop Up Menu
        *************************************************************************/
        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {

            // Only the right button opens the menu, at the click converted to screen coordinates.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            Point pt = this.PointToScreen(new Point(e.X, e.Y));
            RightClictMenu.Show(pt);
        }

        /// <summary>
        /// m_isPrinting blocks refresh while the dialog is open and during printing, and is cleared
        /// on cancel and after printing. A print error is shown, and the controller's OnEndPrint is
        /// then called.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_Image == null)
            {
                return;
            }
            m_isPrinting = true;
            if (printDialog.ShowDialog() != DialogResult.OK)
            {
                m_isPrinting = false;
                return;
            }
            printDialog.Document = printDocument;
            
            try
            {
             printDocument.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Minimap_PrintError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                printDocument.PrintController.OnEndPrint(printDocument, new System.Drawing.Printing.PrintEventArgs());
            }
            
            m_isPrinting = false;
        }

        /// <summary>
        /// Auto-fit scales the image into the margins; otherwise the picture-box size is used,
        /// capped to the margins, so a 192x142 box on 650x900 margins prints at 192x142.
        /// </summary>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                int iPrintWidth = 0;
                int iPrintHeight = 0;
                // The wait cursor is restored to Arrow in the finally block, even if drawing
                // throws.
                Cursor = Cursors.WaitCursor;
                Graphics g = e.Graphics;
                if (m_isPrintingAutoFit)
                {
                    iPrintWidth = e.MarginBounds.Width;
                    // The width fills the margins and the height follows the same factor; if too
                    // tall, both are shrunk to the margin height. A 650 wide margin and a 2000x1000 image give a
                    // factor of 0.325 and a height of 325.
                    float fScaleWidth = (float)iPrintWidth / m_Image.Width;
                    iPrintHeight = (int)(m_Image.Height * fScaleWidth);
                    if (iPrintHeight > e.MarginBounds.Height)
                    {
                        // Too-tall case: with 650x900 margins and a 500x1000 image the factor is
                        // 1.3, giving a height of 1300, so the height becomes 900 and the width
                        // 450.
                        iPrintHeight = e.MarginBounds.Height;
                        iPrintWidth = (int)(m_Image.Width * ((float)iPrintHeight / m_Image.Height));
                    }
                }
                else
                {
                    iPrintWidth = m_pictureBox.Width > e.MarginBounds.Width ? e.MarginBounds.Width : m_pictureBox.Width;
                    iPrintHeight = m_pictureBox.Height > e.MarginBounds.Height ? e.MarginBounds.Height : m_pictureBox.Height;
                }
                g.DrawImage(m_Image, e.MarginBounds.Left, e.MarginBounds.Top, iPrintWidth, iPrintHeight);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Print and PrintPage run inside this call, so clearing the flag afterwards brings back
        /// normal printing for the next plain print.
        /// </summary>
        private void printAutoFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_isPrintingAutoFit = true;
            printToolStripMenuItem_Click(sender, e);
            m_isPrintingAutoFit = false;
        }

        private void copyToClipBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_Image == null)
            {
                return;
            }
            // The bitmap is resized to the picture box's client size, so the copy matches the
            // on-screen size and does not include the red rectangle, which is drawn only on
            // screen.
            Bitmap InteropBitMap = new Bitmap(m_Image, m_pictureBox.ClientRectangle.Width, m_pictureBox.ClientRectangle.Height);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Bitmap, InteropBitMap);
        }

        private void sendByEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_Image == null)
            {
                return;
            }
            // The image is saved in the temp folder under a name taken from resources, handed to
            // native mail code, then deleted. A save failure shows a message and stops; a delete
            // failure is only reported.
            string sPath = System.IO.Path.GetTempPath();
            sPath += Properties.Resources.Minimap_ExtentFileName;
            Bitmap InteropBitMap = new Bitmap(m_Image, m_pictureBox.ClientRectangle.Width, m_pictureBox.ClientRectangle.Height);
            try
            {
                InteropBitMap.Save(sPath);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Minimap_SendMailError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            VeerunNativeMethods.SendMailForMinimap(sPath, Properties.Resources.Minimap_ExtentFileName);

            try
            {
                File.Delete(sPath);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Minimap_SendMailError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// MouseHover carries no position, so the last point recorded by MouseMove decides: the
        /// tooltip is shown over the rectangle and deactivated elsewhere.
        /// </summary>
        private void pictureBox_MouseHover(object sender, EventArgs e)
        {
            //judge if we click in the ImageRectangle
            if (IsptInRectangle(this.m_MouseLatestPoint, m_ImageRectangle))
            {
                this.toolTip.Active = true;
                toolTip.Show(Properties.Resources.Minimap_PictureBoxTooltip, m_pictureBox);
            }
            else
            {
                this.toolTip.Active = false;
            }
        }

        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_Image == null)
            {
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = Properties.Resources.Minimap_SaveDialogFilter;
            sfd.Title = Properties.Resources.Minimap_SaveDialogTitle;
            sfd.ShowDialog();
            // An empty file name, as left by a dialog closed without choosing one, ends the
            // command before anything is written.
            if (string.IsNullOrEmpty(sfd.FileName))
            {
                return;
            }
            // Saved at picture-box size, like the copy and mail commands.
            Bitmap InteropBitMap = new Bitmap(m_Image, m_pictureBox.ClientRectangle.Width, m_pictureBox.ClientRectangle.Height);
            InteropBitMap.Save(sfd.FileName);
            sfd.Dispose();
        }
    }

}
