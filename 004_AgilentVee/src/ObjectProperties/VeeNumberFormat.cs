/*
 * Holds, read-only after construction, the settings that VeeNumberFormatEditor passes to the
 * native number-format dialog and that VeeNumberFormatConverter turns into the grid's summary
 * text. The constructor sets each value once and the class exposes them only through getters, so
 * changing a setting means building a new instance.
 */
#region Using directives

using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Agilent.Vee.VeerunInterop;

#endregion

namespace Agilent.Vee.ObjectProperties 
{
	/// <summary>
	/// The converter attribute makes property grids show the ShowInt and ShowReal summary instead
	/// of the type name.
	/// </summary>
	[TypeConverter(typeof(VeeNumberFormatConverter))]
    public class VeeNumberFormat
	{
		private bool m_showReal;
		private bool m_showInt;
		/// <summary>
		/// Native handle passed unchanged to the dialog call; this class never dereferences it.
		/// </summary>
		private nint m_formatView;
		private string m_helpLinkName;
		private string m_extraTitle;
		private int m_multiFormatOffset;
		private bool m_readOnly;

        public VeeNumberFormat(bool showReal, bool showInt, nint formatView, string helpLinkName, string extraTitle, int multiFormatOffset, bool bReadOnly)
        {
            m_showReal = showReal;
            m_showInt = showInt;
            m_formatView = formatView;
            m_helpLinkName = helpLinkName;
            m_extraTitle = extraTitle;
            m_multiFormatOffset = multiFormatOffset;
            m_readOnly = bReadOnly;
        }

        public bool ShowReal
        {
            get { return m_showReal; }
        }

        public bool ShowInt
        {
            get { return m_showInt; }
        }

        public nint FormatView
        {
            get { return m_formatView; }
        }

        public string HelpLinkName
        {
            get { return m_helpLinkName; }
        }

        public string ExtraTitle
        {
            get { return m_extraTitle; }
        }

        public int MultiFormatOffset
        {
            get { return m_multiFormatOffset; }
        }

        public bool ReadOnly
        {
            get { return m_readOnly; }
        }
	}
}
