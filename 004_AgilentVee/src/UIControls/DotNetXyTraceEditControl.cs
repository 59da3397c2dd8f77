/*
 * Edits one XY trace's name, scale, color, line type and point type through a panel of pickers
 * tied to a native trace and its display by two pointers. The constructor runs the designer layout
 * first, then reads each property from the engine to create and preselect the combo boxes, placing
 * each one at the name box's X and its label's Y. Nothing reaches the engine until UpdateXyTrace
 * is called, and UpdateXyDisplay then asks the engine to redraw. ChangeTraceTo points the same
 * panel at another trace, and the Index properties let a host read or overwrite picker state
 * without touching the engine.
 */
using System;
using System.ComponentModel;
using Agilent.Vee.VeerunInterop;
using System.Windows.Forms;
using Agilent.Vee.ObjectProperties;
using System.Drawing;

namespace Agilent.Vee.UIControls
{
    public class DotNetXyTraceEditControl : UserControl
    {
        // colors, points and lines
        DotNetVeeColorComboBox m_color;
        DotNetXyLineTypeComboBox m_lineType;
        DotNetXyPointTypeComboBox m_pointType;
        ComboBox m_scale;

        /// <summary>
        /// The trace that values are read from and written to; ChangeTraceTo replaces it, while the
        /// display pointer below stays fixed for the panel's lifetime.
        /// </summary>
        IntPtr m_tracePtr;
        IntPtr m_xyDisplayPtr;
        private System.ComponentModel.IContainer components = null;
        private Label m_lblName;
        private Label m_lblScale;
        private Label m_lblColor;
        private Label m_lblLineType;
        private Label m_lblPointType;
        private TextBox m_name;

        public DotNetXyTraceEditControl(IntPtr tracePtr, IntPtr xyDisplayPtr)
        {
            m_tracePtr = tracePtr;
            m_xyDisplayPtr = xyDisplayPtr;

            // Must run before the pickers are built, because m_name and the labels are created
            // here and their locations anchor each combo box.
            InitializeComponent();

            // name
            m_name.Text = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(VeerunNativeMethods.xyTraceGetName(m_tracePtr));

            //scale
            m_scale = new ComboBox();
            m_scale.DropDownStyle = ComboBoxStyle.DropDownList;
            // Polar displays name their scales R and the others Y, but there are three entries
            // either way, so the engine's scale index must fall in 0..2 when it becomes
            // SelectedIndex.
            if (VeerunNativeMethods.xyDisplayGetIsPolar(m_xyDisplayPtr))
            {
                m_scale.Items.Add("R MAIN");
                m_scale.Items.Add("R RIGHT1");
                m_scale.Items.Add("R RIGHT2");
            }
            else
            {
                m_scale.Items.Add("Y MAIN");
                m_scale.Items.Add("Y RIGHT1");
                m_scale.Items.Add("Y RIGHT2");
            }
            m_scale.Location = new Point(m_name.Location.X, m_lblScale.Location.Y);
            // With a single scale the combo is disabled, yet it still shows the trace's current
            // scale.
            if (VeerunNativeMethods.xyDisplayGetNumOfScales(m_xyDisplayPtr) > 1)
            {
                // more than one scale we can use
                m_scale.Enabled = true;
            }
            else
            {
                // only 1 scale disable Y MAIN
                m_scale.Enabled = false;
            }
            // Items must already be in the list: a DropDownList combo throws
            // ArgumentOutOfRangeException for an index past its item count.
            m_scale.SelectedIndex = VeerunNativeMethods.xyTraceGetIndexOfScale(m_tracePtr);
            Controls.Add(m_scale);

            // colors
            m_color = new DotNetVeeColorComboBox(VeerunNativeMethods.xyTraceGetColorIndex(m_tracePtr), VeerunNativeMethods.xyTraceGetDefaultColorIndex(m_tracePtr));
            m_color.Location = new Point(m_name.Location.X, m_lblColor.Location.Y);
            Controls.Add(m_color);

            // line type
            m_lineType = new DotNetXyLineTypeComboBox(XyLineTypeConverter.IndexForXyLineType((XyLineTypeEnum)VeerunNativeMethods.xyTraceGetLineType(m_tracePtr)));
            m_lineType.Location = new Point(m_name.Location.X, m_lblLineType.Location.Y);
            Controls.Add(m_lineType);

            // point type
            m_pointType = new DotNetXyPointTypeComboBox(VeerunNativeMethods.xyTraceGetPointType(m_tracePtr));
            m_pointType.Location = new Point(m_name.Location.X, m_lblPointType.Location.Y);
            Controls.Add(m_pointType);
        }

