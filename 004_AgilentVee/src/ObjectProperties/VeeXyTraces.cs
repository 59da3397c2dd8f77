/*
 * Lets a property grid show and edit X/Y traces. VeeXyTraces carries a native display handle, a
 * help link name and a read-only flag. The converter makes the grid show a fixed label, and the
 * editor opens a modal dialog built from the handle and the flag. The editor always returns the
 * object it was given, so the grid's value is never replaced.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Agilent.Vee.ObjectProperties
{
    public class VeeXyTraces
    {
        // private members
        private IntPtr m_xyDisplay;
        private string m_helpLinkName;
        private bool   m_readOnly;

        public VeeXyTraces( IntPtr xyDisplay, string helpLinkName, bool bReadOnly)
        {
            m_xyDisplay = xyDisplay;
            m_helpLinkName = helpLinkName;
            m_readOnly = bReadOnly;
        }

        public IntPtr XyDisplay
        {
            get { return m_xyDisplay; }
        }

        public string HelpLinkName
        {
            get { return m_helpLinkName; }
        }

        public bool ReadOnly
        {
            get { return m_readOnly; }
        }
    }

    //==================================================================================

    public class VeeXyTracesConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) 
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Returns the same label whatever value is passed. Other target types go to the base
        /// converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                VeeXyTraces v = (VeeXyTraces)value;
                return "X, Y Traces Properties";
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    //==================================================================================

    public class VeeXyTracesEditor : UITypeEditor
    {
        /// <summary>
        /// Modal style makes the grid show an ellipsis button that calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        // The return value is the value to set for the property grid item
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Get interface pointers to pass into the dialog to edit the traces
            VeeXyTraces v = (VeeXyTraces)value;
            IntPtr display = v.XyDisplay;
            string linkName = v.HelpLinkName;
            bool bIsReadOnly = (bool) v.ReadOnly;

            // The dialog receives only the display handle and the read-only flag.
            Agilent.Vee.UIControls.DotNetXyTracesEditor editor = 
                new Agilent.Vee.UIControls.DotNetXyTracesEditor( display, bIsReadOnly );

            editor.StartPosition = FormStartPosition.CenterParent;

            // ShowDialog blocks until the dialog closes. Its result is ignored, and the same value
            // is returned either way.
            editor.ShowDialog();
            return value;
        }
    }
}
