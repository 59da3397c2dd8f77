using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide
{
    // DispDriverSite
    //
    // A simple wrapper control to make DispDrivers subordinated to AgilentVee 
    // application window.  In this case, dispSite is exhibited to DispDriverSite 
    // first level descendant and dispApp is exhibited to AgilentVee by 
    // PointDispDriverToVeeAppWindow.

    public class DispDriverSite : System.Windows.Forms.Control
    {
        private bool   _isDispDriverHwndSet;
        private System.ComponentModel.IContainer components;

        public DispDriverSite() : base()
        {
            InitializeComponent();
            this.Text = "DispDriverSite";
            this.BackColor = SystemColors.AppWorkspace;
        }

        /// <summary>
        /// Until the native driver reports that its window handle is set, every message gets only
        /// default handling. The check is repeated on each message until it succeeds.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!_isDispDriverHwndSet)
	        {
                // Repeatedly try to pursuade
                // DispDriverSite to link with AgilentVee's AppWindow 
                // until DispDriver is linked with ScrollerApp successfully.
                //
		        _isDispDriverHwndSet = VeerunNativeMethods.dispDriverIsHwndSet();
                base.WndProc(ref m);

                return;
            }
            
            // WM_CLOSE arriving while the control is hidden bypasses the driver.
            if (m.Msg == 0x0010 && !this.Visible)
	        {
                base.WndProc(ref m);

                return;
            }

            // The driver sees the message first. A zero return means it did not handle the
            // message, so default processing follows.
            if (VeerunNativeMethods.dispDriverWndProc(this.Handle, m.Msg, 
                m.WParam, m.LParam) == 0)
	        {
                base.WndProc(ref m);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Remove spec of WS_CLIPCHILDREN ("child windows should not
                // be overlapped" means that the window has no window anchored 
                // underneath it -- which makes the window  unable to be inited 
                // or finalize itself without garbaging).
                //
                const int WS_CLIPCHILDREN = 0x02000000;

                CreateParams createParams = base.CreateParams;

                // Only WS_CLIPCHILDREN is cleared. All other styles from the base control are
                // kept.
                createParams.Style &= ~WS_CLIPCHILDREN;

                return createParams;
            }
        }

	#region Component Designer generated code
	/// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from the finalizer
            // path.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
	#endregion
    }
}
