/*
 * Edits a VeeNumberFormat through a modal native dialog. EditValue reads every setting from the
 * current value and passes them to the dialog call. It returns the original object, or a new
 * instance when the dialog reports a change.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Agilent.Vee.VeerunInterop;

#endregion

namespace Agilent.Vee.ObjectProperties
{
    public class VeeNumberFormatEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
        {
			// Modal makes the grid show an ellipsis button that calls EditValue.
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
        {
			VeeNumberFormat numbFormat = (VeeNumberFormat)value;
			bool showInt = numbFormat.ShowInt;
			bool showReal = numbFormat.ShowReal;
			nint formatView = numbFormat.FormatView; 	
			string helpLinkName = numbFormat.HelpLinkName;
			string extraTitle = numbFormat.ExtraTitle;
			int multiFormatOffset = numbFormat.MultiFormatOffset;
			bool readOnly = numbFormat.ReadOnly;

            bool changed = VeerunNativeMethods.propShowOldVeeNumberFormatDialog(formatView, showInt, showReal,
							helpLinkName, extraTitle, multiFormatOffset, readOnly);
			if (changed) {			
				// The new instance carries the same values read above, but it is a new reference,
				// so it differs from the value passed in.
				VeeNumberFormat newNumbFormat = new VeeNumberFormat(showReal, showInt, formatView,helpLinkName, extraTitle, multiFormatOffset, readOnly);
				value = newNumbFormat;
			}
			return value;
		}
	}
}
