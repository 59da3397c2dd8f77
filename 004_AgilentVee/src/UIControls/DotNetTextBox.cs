using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.Runtime.CompilerServices;
using Agilent.Vee.Win32Interop;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.UIControls
{
    public class DotNetTextBox : RichTextBox
    {
        private const int WM_SETTEXT = 0x000C;
        private const int WM_CHAR = 0x0102;
        private const int CHAR_TAB = 0x09;
        private const int CHAR_ESC = 0x1B;
        private const int EM_STOPGROUPTYPING = 0x0458;
        private const int TM_MULTILEVELUNDO = 0x08;
        private const int CTRL_KEY_LPARAM = 0x0001D000;

        private IntPtr m_viewId;
        private IntPtr m_parentHandle; //VEE Duct
        private bool m_textOnly; //true - textCheckBox is checked in VEE
        private bool m_isModal; //True - dialog panel/Edit control, false - Duct
        private bool m_isOldStyle; //embedded in schematic window(true) or in forms(false)
        private bool m_ignoreInput;

        public DotNetTextBox(IntPtr viewId, IntPtr parentHandle, int left, int top, int width, int height,
            bool showHScrollBar, bool textOnly, bool isModal, bool ignoreInput)
        {
            m_viewId = viewId;
            m_parentHandle = parentHandle;
            m_textOnly = textOnly;

            Multiline = true;
            if (textOnly)
            {
                WordWrap = false;
            }
            BorderStyle = BorderStyle.Fixed3D;
            if (showHScrollBar)
            {
                ScrollBars = RichTextBoxScrollBars.Both;
            }
            else
            {
                ScrollBars = RichTextBoxScrollBars.Vertical;
            }
            if (textOnly)
            {
                DetectUrls = false;
            }
            AutoSize = false;
            m_isModal = isModal;
            m_isOldStyle = false;
            m_ignoreInput = ignoreInput;

            SetBounds(left, top, width, height);

            //Clear the window text so that the text mode can be changed.
            Win32NativeMethods.SendMessage(this.Handle, WM_SETTEXT, (IntPtr)0, (IntPtr)0);
            if (textOnly)
            {
                Win32NativeMethods.SendMessage(this.Handle, Win32Constants.EM_SETTEXTMODE, (IntPtr)Win32Constants.TM_PLAINTEXT, (IntPtr)0);
            }

            //Enable multi-level undo
            Win32NativeMethods.SendMessage(this.Handle, Win32Constants.EM_SETTEXTMODE, (IntPtr)TM_MULTILEVELUNDO, (IntPtr)0);

        }

        #region override Window Messages and properties
        /// <summary>
        /// Text is read through the window text rather than the base property.
        /// </summary>
        public override string Text
        {
            get
            {
                // Before the handle exists (Mono asks for the text while it builds the control) and
                // where the window holds no text of its own (Mono's), the control's own text is read.
                int str_length = IsHandleCreated ? Win32NativeMethods.GetWindowTextLength(this.Handle) : 0;
                if (str_length == 0)
                {
                    return base.Text;
                }
                StringBuilder text = new StringBuilder(str_length + 1);
                Win32NativeMethods.GetWindowText(this.Handle, text, str_length + 1);
                return text.ToString();
            }
        }

        /// <summary>
        /// Splits on newline and strips a trailing carriage return; empty lines are dropped, so
        /// "a\r\n\r\nb" gives two lines, not three.
        /// </summary>
        public string[] Lines
        {
            get
            {
                string tempStr = this.Text;
                char[] delimiterChars = { '\n' };
                string[] splitString = tempStr.Split(delimiterChars);
                ArrayList strArr = new ArrayList();
                int size = splitString.Length;
                for (int i = 0; i < size; i++)
                {
                    int tempLength = splitString[i].Length;
                    if (tempLength > 0)
                    {
                        if (splitString[i][tempLength - 1] == '\r')
                        {
                            splitString[i] = splitString[i].Remove(tempLength - 1, 1);
                        }
                        strArr.Add(splitString[i]);
                    }
                }
                string[] returnStrArr = new string[strArr.Count];
                for (int j = 0; j < strArr.Count; j++)
                {
                    returnStrArr[j] = (String)strArr[j];
                }

                return returnStrArr;
            }
        }

        /// <summary>
        /// When input is ignored the control stays read-only, whatever value is assigned.
        /// </summary>
        public new bool ReadOnly
        {
            set
            {
                bool bFlag = value;
                if (!bFlag && m_ignoreInput)
                {
                    bFlag = true;
                }

                base.ReadOnly = bFlag;
            }
        }

        public bool TextOnly
        {
            get { return m_textOnly; }
        }

        public bool IsModal
        {
            get { return m_isModal; }
        }

        public bool IsOldStyle
        {
            get { return m_isOldStyle; }
            set { m_isOldStyle = value; }
        }

        public IntPtr ParentHandle
        {
            get { return m_parentHandle; }
        }

        public bool IgnoreInput
        {
            get
            {
                return m_ignoreInput;
            }
        }
        //Handle printing mesage event
        public void FormatRange(RECT rc, IntPtr hdc, int charFrom, int charTo)
        {
            int VERTRES = Win32NativeMethods.GetDeviceCaps(hdc, Win32Constants.VERTRES);
            int HORZRES = Win32NativeMethods.GetDeviceCaps(hdc, Win32Constants.HORZRES);
            int LOGPIXELSX = Win32NativeMethods.GetDeviceCaps(hdc, Win32Constants.LOGPIXELSX);
            int LOGPIXELSY = Win32NativeMethods.GetDeviceCaps(hdc, Win32Constants.LOGPIXELSY);

            RECT marginRec;
            marginRec = new RECT();
            marginRec.CopyFrom(rc);
            Win32NativeMethods.LPtoDP(hdc, ref marginRec, 2);

            int mode = Win32NativeMethods.GetMapMode(hdc);
            Win32NativeMethods.SetMapMode(hdc, Win32Constants.MM_TEXT);

            FORMATRANGE fr;
            fr = new FORMATRANGE();
            fr.hdc = fr.hdcTarget = hdc;
            fr.rcPage.left = fr.rcPage.top = 0;
            fr.rcPage.right = Win32NativeMethods.MulDiv(HORZRES, Win32Constants.TWIP_UNIT_DIVISOR_PER_INCH, LOGPIXELSX);
            fr.rcPage.bottom = Win32NativeMethods.MulDiv(VERTRES, Win32Constants.TWIP_UNIT_DIVISOR_PER_INCH, LOGPIXELSY);
            fr.rc.left = Win32NativeMethods.MulDiv(marginRec.left + 1, Win32Constants.TWIP_UNIT_DIVISOR_PER_INCH, LOGPIXELSX);
            fr.rc.top = Win32NativeMethods.MulDiv(marginRec.top + 1, Win32Constants.TWIP_UNIT_DIVISOR_PER_INCH, LOGPIXELSY);
            fr.rc.right = Win32NativeMethods.MulDiv(marginRec.right + 1, Win32Constants.TWIP_UNIT_DIVISOR_PER_INCH, LOGPIXELSX);
            fr.rc.bottom = Win32NativeMethods.MulDiv(marginRec.bottom + 1, Win32Constants.TWIP_UNIT_DIVISOR_PER_INCH, LOGPIXELSY);
            fr.chrg.cpMin = charFrom;
            fr.chrg.cpMax = charTo;

            Win32NativeMethods.SendMessage(this.Handle, Win32Constants.EM_FORMATRANGE, 1, ref fr);
            Win32NativeMethods.SetMapMode(hdc, mode);
        }

        /// <summary>
        /// Sending EM_FORMATRANGE with a null range lets the control release its cached formatting
        /// after printing.
        /// </summary>
        public void FormatRangeDone()
        {
            Win32NativeMethods.SendMessage(this.Handle, Win32Constants.EM_FORMATRANGE, (IntPtr)0, (IntPtr)0);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Return, punctuation and '=' end the current undo group, so each is its own undo
            // step.
            if ((e.KeyData & Keys.Return) == Keys.Return)
            {
                Win32NativeMethods.SendMessage(this.Handle, EM_STOPGROUPTYPING, (IntPtr)0, (IntPtr)0);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (Char.IsPunctuation(e.KeyChar) || e.KeyChar == (char)61)
            {
                //'='
                Win32NativeMethods.SendMessage(this.Handle, EM_STOPGROUPTYPING, (IntPtr)0, (IntPtr)0);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            VeerunNativeMethods.veeViewsNotifyFocusSetTo(m_viewId);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            VeerunNativeMethods.veeViewsNotifyFocusSetTo(IntPtr.Zero);
            // Leaving the control writes the edited text back to the host model.
            UpdateVEEModel();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            VeerunNativeMethods.veeViewsNotifyWndHandleCreated(m_viewId, this.Handle);
        }

        protected override void OnLinkClicked(LinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.LinkText);
        }

        protected override void WndProc(ref Message message)
        {
            // While the host has a modal dialog open, clicks are posted to the parent unless this
            // control is modal.
            if (VeerunNativeMethods.isVeeModalBehavior() && !IsModal)
            {
                //TextComponent message shouldn't be handled at all if a dialog box
                //is open.  Post messages to parent window instead.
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

            // Tab and Escape characters go to the parent and never insert text.
            if (message.Msg == WM_CHAR && ((int)message.WParam == CHAR_TAB ||
                                           (int)message.WParam == CHAR_ESC))
            {
                /* SC00605590
                 * Ignore TAB key to avoid extra white space when in text mode
                   Ignore ESC key since it does not do anyting for text editing
                 */
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, (int)message.WParam, (int)message.LParam);
                return;


            }

            //Forward commands that are not handled by .NET RichBoxText control to win32.
            //Ctrl+E,F,G,H,M,N,O,R,S,T,U,W
            if (message.Msg == Win32Constants.WM_KEYDOWN && Win32NativeMethods.GetKeyState(Win32Constants.VK_CONTROL) < 0)
            {
                switch ((int)message.WParam)
                {
                    case Win32Constants.VIRTUAL_KEY_E:
                    case Win32Constants.VIRTUAL_KEY_F:
                    case Win32Constants.VIRTUAL_KEY_G:
                    case Win32Constants.VIRTUAL_KEY_H:
                    case Win32Constants.VK_M:
                    case Win32Constants.VK_N:
                    case Win32Constants.VK_O:
                    case Win32Constants.VIRTUAL_KEY_R:
                    case Win32Constants.VIRTUAL_KEY_S:
                    case Win32Constants.VIRTUAL_KEY_T:
                    case Win32Constants.VIRTUAL_KEY_U:
                    case Win32Constants.VK_W:
                        //Window set to active so that TAB key works.
                        Win32NativeMethods.SetFocus(m_parentHandle);
                        Win32NativeMethods.PostMessage(m_parentHandle, Win32Constants.WM_KEYDOWN, Win32Constants.VK_CONTROL, CTRL_KEY_LPARAM);
                        Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                        return;
                    default:
                        base.WndProc(ref message);
                        return;
                }
            }

            //Do not let user to edit in this Execution Control. Help F1 and 'F5' support
            if (message.Msg == Win32Constants.WM_KEYDOWN && ((int)message.WParam == Win32Constants.VIRTUAL_KEY_F5 ||
                                                            (int)message.WParam == Win32Constants.VIRTUAL_KEY_F1))
            {
                //Window set to active so that TAB key works.
                Win32NativeMethods.SetFocus(m_parentHandle);
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                return;
            }

            //Let escape release the keyboard focus
            if (message.Msg == Win32Constants.WM_KEYDOWN && (int)message.WParam == Win32Constants.VIRTUAL_KEY_ESCAPE)
            {
                // Escape clears keyboard focus before the rich text box sees the key.
                Win32NativeMethods.SetFocus(IntPtr.Zero);
                base.WndProc(ref message);
                return;
            }

            //Handle right mouse button click
            if (message.Msg == Win32Constants.WM_RBUTTONDOWN || message.Msg == Win32Constants.WM_RBUTTONUP)
            {
                DotNetEvent.TranslateOriginAndSendMouseMessage(message, this, m_parentHandle);
                return;
            }

            //Handle mouse down message
            if (message.Msg == Win32Constants.WM_LBUTTONDOWN && IsModal == false)
            {
                DotNetEvent.TranslateOriginAndSendMouseMessage(message, this, m_parentHandle);
                Win32NativeMethods.SetFocus(this.Handle);
                base.WndProc(ref message);
                return;
            }

            //Handle mouse up message
            if (message.Msg == Win32Constants.WM_LBUTTONUP && IsModal == false)
            {
                DotNetEvent.TranslateOriginAndSendMouseMessage(message, this, m_parentHandle);
                base.WndProc(ref message);
                return;
            }

            base.WndProc(ref message);
        }
        #endregion

        //Synchornize data in RichtextBox with C memory strings.
        public void UpdateVEEModel()
        {
            if (base.ReadOnly)
            {
                return;
            }

            try
            {
                // Plain text is sent line by line after the model is reset, then accepted as a
                // whole; rich text goes over as one RTF string at index 0.
                if (TextOnly)
                {
                    string[] strArr = Lines;
                    int length = strArr.Length;
                    VeerunNativeMethods.veeViewsMakeModelZEA(m_viewId);
                    for (int i = 0; i < length; i++)
                    {
                        VeerunNativeMethods.veeViewsSetStrDotNet(m_viewId, strArr[i], i);
                    }
                    VeerunNativeMethods.veeViewsDoFullAcceptDotNet(m_viewId);
                }
                else
                {
                    string tempStr = Rtf;
                    VeerunNativeMethods.veeViewsSetStrDotNet(m_viewId, tempStr, 0);
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// In text mode Tab moves the caret to the start of the next line, and on the last line it
        /// returns the caret to 0 and passes the Tab to the parent.
        /// </summary>
        protected void HandleTab(Message message)
        {
            if (!TextOnly)
            {
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                return;
            }

            string[] strs = Lines;
            if (strs == null || strs.Length <= 0)
            {
                //Forward on to the Panel.
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
            }
            else
            {
                int index = 0;
                for (int i = 0; i < strs.Length; i++)
                {
                    //Don't add extra end of line to length
                    if (strs[i] != null)
                    {
                        index += (strs[i].Length + i);
                    }
                    if (this.SelectionStart < index)
                    {
                        SelectionStart = index + 1;
                        if (i == (strs.Length - 1))
                        {
                            SelectionStart = 0;
                            Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                        }
                        return;
                    }
                }
            }


        }
    }
}
