#region Using directives

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ActiproSoftware.Drawing;
using Agilent.TMFramework.DataAnalysis;

using Agilent.Vee.RunTimeEngine;

using Agilent.Vee.VeerunInterop;

#endregion

namespace Agilent.Vee.ObjectProperties {
	/// <summary>
	/// Grid hosted for one native view: focus changes and handle creation are reported back to that
	/// view by its id.
	/// </summary>
	public class VeePropertyGrid : PropertyGrid {
		nint m_parentVeeView;
		nint m_parentHandle;		// may not be necessary

        public VeePropertyGrid(nint parentHandle, nint viewId) {
            m_parentVeeView = viewId;
            m_parentHandle = parentHandle;

            // this will keep the control double-buffered and get rid of the flicker
            // associated with tiny property grid redraws
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Base handler runs first so the grid's own focus handling is done before the native view
        /// is told it has focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) {
            base.OnGotFocus(e);

            VeerunNativeMethods.veeViewsNotifyFocusSetTo(m_parentVeeView);
        }

        /// <summary>
        /// On losing focus this grid is dropped as the current property grid, then the native side
        /// is told no view has focus by passing a zero id.
        /// </summary>
        protected override unsafe void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);

            VeeProperties.ClearCurrentPropertyGrid(this);

            VeerunNativeMethods.veeViewsNotifyFocusSetTo(System.IntPtr.Zero);
        }

        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);

            // get the window handle of this property grid to determine its associated OS window
            nint hwnd = Handle;
            VeerunNativeMethods.veeViewsNotifyWndHandleCreated(m_parentVeeView, hwnd);
        }
	}
}
