/*
 * Dialog that lists every trace of one XY display and edits them one at a time through a single
 * shared trace edit panel. The trace pointers are fetched from the engine once, and the list box
 * selection decides which trace the panel targets. Changing the selection saves the panel's values
 * for the trace being left into a per-trace cache and restores cached values for the next one, so
 * edits to several traces survive navigation. On OK every cached trace is written to the engine,
 * then the panel writes the trace it shows and the display is redrawn; in read-only mode the panel
 * is disabled and OK writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Agilent.Vee.UIControls;
using System.Drawing;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectProperties;

namespace Agilent.Vee.UIControls
{
    // <summary>
    // List of xy traces, select one to bring up that trace's panel to change it
    // </summary>
    public class DotNetXyTracesEditor : Form
    {
        private ListBox m_lstbxTraces;
        private GroupBox m_grpbxTraceProperties;

        private Button m_btnOK;
        private Button m_btnCancel;
        DotNetXyTraceEditControl m_trace;
        IntPtr m_xyDisplayPtr;
        int m_numOfTraces;
        IntPtr[] m_tracesPtrs;
        /// <summary>
        /// Parallel to m_tracesPtrs; a null entry means nothing is cached for that trace, and OK
        /// skips it.
        /// </summary>
        TraceProperty[] m_tracesProperties;
        /// <summary>
        /// At the start of the selection handler this still holds the trace being left, which is
        /// why it is read before being updated.
        /// </summary>
        int m_selectedTrace;
        bool m_readOnly;

        // <summary>
        // Keeps track trace name, scale, color, line type and point type
        // </summary>
        private class TraceProperty
        {
            string m_name;
            int m_scaleIndex;
            int m_colorIndex;
            int m_lineTypeIndex;
            int m_pointTypeIndex;

            public string TraceName
            {
                get { return m_name; }
                set { m_name = value; }
            }
            public int IndexOfScale
            {
                get { return m_scaleIndex; }
                set { m_scaleIndex = value; }
            }
            public int IndexOfColor
            {
                get { return m_colorIndex; }
                set { m_colorIndex = value; }
            }
            public int IndexOfLineType
            {
                get { return m_lineTypeIndex; }
                set { m_lineTypeIndex = value; }
            }
            public int IndexOfPointType
            {
                get { return m_pointTypeIndex; }
                set { m_pointTypeIndex = value; }
            }
        }


        public DotNetXyTracesEditor(IntPtr xyDisplayPtr, bool readOnly)
        {
            m_xyDisplayPtr = xyDisplayPtr;
            m_readOnly = readOnly;

            InitializeComponent();

            // At least one trace is required, since the panel is built for m_tracesPtrs[0].
            m_numOfTraces = VeerunNativeMethods.xyDisplayGetNumOfTraces(xyDisplayPtr);
            m_tracesPtrs = new IntPtr[m_numOfTraces];
            m_tracesProperties = new TraceProperty[m_numOfTraces];
            for (int i = 0; i < m_numOfTraces; i++)
            {
                m_tracesPtrs[i] = VeerunNativeMethods.xyDisplayGetTraceAt(m_xyDisplayPtr, i);
                m_lstbxTraces.Items.Add(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(VeerunNativeMethods.xyTraceGetName(m_tracesPtrs[i])));
            }

            // Starts at 0 to match the trace the panel is created for.
            m_selectedTrace = 0;
            m_trace = new DotNetXyTraceEditControl(m_tracesPtrs[0], m_xyDisplayPtr);
            m_trace.Location = new System.Drawing.Point(5, 12);
            m_trace.Enabled = ! m_readOnly;
            m_grpbxTraceProperties.Controls.Add(m_trace);

            // m_trace must exist before this line: changing the selection from none to 0 raises
            // SelectedIndexChanged, which caches trace 0's freshly loaded values, so entry 0 is
            // never null once the dialog is open.
            m_lstbxTraces.SelectedIndex = 0;

        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotNetXyTracesEditor));
            this.m_lstbxTraces = new System.Windows.Forms.ListBox();
            this.m_grpbxTraceProperties = new System.Windows.Forms.GroupBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lstbxTraces
            // 
            this.m_lstbxTraces.FormattingEnabled = true;
            resources.ApplyResources(this.m_lstbxTraces, "m_lstbxTraces");
            this.m_lstbxTraces.Name = "m_lstbxTraces";
            this.m_lstbxTraces.SelectedIndexChanged += new System.EventHandler(this.m_lstbxTraces_SelectedIndexChanged);
            // 
            // m_grpbxTraceProperties
            // 
            resources.ApplyResources(this.m_grpbxTraceProperties, "m_grpbxTraceProperties");
            this.m_grpbxTraceProperties.Name = "m_grpbxTraceProperties";
            this.m_grpbxTraceProperties.TabStop = false;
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
            // DotNetXyTracesEditor
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_grpbxTraceProperties);
            this.Controls.Add(this.m_lstbxTraces);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DotNetXyTracesEditor";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Example: moving from trace 0 to trace 2 saves the panel into entry 0, retargets the
        /// panel to trace 2 with engine values, and replaces those with entry 2 if it exists.
        /// </summary>
        private void m_lstbxTraces_SelectedIndexChanged(object sender, EventArgs e)
        {
            // store the name, scale, color ... for the previously selected trace
            if (m_tracesProperties[m_selectedTrace] == null)
            {
                m_tracesProperties[m_selectedTrace] = new TraceProperty();
            }
            m_tracesProperties[m_selectedTrace].TraceName = m_trace.TraceName;
            m_tracesProperties[m_selectedTrace].IndexOfScale = m_trace.IndexOfScale;
            m_tracesProperties[m_selectedTrace].IndexOfColor = m_trace.IndexOfColor;
            m_tracesProperties[m_selectedTrace].IndexOfLineType = m_trace.IndexOfLineType;
            m_tracesProperties[m_selectedTrace].IndexOfPointType = m_trace.IndexOfPointType;

            m_selectedTrace = m_lstbxTraces.SelectedIndex;
            // The control edits the newly selected trace, so OK writes its pickers to that trace.
            m_trace.ChangeTraceTo(m_tracesPtrs[m_selectedTrace]);
            // if the new trace has already been stored, just show stored values, otherwise get them from the engine
            if (m_tracesProperties[m_selectedTrace] == null)
            {
                // On a first visit the panel keeps the engine values that ChangeTraceTo just
                // loaded; no cache entry is made until the user leaves this trace.
                return;
            }
            // Cached values overwrite the engine values loaded above, so earlier unsaved edits
            // reappear.
            m_trace.TraceName = m_tracesProperties[m_selectedTrace].TraceName;
            m_trace.IndexOfScale = m_tracesProperties[m_selectedTrace].IndexOfScale;
            m_trace.IndexOfColor = m_tracesProperties[m_selectedTrace].IndexOfColor;
            m_trace.IndexOfLineType = m_tracesProperties[m_selectedTrace].IndexOfLineType;
            m_trace.IndexOfPointType = m_tracesProperties[m_selectedTrace].IndexOfPointType;
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            // if the traces are disabled (RunAs mode)
            if (! m_trace.Enabled)
            {
                // Returns without writing anything; the dialog still closes, because the button's
                // DialogResult is OK.
                return;
            }
            // store the name, scale, color ... for all changed traces
            for (int i = 0; i < m_numOfTraces; i++)
            {
                // The entry for the trace now shown holds its values from the last time it was
                // left, not its latest edits.
                if (m_tracesProperties[i] != null)
                {
                    VeerunNativeMethods.xyTraceSetName(m_tracesPtrs[i], m_tracesProperties[i].TraceName);
                    VeerunNativeMethods.xyTraceSetIndexOfScale(m_tracesPtrs[i], m_xyDisplayPtr, m_tracesProperties[i].IndexOfScale);
                    VeerunNativeMethods.xyTraceSetColorIndex(m_tracesPtrs[i], m_tracesProperties[i].IndexOfColor);
                    VeerunNativeMethods.xyTraceSetLineType(m_tracesPtrs[i], (int)XyLineTypeConverter.XyLineTypeForIndex(m_tracesProperties[i].IndexOfLineType));
                    VeerunNativeMethods.xyTraceSetPointType(m_tracesPtrs[i], m_tracesProperties[i].IndexOfPointType);
                }
            }
            // The panel targets the selected trace, so its live picker values are written after,
            // and override, that trace's older cache entry; the display is redrawn once, after all
            // writes.
            m_trace.UpdateXyTrace();
            m_trace.UpdateXyDisplay();
        }
    }
}
