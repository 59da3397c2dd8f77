using System;
using System.Windows.Forms;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Win32Interop;

namespace Agilent.Vee.UIControls
{
    /// <summary>
    /// DotNetComboBox
    /// It extends the ComboBox class to forward notifications and messages to the native view.
    /// </summary>
    public class DotNetComboBox : ComboBox
    {
        #region Data members
        private const int WM_CHAR = 0x0102;
        private const int VK_TAB = 0x09;
        private IntPtr m_viewId;
        private IntPtr m_parentHandle;
        #endregion

        #region Constructor
        /// <summary>
        /// constructor that takes view id, parent handle, position and size of the UI.  
        /// </summary>
        public DotNetComboBox(IntPtr viewId, IntPtr parentHandle,
                                     int x, int y, int width, int height)
        {
            this.m_viewId = viewId;
            this.m_parentHandle = parentHandle;

            // DropDownList allows no typed text, so the selection always comes from the items.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FlatStyle = FlatStyle.System;
            this.SetBounds(x, y, width, height);
        }
        #endregion

        #region Properties
        public IntPtr ParentHandle
        {
            get
            {
                return this.m_parentHandle;
            }
        }
        #endregion

        #region protected methods
        /// <summary>
        /// pass the information of the combo box onto the backend of Vee code.
        /// </summary>
        protected override void OnDropDown(System.EventArgs e)
        {
            // The native view is notified before base opens the list.
            VeerunNativeMethods.veeViewNofifyEnumFieldOnDropDown(this.m_viewId);
            base.OnDropDown(e);
        }
        /// <summary>
        /// override this function in super class to add customized actions when item is selected.
        /// </summary>
        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // This is null when nothing is selected or the item is not a string. That null is
            // passed on as is.
            string selectedItemValue = this.SelectedItem as string;
            VeerunNativeMethods.veeViewNofifyEnumFieldSelectedValueChanged(
                this.m_viewId, selectedItemValue);
        }
        /// <summary>
        /// override this function in super class to add customized actions when the item gets focus.
        /// </summary>
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            VeerunNativeMethods.veeViewsNotifyFocusSetTo(m_viewId);
        }
        /// <summary>
        /// override this function in super class to add customized actions when the item looses focus.
        /// </summary>
        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            // Zero reports that no view holds focus.
            VeerunNativeMethods.veeViewsNotifyFocusSetTo(IntPtr.Zero);
        }
        /// <summary>
        /// override this function in super class to add customized actions when the handle to the item created.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // This runs on every handle creation, so a recreated handle is reported again.
            VeerunNativeMethods.veeViewsNotifyWndHandleCreated(m_viewId, this.Handle);
        }

        /// <summary>
        /// method to send the mouse message by adding the offset and parents position.
        /// </summary>
        private void TranslateOriginAndSendMouseMessage(System.Windows.Forms.Message message)
        {
            // Moves the mouse coordinates from this control into the parent's space using
            // Location. The offsets are cut to short to match packed 16-bit mouse coordinates.
            // message is a copy, so the caller's LParam is unchanged.
            short offsetX, offsetY; 
            IntPtr lParam;
            System.Drawing.Point location = base.Location;

            offsetX = (short)location.X;
            offsetY = (short)location.Y;
            lParam = VeerunNativeMethods.lParamAddOrigin(offsetX, offsetY, message.LParam);
            message.LParam = lParam;

            Win32NativeMethods.SendMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
        }
        /// <summary>
        /// override this function to customize the message handling.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message message)
        {
            // This is read on every message, before any branch.
            bool isVeeModalBehavior = VeerunNativeMethods.isVeeModalBehavior();
            // The tab is posted to the parent and never reaches base, so the combo itself never
            // handles it.
            if(message.Msg == WM_CHAR &&
                         (int)message.WParam == VK_TAB)
            {
                //Pass tab characters to parent window.
                Win32NativeMethods.PostMessage(m_parentHandle,
                    message.Msg, (int)message.WParam, (int)message.LParam);
            }
            else if(message.Msg == Win32Constants.WM_KEYDOWN && 
                          Win32NativeMethods.GetKeyState((int)Win32Constants.VK_CONTROL) < 0)
            {
                // GetKeyState is negative while Ctrl is held down.
                int keyCode = (int)message.WParam;
                switch (keyCode)
                {
                    // These Ctrl shortcuts go only to the parent, preceded by a Ctrl key-down so
                    // the parent sees the modifier. All other Ctrl keys stay with the combo.
                    case (int)Win32Constants.VK_E:
                    case (int)Win32Constants.VK_F:
                    case (int)Win32Constants.VK_G:
                    case (int)Win32Constants.VK_H:
                    case (int)Win32Constants.VK_M:
                    case (int)Win32Constants.VK_N:
                    case (int)Win32Constants.VK_O:
                    case (int)Win32Constants.VK_R:
                    case (int)Win32Constants.VK_S:
                    case (int)Win32Constants.VK_T:
                    case (int)Win32Constants.VK_U:
                    case (int)Win32Constants.VK_W:
                        //If Ctrl key is combined with other key, 
                        //translate it and send directly to parent window.
                        Win32NativeMethods.PostMessage(m_parentHandle,
                            Win32Constants.WM_KEYDOWN,
                            (int)Win32Constants.VK_CONTROL,
                            0x1D000);
                        Win32NativeMethods.PostMessage(m_parentHandle,
                            message.Msg, message.WParam, message.LParam);
                        break;
                    default:
                        base.WndProc(ref message);
                        break;
                }
            }
            else if(message.Msg == Win32Constants.WM_KEYDOWN)
            {
                // F5 and F1 go only to the parent.
                if ((int)message.WParam == (int)Win32Constants.VIRTUAL_KEY_F5 ||
                    (int)message.WParam == (int)Win32Constants.VIRTUAL_KEY_F1)
                {
                    Win32NativeMethods.PostMessage(m_parentHandle,
                        message.Msg, message.WParam, message.LParam);
                }
                else
                {
                    base.WndProc(ref message);
                }
            }
            else if (message.Msg == Win32Constants.WM_RBUTTONUP ||
                     message.Msg == Win32Constants.WM_RBUTTONDOWN)
            {
                //Pass right mouse events to parent window.
                TranslateOriginAndSendMouseMessage(message);
            }
            else if (message.Msg == Win32Constants.WM_LBUTTONDOWN)
            {
                // Outside modal behavior the click is sent to the parent synchronously first, then
                // focus is taken, and only then does the combo handle it.
                if (!isVeeModalBehavior)
                {
                    TranslateOriginAndSendMouseMessage(message);
                    Win32NativeMethods.SetFocus(Handle);
                    base.WndProc(ref message);
                }
                else
                {
                    base.WndProc(ref message);
                }
            }
            else
            {
                base.WndProc(ref message);
            }
        }
        #endregion
    }
}
