/*
 * Carries, unchanged after construction, the native record view handle, help link name and
 * read-only flag that VeeNumberFormatRecordEditor hands to the native record-format dialog.
 */
#region Using directives

using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Agilent.Vee.VeerunInterop;

#endregion

namespace Agilent.Vee.ObjectProperties {
    /// <summary>
    /// The converter attribute gives the grid the fixed caption "Format Fields" for this value.
    /// </summary>
    [TypeConverter(typeof(VeeNumberFormatRecordConverter))]
    public class VeeNumberFormatRecord {
		private nint m_recView;
		private string m_helpLinkName;
        private bool m_readOnly;
        
        public VeeNumberFormatRecord(nint recView, string helpLinkName, bool bReadOnly) {
            m_recView = recView;
            m_helpLinkName = helpLinkName;
            m_readOnly = bReadOnly;
        }

        public nint RecView {
            get { return m_recView; }
        }

        public string HelpLinkName {
            get { return m_helpLinkName; }
        }

        public bool ReadOnly {
            get { return m_readOnly; }
        }
	}
}
