using System;

namespace Agilent.Vee.ObjectProperties
{
    /// <summary>
    /// Holds an XY display handle with its help link name and read-only flag; the values are fixed
    /// at construction.
    /// </summary>
    public class VeeXyScales
    {
        private IntPtr m_xyDisplay;
        private string m_helpLinkName;
        private bool m_readOnly;

        public VeeXyScales(IntPtr xyDisplay, string helpLinkName, bool bReadOnly)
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
}
