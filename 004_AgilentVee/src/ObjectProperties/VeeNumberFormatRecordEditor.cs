/*
 * Edits a VeeNumberFormatRecord through a modal native dialog, passing the record's handle, help
 * link name and read-only flag. It returns a new record only when the dialog reports a change.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Agilent.Vee.VeerunInterop;

#endregion

namespace Agilent.Vee.ObjectProperties {
    public class VeeNumberFormatRecordEditor : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			VeeNumberFormatRecord numbFormatRec = (VeeNumberFormatRecord)value;
			nint recView = numbFormatRec.RecView; 	
			string helpLinkName = numbFormatRec.HelpLinkName;
            bool readOnly = numbFormatRec.ReadOnly;

            bool changed = VeerunNativeMethods.propShowOldVeeNumberFormatRecordDialog(recView,
							helpLinkName, readOnly);
			if (changed) {			
				// Rebuilt from the same three values read before the dialog, so the returned
				// object differs by reference from the one passed in.
				VeeNumberFormatRecord newNumbFormatRec = new VeeNumberFormatRecord(recView,helpLinkName, readOnly);
				value = newNumbFormatRec;
			}
			return value;
		}
	}
}
