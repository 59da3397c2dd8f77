/*
 * Dialog that hosts one trace edit panel for a single XY trace and titles itself with a resource
 * string plus the trace name read from the engine. OK writes the panel's values to the trace and
 * redraws the display, while Cancel has no handler and writes nothing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Agilent.Vee.UIControls;
using System.Drawing;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Properties;

namespace Agilent.Vee.UIControls
{
    public class DotNetXyTraceEditor : Form
    {

        private Button m_btnOK;
        private Button m_btnCancel;
        DotNetXyTraceEditControl m_trace;
        // These are mostly to pass on to the control.
        IntPtr m_tracePtr;
        IntPtr m_xyDisplayPtr;

        public DotNetXyTraceEditor(IntPtr tracePtr, IntPtr xyDisplayPtr)
        {
            m_tracePtr = tracePtr;
            m_xyDisplayPtr = xyDisplayPtr;
            InitializeComponent();
            m_trace = new DotNetXyTraceEditControl(tracePtr, xyDisplayPtr);
            m_trace.Location = new System.Drawing.Point(10, 10);
            Controls.Add(m_trace);
            this.Text = Resources.DotNetXyTraceEditor_Text + " " + System.Runtime.InteropServices.Marshal.PtrToStringAnsi(VeerunNativeMethods.xyTraceGetName(m_tracePtr));
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotNetXyTraceEditor));
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // DotNetXyTraceEditor
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DotNetXyTraceEditor";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            // Write first, then refresh, so the redraw shows the new values.
            m_trace.UpdateXyTrace();
            m_trace.UpdateXyDisplay();
        }
    }

}
