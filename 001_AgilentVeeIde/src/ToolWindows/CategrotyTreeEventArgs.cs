/*
 * Immutable event data that names a category tree node by its full path and the separator that
 * splits that path, with the node's text as an optional extra.
 */
using System;

namespace Agilent.Vee.Ide.ToolWindows
{
    #region Class CategrotyTreeEventArgs

	public sealed class CategrotyTreeEventArgs : EventArgs
	{
        #region Private variables
        private string m_fullPath;
        private string m_pathSeparator;
        private string m_treeNodeText;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the node text null, so CategoryNodeText returns null for events built this way.
        /// </summary>
        internal CategrotyTreeEventArgs(string fullPath, string pathSeparator)
		{
            m_fullPath = fullPath;
            m_pathSeparator = pathSeparator;
		}

		internal CategrotyTreeEventArgs(string fullPath, string pathSeparator, string treeNodeText)
		{
			m_fullPath = fullPath;
			m_pathSeparator = pathSeparator;
			m_treeNodeText = treeNodeText;
		}

        #endregion

        #region Properties
        internal string CategoryNodeFullPath
        {
            get
            {
                return m_fullPath;
            }
        }

        /// <summary>
        /// Goes with the full path, since the path alone does not show where one level ends.
        /// </summary>
        internal string CategoryTreePathSeparator
        {
            get
            {
                return m_pathSeparator;
            }
        }

		internal string CategoryNodeText
		{
			get
			{
				return m_treeNodeText;
			}
		}
        #endregion


	}
    #endregion
}
