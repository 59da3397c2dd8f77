/*
 * Immutable event data that pairs the item selected in a list with its tree node, given as a
 * key-based full path plus the separator needed to split it.
 */
using System;

namespace Agilent.Vee.Ide.ToolWindows
{
    #region Class FunctionListItemArgs

	public sealed class FunctionListItemArgs : EventArgs
	{
        #region Private variables
        private string m_fullPathByKeyOfSelectedInTree;
        private string m_keyOfSelectedInList;
        private string m_pathSeparator;

        #endregion

        #region Constructor
        /// <summary>
        /// The parameters come in the order path, separator, list key, which differs from the order
        /// of the fields; callers must follow the parameter order.
        /// </summary>
        internal FunctionListItemArgs(string fullPathByKeyOfSelectedInTree,string pathSeparator,string keyOfSelectedInList)
		{
            m_fullPathByKeyOfSelectedInTree = fullPathByKeyOfSelectedInTree;
            m_keyOfSelectedInList = keyOfSelectedInList;
            m_pathSeparator = pathSeparator;
		}
        #endregion

        #region Properties
        internal string FullPathByKeyOfSelectedInTree
        {
            get
            {
                return m_fullPathByKeyOfSelectedInTree;
            }
        }

        internal string KeyOfSelectedInList
        {
            get
            {
                return m_keyOfSelectedInList;
            }
        }

        internal string PathSeparator
        {
            get
            {
                return m_pathSeparator;
            }
        }
        #endregion
	}
    #endregion
}
