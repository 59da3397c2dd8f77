/*
 * Captures a WinForms TreeView, fully expanded, as one bitmap, and then either prints that bitmap
 * over as many pages as it needs or saves it to a temporary file. Initialize must run first. It
 * saves the tree's border, dock, scroll, selection and size in a TreeViewInfo, removes them so the
 * control can be sized to its content and painted off-screen, and then puts them back. That one
 * cached TreeViewInfo is shared by Print, GetImage and GetImageFilePath. It also holds the print
 * cursor, which the PrintPage handler moves forward after each page. ReleaseResources disposes the
 * captured image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using Agilent.Vee.Win32Interop;

namespace Agilent.Vee.Ide.Services
{
    public class PrintTreeViewUtil
    {
        #region Variables
        private TreeView m_treeView;
        /// <summary>
        /// Cached capture and saved settings. Once this is set, BackupTreeViewInfo returns it as it
        /// is, so later Initialize calls do not capture again.
        /// </summary>
        private TreeViewInfo m_treeViewInfo;
        /// <summary>
        /// The header text and date flag are read by every PrintPage call, but they are cleared
        /// after the first page uses them.
        /// </summary>
        private string m_headerString;
        private string m_savedFilePath;
        private bool m_wantDate;
        #endregion

        #region Constructor

        public PrintTreeViewUtil()
        {
            m_treeView = null;
            m_treeViewInfo = null;
            m_headerString = null;
            m_savedFilePath = null;
            m_wantDate = false;
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Returns null when the tree has no nodes. In that case Print draws nothing and
        /// GetImageFilePath returns null.
        /// </summary>
        public TreeViewInfo Initialize(TreeView treeView)
        {
            // Begin by initializing a TreeView Info object for our selected TreeView
            m_treeView = treeView;
            m_treeViewInfo = TreeViewGetImage(m_treeView);
            return m_treeViewInfo;
        }

        /// <summary>
        /// The header and date are stored in fields because the PrintPage handler reads them there
        /// instead of taking them as arguments. Nothing prints unless the dialog is closed with OK.
        /// </summary>
        public void Print(string headerNote, bool wantDate)
        {
            // a variation on print-based function... hard copies printed here
            m_headerString = headerNote;
            m_wantDate = wantDate;

            PrintDialog pd = new PrintDialog();
            PrintDocument pdoc = new PrintDocument();
            pdoc.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
            pd.Document = pdoc;

            DialogResult result = pd.ShowDialog();
            if (result == DialogResult.OK)
            {
                pdoc.Print();
                // Puts back the saved border, dock, scroll, selection and size. The print cursor
                // in m_treeViewInfo is left wherever the last page put it.
                ResetTreeViewInfo();
            }
        }

        public Image GetImage()
        {
            return m_treeViewInfo.TreeViewImage;
        }

        /// <summary>
        /// Path.GetTempFileName creates a new empty file on every call. The path is kept in
        /// SavedFilePath even when there is no capture and null is returned.
        /// </summary>
        public string GetImageFilePath()
        {
            // Create image file of the output that can be used by Hyper Text Mark-up Lang.
            // must be of an appropriate graphical format
            m_savedFilePath  = Path.GetTempFileName();
            if (m_treeViewInfo != null)
            {
                m_treeViewInfo.TreeViewImage.Save(m_savedFilePath);
                return m_savedFilePath;
            }
            else
                return null;
        }

        public string SavedFilePath
        {
            get { return m_savedFilePath; }
        }

        /// <summary>
        /// Disposes only the image. m_treeViewInfo stays set, so later calls still find the cached
        /// object.
        /// </summary>
        public void ReleaseResources()
        {
            if (m_treeViewInfo != null)
                m_treeViewInfo.Dispose();
        }
        #endregion
        
        /// <summary>
        /// Each call draws one slice of the captured image, starting at PrintLastPosition and at a
        /// 1:1 pixel size. Slices go left to right across the image, then on to the next band down.
        /// e.HasMorePages tells the print system to call this handler again.
        /// </summary>
        private void printDocument_PrintPage(Object sender, PrintPageEventArgs e)
        {
            if (m_treeViewInfo == null)
                return;

            if (m_treeViewInfo.TreeViewImage == null)
                return;

            Image pageImage = m_treeViewInfo.TreeViewImage;
            Graphics formGraphics = e.Graphics;
            Rectangle sourceRectangle = new Rectangle(m_treeViewInfo.PrintLastPosition, e.MarginBounds.Size);

            Rectangle destinationRectangle = e.MarginBounds;
            // On the first page, the date and then the header are stacked at the top margin, and
            // the image slice is pushed down below them.
            if (m_wantDate || (!string.IsNullOrEmpty(m_headerString)))
            {
                Brush textBrush = Brushes.Black;
                System.Drawing.Font textFont = new System.Drawing.Font("Times New Roman", 14);
                PointF point = new PointF((float)destinationRectangle.Left,
                                    (float)destinationRectangle.Top);
                int pageTop = e.MarginBounds.Top;
                if (m_wantDate)
                {
                    formGraphics.DrawString(DateTime.Now.ToString(), textFont, textBrush, point);
                    // Each text line moves the point down by the font size plus 4. With both lines
                    // and Top=100, point.Y goes 100, then 118, then 136.
                    point = new PointF(destinationRectangle.Left,
                        (int)(point.Y + textFont.Size + 4));
                }

                if (!string.IsNullOrEmpty(m_headerString))
                {
                    formGraphics.DrawString(m_headerString, textFont, textBrush, point);
                    point = new PointF((float)destinationRectangle.Left, point.Y + textFont.Size + 4);
                }

                // Continuing the example with Bottom=1000: the source height becomes 1000-136=864,
                // and the destination starts at 100+(136-100+8)=144 with height 900-44=856.
                sourceRectangle = new Rectangle(m_treeViewInfo.PrintLastPosition,
                                        new Size(e.MarginBounds.Width, e.MarginBounds.Bottom - (int)point.Y));
                destinationRectangle = new Rectangle(e.MarginBounds.X, e.MarginBounds.Y + ((int)point.Y - pageTop + 8),
                    e.MarginBounds.Width, e.MarginBounds.Height - ((int)point.Y - pageTop + 8));

                // Print to one page only
                m_headerString = null;
                // Clearing these fields means later pages in the same job take the plain path with
                // full margin-sized slices.
                m_wantDate = false;
            }

            // No half nodes
            if (sourceRectangle.Height % m_treeViewInfo.TreeViewNodeHeight > 0)
                sourceRectangle.Height -= sourceRectangle.Height % m_treeViewInfo.TreeViewNodeHeight;

            // Example of the trim: with node height 20 and slice height 864, 864%20=4, so the
            // height becomes 860 and the next band starts on a node boundary.
            formGraphics.DrawImage(pageImage, destinationRectangle, sourceRectangle, GraphicsUnit.Pixel);

            // More pages remain while the image, minus the scrollbar sizes saved in
            // BackupTreeViewInfo, reaches below or to the right of the slice just drawn.
            if ((pageImage.Height - m_treeViewInfo.ScrollBarHeight) > sourceRectangle.Bottom || (pageImage.Width - m_treeViewInfo.ScrollBarWidth) > sourceRectangle.Right)
                e.HasMorePages = true;

            // Example: image width 1500, slice width 700, no scrollbar. X goes 0, then 700, then
            // 1400. After the third slice, its right edge of 2100 is not below 1500, so X goes
            // back to 0 and Y moves down by the slice height.
            if (sourceRectangle.Right < (pageImage.Width - m_treeViewInfo.ScrollBarWidth))
            {
                m_treeViewInfo.LastPositionX += sourceRectangle.Width;
            }
            else
            {
                m_treeViewInfo.LastPositionX = 0;
                m_treeViewInfo.LastPositionY += sourceRectangle.Height;
            }
        }

        /// <summary>
        /// Returns null for an empty tree, or the cached info if there is one. Otherwise it saves
        /// the settings it is about to change. The scrollbar sizes are taken as outer size minus
        /// client size. Undocking and turning off scrolling let the later resize take effect, and
        /// clearing the selection keeps the highlight out of the capture.
        /// </summary>
        private TreeViewInfo BackupTreeViewInfo(TreeView treeView)
        {
            if (treeView.Nodes.Count == 0)
                return null;

            if (m_treeViewInfo != null)
                return m_treeViewInfo;

            m_treeViewInfo = new TreeViewInfo();
            m_treeViewInfo.ScrollBarWidth = treeView.Width - treeView.ClientSize.Width;
            m_treeViewInfo.ScrollBarHeight = treeView.Height - treeView.ClientSize.Height;
            m_treeViewInfo.TreeViewBorderStyle = treeView.BorderStyle;
            m_treeViewInfo.TreeViewDockStyle = treeView.Dock;
            // AutoScroll is saved only when the parent is a UserControl. ResetTreeViewInfo uses
            // the same test before putting it back.
            if (treeView.Parent is UserControl)
                m_treeViewInfo.ParentScrollable = ((UserControl)treeView.Parent).AutoScroll;
            m_treeViewInfo.TreeViewScrollable = treeView.Scrollable;
            m_treeViewInfo.TreeViewSelectedTreeNode = treeView.SelectedNode;
            m_treeViewInfo.TreeViewSize = treeView.Size;
            // The first node's height is used as the row height when page slices are trimmed. The
            // earlier Nodes.Count check makes sure Nodes[0] exists.
            m_treeViewInfo.TreeViewNodeHeight = treeView.Nodes[0].Bounds.Height;
            treeView.BorderStyle = BorderStyle.None;
            treeView.Dock = DockStyle.None;
            treeView.Scrollable = false;
            treeView.SelectedNode = null;

            return m_treeViewInfo;
        }

        /// <summary>
        /// Needs both m_treeView and m_treeViewInfo to be set, which is the case only after
        /// Initialize found at least one node.
        /// </summary>
        private void ResetTreeViewInfo()
        {
            m_treeView.BorderStyle = m_treeViewInfo.TreeViewBorderStyle;
            m_treeView.Dock = m_treeViewInfo.TreeViewDockStyle;
            if (m_treeView.Parent is UserControl)
                ((UserControl)m_treeView.Parent).AutoScroll = m_treeViewInfo.ParentScrollable;
            m_treeView.Scrollable = m_treeViewInfo.TreeViewScrollable;
            m_treeView.SelectedNode = m_treeViewInfo.TreeViewSelectedTreeNode;
            m_treeView.Size = m_treeViewInfo.TreeViewSize;
        }

        /// <summary>
        /// Measures the expanded tree and then has the control paint itself into a bitmap of that
        /// size. Example: three visible nodes 16 high with right edges 120, 180 and 150 give a
        /// 180x48 image.
        /// </summary>
        private TreeViewInfo TreeViewGetImage(TreeView treeView)
        {
            TreeViewInfo info = BackupTreeViewInfo(treeView);

            if (info == null)
                return null;

            if (treeView.Nodes.Count == 0)
                return info;

            if (info.TreeViewImage != null)
                return info;
            IntPtr windowDc = IntPtr.Zero;
            IntPtr bitmapPtr = IntPtr.Zero;
            Image pageImage = null;
            Graphics imgGraphics = null;
            Brush imgBrush = new SolidBrush(Color.White);

            TreeNode treeNode = null;
            // ExpandAll makes NextVisibleNode walk every node. EnsureVisible on the first node
            // puts the top of the tree in view before the node bounds are measured.
            treeView.ExpandAll();
            treeNode = treeView.Nodes[0];
            treeNode.EnsureVisible();
            int width = treeNode.Bounds.Right;
            int height = treeNode.Bounds.Height;
            for (treeNode = treeNode.NextVisibleNode; treeNode != null; treeNode = treeNode.NextVisibleNode)
            {
                height += treeNode.Bounds.Height;
                if (treeNode.Bounds.Right > width)
                    width = treeNode.Bounds.Right;
            }
            treeView.Size = new Size(width, height);

            try
            {
                // The screen DC is used only to make a bitmap that matches the display's format.
                // It is released once painting is done.
                windowDc = Win32NativeMethods.GetDC(IntPtr.Zero);
                bitmapPtr = Win32NativeMethods.CreateCompatibleBitmap(windowDc, width, height);
                pageImage = Image.FromHbitmap(bitmapPtr);
                imgGraphics = Graphics.FromImage(pageImage);
                // The control is asked to paint into the image's device context. The HDC has to be
                // released before GDI+ uses imgGraphics again.
                IntPtr imgHdc = imgGraphics.GetHdc();
                Win32NativeMethods.SendMessage(treeView.Handle, 0x0318, imgHdc, (IntPtr)0x016);
                imgGraphics.ReleaseHdc(imgHdc);
                Win32NativeMethods.ReleaseDC(IntPtr.Zero, windowDc);
                imgGraphics.DrawImage(pageImage, new Point(0, 0));
                info.TreeViewImage = pageImage;
            }
            finally
            {
                imgBrush.Dispose();
                // Image.FromHbitmap made its own copy, so the bitmap handle is freed here.
                Win32NativeMethods.DeleteObject(bitmapPtr);
                imgGraphics.Dispose();
                // Runs in finally, so the visible control gets its settings and size back even if
                // the capture throws.
                this.ResetTreeViewInfo();
            }
            return info;
        }
    }

    /// <summary>
    /// Holds one tree's saved display settings, its captured image and the print cursor used across
    /// pages.
    /// </summary>
    public class TreeViewInfo
    {
        #region Constructor

        public TreeViewInfo()
        {
            m_scrollBarWidth = 0;
            m_scrollBarHeight = 0;
            m_treeViewNodeHeight = 0;
            m_treeViewSize = new Size(0, 0);
            m_treeViewBorderStyle = BorderStyle.None;
            m_treeViewScrollable = false;
            m_parentScrollable = false;
            m_treeViewSelectedTreeNode = null;
            m_treeViewDockStyle = DockStyle.None;
            m_treeViewImage = null;
            m_lastPosition = new System.Drawing.Point(0, 0);
        }

        #endregion

        /// <summary>
        /// Disposes only the image, which must already be set.
        /// </summary>
        public void Dispose()
        {
            m_treeViewImage.Dispose();
        }

        #region Properties

        public int ScrollBarWidth
        {
            get { return m_scrollBarWidth; }
            set { m_scrollBarWidth = value; }
        }

        public int ScrollBarHeight
        {
            get { return m_scrollBarHeight; }
            set { m_scrollBarHeight = value; }
        }

        public int TreeViewNodeHeight
        {
            get { return m_treeViewNodeHeight; }
            set { m_treeViewNodeHeight = value; }
        }

        public Size TreeViewSize
        {
            get { return m_treeViewSize; }
            set { m_treeViewSize = value; }
        }

        public BorderStyle TreeViewBorderStyle
        {
            get { return m_treeViewBorderStyle; }
            set { m_treeViewBorderStyle = value; }
        }

        public bool TreeViewScrollable
        {
            get { return m_treeViewScrollable; }
            set { m_treeViewScrollable = value; }
        }

        public bool ParentScrollable
        {
            get { return m_parentScrollable; }
            set { m_parentScrollable = value; }
        }

        public TreeNode TreeViewSelectedTreeNode
        {
            get { return m_treeViewSelectedTreeNode; }
            set { m_treeViewSelectedTreeNode = value; }
        }

        public DockStyle TreeViewDockStyle
        {
            get { return m_treeViewDockStyle; }
            set { m_treeViewDockStyle = value; }
        }

        public Image TreeViewImage
        {
            get { return m_treeViewImage; }
            set { m_treeViewImage = value; }
        }

        public System.Drawing.Point PrintLastPosition
        {
            get { return m_lastPosition; }
            set { m_lastPosition = value; }
        }

        /// <summary>
        /// These change m_lastPosition in place. That works because it is a field; a Point struct
        /// returned by PrintLastPosition would be a copy.
        /// </summary>
        public int LastPositionX
        {
            get { return m_lastPosition.X; }
            set { m_lastPosition.X = value; }
        }

        public int LastPositionY
        {
            get { return m_lastPosition.Y; }
            set { m_lastPosition.Y = value; }
        }

        #endregion

        #region Variables

        private int m_scrollBarWidth;
        private int m_scrollBarHeight;
        private int m_treeViewNodeHeight;
        private Size m_treeViewSize;
        private BorderStyle m_treeViewBorderStyle;
        private bool m_treeViewScrollable;
        private bool m_parentScrollable;
        private TreeNode m_treeViewSelectedTreeNode;
        private DockStyle m_treeViewDockStyle;
        private Image m_treeViewImage;
        private Point m_lastPosition;
        #endregion
    }
}
