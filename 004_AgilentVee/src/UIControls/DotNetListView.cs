using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Agilent.Vee.Win32Interop;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.UIControls
{
    public class DotNetListView : ListBox
    {
        private const int WM_CHAR = 0x0102;
        private const int CHAR_CTRL_C = 0x03;
        private const int CHAR_TAB = 0x09;
        private const int CTRL_KEY_LPARAM = 0x0001D000;

        private IntPtr m_viewId;
        private IntPtr m_parentHandle;
        private bool m_isModal;
        private bool m_isReadOnly;
        private int m_lastSelectedIndex;
        private int m_currentHorzExtent;
        private int m_backColorIndex;
        private int m_foreColorIndex;
        private int m_highlightedBackColorIndex;
        private int m_highlightedForeColorIndex;
        private int m_runningBackColorIndex;
        private int m_runningForeColorIndex;
        private Color m_highlightedBackColor;
        private Color m_highlightedForeColor;
        private Color m_runningBackColor;
        private Color m_runningForeColor;

        //----------------------------------------------------------
        //Constructor
        public DotNetListView(IntPtr viewId, IntPtr parentHandle, int left, int top,
                        int width, int height, bool showHScrollBar)
        {
            m_viewId = viewId;
            m_parentHandle = parentHandle;

            m_isModal = false;
            m_isReadOnly = false;
            m_lastSelectedIndex = 0;//0-base
            m_currentHorzExtent = 0;
            m_highlightedBackColor = Color.Empty;
            m_highlightedForeColor = Color.Empty;
            m_runningBackColor = Color.Empty;
            m_runningForeColor = Color.Empty;

            //List box style
            this.BorderStyle = BorderStyle.Fixed3D;
            this.DoubleBuffered = true;
            if (showHScrollBar)
            {
                this.HorizontalScrollbar = true;
            }
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.SelectionMode = SelectionMode.MultiExtended;
            this.IntegralHeight = false;

            SetBounds(left, top, width, height);
            this.ItemHeight = this.Font.Height + 2;

            //Add VeeGetDefaultTransText() to ListView
            this.Items.Add(Marshal.PtrToStringAnsi(VeerunNativeMethods.VeeGetDefaultTransText(m_viewId)));
        }

        //----------------------------------------------------------
        #region Override Window Message and properties
        public int LastHighlightItem
        {
            get
            {
                return m_lastSelectedIndex;
            }
        }

        public int DefaultItemIndex
        {
            get
            {
                // The default item is taken to be the last one, since the constructor adds it as
                // the first and only item and later inserts go before it; an empty list gives -1.
                return (this.Items.Count - 1);
            }
        }

        public IntPtr ParentHandle
        {
            get
            {
                return m_parentHandle;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return m_isReadOnly;
            }
            set
            {
                m_isReadOnly = value;
            }
        }

        public int[] CurrentSelectedItems
        {
            get
            {
                int count = this.SelectedIndices.Count;
                // The array holds one slot more than the selection, and the last slot is set to -1
                // before the copy so callers can find the end without a count; with three selected
                // items it has four entries, the fourth being -1.
                int[] indices = new int[count + 1];
                indices[count] = -1; //Terminate this array with default sentine.
                this.SelectedIndices.CopyTo(indices, 0);
                return indices;
            }
        }

        public Color HighlightedBackColor
        {
            get { return m_highlightedBackColor; }
            set { m_highlightedBackColor = value; }
        }

        public Color HighlightedForeColor
        {
            get { return m_highlightedForeColor; }
            set { m_highlightedForeColor = value; }
        }

        public Color RunningBackColor
        {
            get { return m_runningBackColor; }
            set { m_runningBackColor = value; }
        }

        public Color RunningForeColor
        {
            get { return m_runningForeColor; }
            set { m_runningForeColor = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }

            // Item height follows the font passed with each draw so a font change takes effect on
            // the next paint.
            this.ItemHeight = e.Font.Height + 2;

            //Draw background
            Color BackColor;
            Color ForeColor;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                BackColor = this.HighlightedBackColor;
                ForeColor = this.HighlightedForeColor;
            }
            else
            {
                BackColor = e.BackColor;
                ForeColor = e.ForeColor;
            }

            e.Graphics.FillRectangle(new SolidBrush(BackColor), e.Bounds);

            //Draw string
            SolidBrush drawBrush = new SolidBrush(ForeColor);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, drawBrush, e.Bounds, sf);

            //Calculate the longest item width for item index e.Index
            m_currentHorzExtent = (int)e.Graphics.MeasureString(this.Items[e.Index].ToString(),
                                                                e.Font).Width + 3;
            //Make the richbox scroll to exact offset.
            if (m_currentHorzExtent > this.HorizontalExtent)
            {
                this.HorizontalExtent = m_currentHorzExtent;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            VeerunNativeMethods.veeViewsNotifyWndHandleCreated(m_viewId, this.Handle);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            //Select the last selected item when control regains focus.
            if (SelectedIndex < 0 && m_lastSelectedIndex >= 0 && m_lastSelectedIndex < Items.Count)
            {
                SelectedIndex = m_lastSelectedIndex;
            }
            VeerunNativeMethods.veeViewsNotifyFocusSetTo(m_viewId);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            if (this.SelectedIndices.Count != 0)
            {
                //Record the last highlighted index
                m_lastSelectedIndex = this.SelectedIndices[0];
            }

            this.SelectedItems.Clear();
            VeerunNativeMethods.veeViewsNotifyFocusSetTo(IntPtr.Zero);
        }

        protected override void WndProc(ref Message message)
        {
            // In read-only mode the running colors are reapplied on every message, and most mouse
            // and key input is dropped or passed on so the user cannot change the selection.
            if (ReadOnly)
            {
                this.BackColor = this.RunningBackColor;
                this.ForeColor = this.RunningForeColor;

                //Mouse message translated to VEE control
                switch (message.Msg)
                {
                    case Win32Constants.WM_LBUTTONDOWN:
                    case Win32Constants.WM_RBUTTONUP:
                        DotNetEvent.TranslateOriginAndSendMouseMessage(message, this, m_parentHandle);
                        return;

                    case Win32Constants.WM_KEYDOWN:
                    case Win32Constants.WM_LBUTTONUP:
                    case Win32Constants.WM_LBUTTONDBLCLK:
                    case Win32Constants.WM_MBUTTONDOWN:
                    case Win32Constants.WM_MBUTTONUP:
                    case Win32Constants.WM_MBUTTONDBLCLK:
                    case Win32Constants.WM_RBUTTONDOWN:
                    case Win32Constants.WM_RBUTTONDBLCLK:
                        return;
                }

            }

            // While the host has a modal dialog open, clicks are posted to the parent instead of
            // being handled, unless this control itself is modal.
            if (VeerunNativeMethods.isVeeModalBehavior() && !m_isModal)
            {
                //Grids message shouldn't be handled at all if a modal dialog box is open
                //Post message back to parent Duct handle
                switch (message.Msg)
                {
                    case Win32Constants.WM_LBUTTONDOWN:
                    case Win32Constants.WM_LBUTTONUP:
                    case Win32Constants.WM_LBUTTONDBLCLK:
                    case Win32Constants.WM_MBUTTONDOWN:
                    case Win32Constants.WM_MBUTTONUP:
                    case Win32Constants.WM_MBUTTONDBLCLK:
                    case Win32Constants.WM_RBUTTONDOWN:
                    case Win32Constants.WM_RBUTTONUP:
                    case Win32Constants.WM_RBUTTONDBLCLK:
                        {
                            Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, (int)message.WParam, (int)message.LParam);
                            return;
                        }
                }
            }

            // Ctrl plus left click goes straight to the list box so extended multi-selection still
            // works; it must come before the left button handling further down, which also
            // forwards the click.
            if (message.Msg == Win32Constants.WM_LBUTTONDOWN
                && Win32NativeMethods.GetKeyState(Win32Constants.VK_CONTROL) < 0)
            {
                //Keep ctrl+left_click mouse selection behavior in Vee9.3-
                base.WndProc(ref message);
                return;
            }

            //Swallow the Ctrl+C character
            if (message.Msg == WM_CHAR && (int)message.WParam == CHAR_CTRL_C)
            {
                return;
            }

            //Intercept Tab
            if (message.Msg == WM_CHAR && (int)message.WParam == CHAR_TAB)
            {
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, (int)message.WParam,
                                               (int)message.LParam);
                return;
            }

            //Replicate clip board
            if (message.Msg == Win32Constants.WM_KEYDOWN && Win32NativeMethods.GetKeyState(Win32Constants.VK_CONTROL) < 0)
            {
                switch ((int)message.WParam)
                {
                    case Win32Constants.VK_C:
                    case Win32Constants.VK_X:
                    case Win32Constants.VK_V:
                    case Win32Constants.VK_E:
                    case Win32Constants.VK_F:
                    case Win32Constants.VK_G:
                    case Win32Constants.VK_H:
                    case Win32Constants.VK_W:
                    case Win32Constants.VK_R:
                    case Win32Constants.VK_S:
                    case Win32Constants.VK_T:
                    case Win32Constants.VK_U:
                    case Win32Constants.VK_M:
                    case Win32Constants.VK_N:
                    case Win32Constants.VK_O:
                    case Win32Constants.VK_Y:
                    case Win32Constants.VK_Z:
                    case Win32Constants.VK_UP:
                    case Win32Constants.VK_DOWN:
                        //Forward the Ctrl key and the key itself to the parent.
                        Win32NativeMethods.PostMessage(m_parentHandle, Win32Constants.WM_KEYDOWN, Win32Constants.VK_CONTROL, CTRL_KEY_LPARAM);
                        Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                        break;

                    default:
                        break;
                }

                return;
            }

            if (message.Msg == Win32Constants.WM_KEYDOWN && (int)message.WParam == Win32Constants.VIRTUAL_KEY_DELETE)
            {
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                return;
            }

            if (message.Msg == Win32Constants.WM_KEYDOWN && (int)message.WParam == Win32Constants.VIRTUAL_KEY_INSERT)
            {
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                return;
            }

            //Do not let user to edit in this Execution Control. Help F1 and function keys support
            if (message.Msg == Win32Constants.WM_KEYDOWN && ((int)message.WParam == Win32Constants.VIRTUAL_KEY_F1
                                                             || (int)message.WParam == Win32Constants.VIRTUAL_KEY_F5
                                                             || (int)message.WParam == Win32Constants.VIRTUAL_KEY_F10
                                                             || (int)message.WParam == Win32Constants.VIRTUAL_KEY_F11))
            {
                Win32NativeMethods.SetFocus(m_parentHandle);
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                return;
            }

            //Right button down selects the item under the cursor
            if (message.Msg == Win32Constants.WM_RBUTTONDOWN)
            {
                int item = this.IndexFromPoint(this.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y)));
                if (this.SelectedIndices.Contains(item))
                {
                    return;
                }

                this.SelectedIndices.Clear();
                this.SelectedIndex = item;
                return;
            }

            //Send right button up message to VEE
            if (message.Msg == Win32Constants.WM_RBUTTONUP)
            {
                DotNetEvent.TranslateOriginAndSendMouseMessage(message, this, m_parentHandle);
                return;
            }

            //Handle mouse left button down event
            if (message.Msg == Win32Constants.WM_LBUTTONDOWN && !m_isModal)
            {
                DotNetEvent.TranslateOriginAndSendMouseMessage(message, this, m_parentHandle);
                Win32NativeMethods.SetFocus(this.Handle);
                base.WndProc(ref message);
                return;
            }

            //Handle mouse left button up event
            if (message.Msg == Win32Constants.WM_LBUTTONUP && !m_isModal)
            {
                DotNetEvent.TranslateOriginAndSendMouseMessage(message, this, m_parentHandle);
                base.WndProc(ref message);
                return;
            }

            //Handle mouse double click message
            if (message.Msg == Win32Constants.WM_LBUTTONDBLCLK)
            {
                // Double click is handed to the host to act on the selected line and never reaches
                // the list box.
                VeerunNativeMethods.VeeViewsListViewSelectLine(m_viewId);
                return;
            }

            base.WndProc(ref message);
        }
        #endregion

        #region Public function used in VEE code
        public bool IsMultiSelected()
        {
            return (this.SelectedIndices.Count > 1) ? true : false;
        }

        public void SetFocusToSelf()
        {
            this.Focus();
        }
        #endregion

        #region Function interface to VEE
        /// <summary>
        /// The arguments are palette indices, resolved to colors through the host; the normal back
        /// and fore indices are only applied when the control is not read-only.
        /// </summary>
        public void UpdateColors(int bc, int fc, int hlbc, int hlfc, int runbc, int runfc)
        {
            m_backColorIndex = bc;
            m_foreColorIndex = fc;
            m_highlightedBackColorIndex = hlbc;
            m_highlightedForeColorIndex = hlfc;
            m_runningBackColorIndex = runbc;
            m_runningForeColorIndex = runfc;
            BuildColors();
            this.Refresh();
        }

        public Bitmap RenderToBitmap()
        {
            Bitmap bitmap = new Bitmap(this.Width, this.Height, this.CreateGraphics());
            Rectangle rect = this.Bounds;
            rect.Location = new Point(0, 0);
            this.DrawToBitmap(bitmap, rect);
            return bitmap;
        }

        public void MoveToTopLine()
        {
            if (this.Items.Count <= 0)
            {
                return;
            }

            // Line navigation works only with exactly one selected item.
            if (this.SelectedItems.Count <= 0 || this.SelectedItems.Count > 1)
            {
                return;
            }

            SelectedIndex = 0;
        }

        public void MoveToNextLine()
        {
            if (this.Items.Count <= 0)
            {
                return;
            }

            if (this.SelectedItems.Count <= 0 || this.SelectedItems.Count > 1)
            {
                return;
            }

            if (this.SelectedIndex == this.Items.Count - 1)
            {
                // Stepping past the last item wraps to the first, and stepping before the first
                // wraps to the last.
                SelectedItems.Clear();
                SetSelected(0, true);
                return;
            }

            HighlightAtLine(SelectedIndex + 1);
        }

        public void MoveToPreLine()
        {
            if (this.Items.Count <= 0)
            {
                return;
            }

            if (this.SelectedItems.Count <= 0 || this.SelectedItems.Count > 1)
            {
                return;
            }

            if (this.SelectedIndex == 0)
            {
                SelectedItems.Clear();
                SetSelected(this.Items.Count - 1, true);
                return;
            }
            HighlightAtLine(SelectedIndex - 1);
        }

        public void HighlightAtLine(int line)
        {
            if (line < 0 || line > this.Items.Count - 1)
            {
                return;
            }

            SelectedItems.Clear();
            this.SetSelected(line, true);
        }

        public string GetItemTextAt(int index)
        {
            return this.Items[index].ToString();
        }

        /// <summary>
        /// An out-of-range index is ignored without inserting; the new item gains selection only
        /// while the control has focus.
        /// </summary>
        public void InsertItemAtPos(int index, object strContent)
        {
            try
            {
                this.Items.Insert(index, strContent);
                SelectedItems.Clear();
                if (this.Focused)
                {
                    SelectedIndex = index;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        public void DeleteItemAtIndex(int index)
        {
            try
            {
                this.Items.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Content that is not a string is ignored.
        /// </summary>
        public void EditItemContent(int index, object newContent)
        {
            String tempStr = newContent as String;
            if (tempStr != null)
            {
                this.Items[index] = tempStr;
            }
        }

        public void BuildColors()
        {
            this.HighlightedBackColor = BuildColorOnIndex(m_highlightedBackColorIndex);
            this.HighlightedForeColor = BuildColorOnIndex(m_highlightedForeColorIndex);
            this.RunningBackColor = BuildColorOnIndex(m_runningBackColorIndex);
            this.RunningForeColor = BuildColorOnIndex(m_runningForeColorIndex);

            if (ReadOnly)
            {
                this.BackColor = this.RunningBackColor;
                this.ForeColor = this.RunningForeColor;
            }
            else
            {
                this.BackColor = BuildColorOnIndex(m_backColorIndex);
                this.ForeColor = BuildColorOnIndex(m_foreColorIndex);
            }
        }

        /// <summary>
        /// Builds an opaque color from the red, green and blue the host returns for a palette
        /// index.
        /// </summary>
        private Color BuildColorOnIndex(int index)
        {
            short red, green, blue;

            VeerunNativeMethods.propGetRgbOfColorIndex(index, out red, out green, out blue);
            return Color.FromArgb(red, green, blue);
        }
        #endregion
    }
}
