using System;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// Tree node for the instrument manager tree.
	/// </summary>
	class InstrumentManagerTreeNode : TreeNode
	{
		/// <summary>
		/// The same index is used for the normal and the selected image, so the icon does not
		/// change when the node is selected.
		/// </summary>
		public InstrumentManagerTreeNode(String name, int imageIdx)
			: base(name, imageIdx, imageIdx)
		{
		}
	}

	/// <summary>
	/// Root node for the instrument tree.  All 
	/// instrument interface nodes are childnodes
	/// of this node.
	/// </summary>
	class InstrumentManagerRootTreeNode : InstrumentManagerTreeNode
	{
		private String m_name;
		private int m_imageIndex;
        /// <summary>
        /// Creates an InstrumentManagerRootTreeNode.
        /// </summary>
        /// <param name="name">Instrument Manager back end determines the name value.
        /// It should be one of the following:
        ///     BPVISALib.SI_TYPE_CBINT
        ///     BPVISALib.SI_TYPE_GPIB
        ///     BPVISALib.SI_TYPE_LAN
        ///     BPVISALib.SI_TYPE_TCPIP
        ///     BPVISALib.SI_TYPE_VXI
        ///     BPVISALib.SI_TYPE_VXI_MIO
        /// </param>
        /// <param name="imageIdx">used to select icon from image list</param>
        public InstrumentManagerRootTreeNode(String name, int imageIdx)
			: base(name, imageIdx)
		{
			m_name = name;
			m_imageIndex = imageIdx;
		}
		/// <summary>
		/// Hides TreeNode.Name rather than overriding it, so code holding this node as a TreeNode
		/// sees the base Name instead of the constructor's name argument.
		/// </summary>
		public String Name { get { return m_name; } }
		/// <summary>
		/// Hides TreeNode.ImageIndex and returns the index given at construction, even if the base
		/// ImageIndex is changed later.
		/// </summary>
		public int ImageIndex { get { return m_imageIndex; } }
	}

	/// <summary>
	/// Interface node for the instrument tree.  All instruments
	/// on an instrument interface will appear as children of the 
	/// InstrumentTreeNode for that instrument interface.
	/// </summary>
	class InstrumentManagerInterfaceTreeNode : InstrumentManagerTreeNode
	{
		private String m_name;
		private int m_imageIndex;
		public InstrumentManagerInterfaceTreeNode(String name, int imageIdx)
			: base(name, imageIdx)
		{
			m_name = name;
			m_imageIndex = imageIdx;
		}
		public String Name { get { return m_name; } }
		public int ImageIndex { get { return m_imageIndex; } }
	}

	/// <summary>
	/// Instrument node for the instrument tree.  All 
	/// IO channels for that instrument appear as children
	/// for this node.
	/// </summary>
	class InstrumentManagerInstrumentTreeNode : InstrumentManagerTreeNode
	{
		private String m_name;
		private int m_imageIndex;
		public InstrumentManagerInstrumentTreeNode(String name, int imageIdx)
			: base(name, imageIdx)
		{
			m_name = name;
			m_imageIndex = imageIdx;
		}
		/// <summary>
		/// Built from the constructor name, so later changes to Text do not affect it.
		/// </summary>
		public String InstrumentName 
        { 
            get 
            {
                if (m_name.Contains("(") == true)
                {
                    // Cuts at the first "(", so only text before it survives, including any
                    // trailing space: "Scope (1)" yields "Scope ", and a name that starts with "("
                    // yields an empty string. A null name makes this getter throw.
                    return m_name.Remove(m_name.IndexOf("("));
                }
                else
                {
                    return m_name;
                }               
            }
        }
		public int ImageIndex { get { return m_imageIndex; } }
	}
}
