/*
 * Gives the property grid a way to edit an XY display's scales. VeeXyScales carries the native
 * display handle, the help link name and a read-only flag, all fixed at construction.
 * VeeXyScalesEditor marks the edit as modal and passes those three values to the native scales
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.ObjectProperties
{
    public class VeeXyScales
    {
        /// <summary>
        /// Native handle of the XY display; it is passed on to the native dialog unchanged.
        /// </summary>
        private IntPtr m_xyDisplay;
        private string m_helpLinkName;
        private bool m_readOnly;

        public VeeXyScales(IntPtr xyDisplay, string helpLinkName, bool bReadOnly)
        {
            m_xyDisplay = xyDisplay;
            m_helpLinkName = helpLinkName;
            // The flag travels with the handle so the dialog itself decides whether edits are
            // allowed.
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

    /// <summary>
    /// Modal editor of an XY display's scales: the engine's own scales dialog edits them through
    /// the display handle, so the same value comes back.
    /// </summary>
    public class VeeXyScalesEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The cast throws if the property value is not a VeeXyScales, so this editor must only
            // be attached to properties of that type.
            VeeXyScales scales = (VeeXyScales)value;
            VeerunNativeMethods.propShowOldVeeXyScalesDialog(scales.XyDisplay, scales.HelpLinkName, scales.ReadOnly);
            return value;
        }
    }
}