        public void UpdateXyTrace()
        {
            // Color is read through SelectedColorIndex rather than SelectedIndex, unlike the other
            // pickers.
            UpdateXyTrace(m_name.Text, m_scale.SelectedIndex, m_color.SelectedColorIndex,
                m_lineType.SelectedIndex, m_pointType.SelectedIndex);
        }

        public void UpdateXyTrace(string name, int scaleIndex, int colorIndex, int lineTypeIndex, int pointTypeIndex)
        {
            // The scale setter is the only one that also needs the display pointer.
            VeerunNativeMethods.xyTraceSetName(m_tracePtr, name);
            VeerunNativeMethods.xyTraceSetIndexOfScale(m_tracePtr, m_xyDisplayPtr, scaleIndex);
            VeerunNativeMethods.xyTraceSetColorIndex(m_tracePtr, colorIndex);
            // The list position is converted back to a line type value with XyLineTypeForIndex,
            // the reverse of the IndexForXyLineType lookup used when the pickers are loaded.
            VeerunNativeMethods.xyTraceSetLineType(m_tracePtr, (int)XyLineTypeConverter.XyLineTypeForIndex(lineTypeIndex));
            // The point type is written as the raw list position, just as the constructor and
            // ChangeTraceTo read it, with no conversion either way.
            VeerunNativeMethods.xyTraceSetPointType(m_tracePtr, pointTypeIndex);
        }

        public void UpdateXyDisplay()
        {
            // Only triggers a redraw and writes no picker values, so call UpdateXyTrace first, as
            // both editors' OK handlers do.
            VeerunNativeMethods.xyDisplayRefreshBecauseOfTrace(m_xyDisplayPtr);
        }

        public void ChangeTraceTo(IntPtr tracePtr)
        {
            // Only the trace pointer changes; the display pointer, the R or Y scale names and the
            // scale combo's enabled state stay as they were built, so the new trace should belong
            // to the same display.
            m_tracePtr = tracePtr;
            m_name.Text = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(VeerunNativeMethods.xyTraceGetName(m_tracePtr));
            m_scale.SelectedIndex = VeerunNativeMethods.xyTraceGetIndexOfScale(m_tracePtr);
            m_color.SelectedColorIndex = VeerunNativeMethods.xyTraceGetColorIndex(m_tracePtr);
            m_lineType.SelectedIndex = XyLineTypeConverter.IndexForXyLineType((XyLineTypeEnum)VeerunNativeMethods.xyTraceGetLineType(m_tracePtr));
            m_pointType.SelectedIndex = VeerunNativeMethods.xyTraceGetPointType(m_tracePtr);
        }

        /// <summary>
        /// These properties touch only the pickers; the engine sees their values only through
        /// UpdateXyTrace.
        /// </summary>
        public string TraceName
        {
            get { return m_name.Text; }
            set { m_name.Text = value; }
        }
        public int IndexOfScale
        {
            get { return m_scale.SelectedIndex; }
            set { m_scale.SelectedIndex = value; }
        }
        public int IndexOfColor
        {
            get { return m_color.SelectedColorIndex; }
            set { m_color.SelectedColorIndex = value; }
        }
        public int IndexOfLineType
        {
            get { return m_lineType.SelectedIndex; }
            set { m_lineType.SelectedIndex = value; }
        }
        public int IndexOfPointType
        {
            get { return m_pointType.SelectedIndex; }
            set { m_pointType.SelectedIndex = value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotNetXyTraceEditControl));
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_lblScale = new System.Windows.Forms.Label();
            this.m_lblColor = new System.Windows.Forms.Label();
            this.m_lblLineType = new System.Windows.Forms.Label();
            this.m_lblPointType = new System.Windows.Forms.Label();
            this.m_name = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_lblScale
            // 
            resources.ApplyResources(this.m_lblScale, "m_lblScale");
            this.m_lblScale.Name = "m_lblScale";
            // 
            // m_lblColor
            // 
            resources.ApplyResources(this.m_lblColor, "m_lblColor");
            this.m_lblColor.Name = "m_lblColor";
            // 
            // m_lblLineType
            // 
            resources.ApplyResources(this.m_lblLineType, "m_lblLineType");
            this.m_lblLineType.Name = "m_lblLineType";
            // 
            // m_lblPointType
            // 
            resources.ApplyResources(this.m_lblPointType, "m_lblPointType");
            this.m_lblPointType.Name = "m_lblPointType";
            // 
            // m_name
            // 
            resources.ApplyResources(this.m_name, "m_name");
            this.m_name.Name = "m_name";
            // 
            // DotNetXyTraceEditControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_name);
            this.Controls.Add(this.m_lblPointType);
            this.Controls.Add(this.m_lblLineType);
            this.Controls.Add(this.m_lblColor);
            this.Controls.Add(this.m_lblScale);
            this.Controls.Add(this.m_lblName);
            this.Name = "DotNetXyTraceEditControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
