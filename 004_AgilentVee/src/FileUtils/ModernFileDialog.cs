using System;
using System.IO;

namespace Agilent.Vee.FileUtils
{
    /// <summary>
    /// Builds a path relative to a working directory by splitting both paths on backslashes.
    /// </summary>
    public class ModernFileDialog
    {
        #region File Dialog Vars

        private string[] m_workingDirArray;
        private string[] m_filePathArray;
        private int m_arrayTraveller;
        private int m_lastPosition;
        private int m_diffPosition;
        private string m_relativePath;
        private char[] m_delim = {@"\"[0]};

        #endregion

        #region Init
        public string ComputeRelativePath(string workingDir, string fileDir)
        {
            return ComputePath(workingDir, fileDir);
        }

        private string ComputePath(string workingDir, string fileDir)
        {
            // Split file path names
            m_workingDirArray = workingDir.Split(m_delim);
            m_filePathArray = fileDir.Split(m_delim);

            // check drive
            if (m_workingDirArray[0] != m_filePathArray[0])
            {
                // different drives, get out 
                return fileDir; 
            }

            // same drive, same directory
            if (m_filePathArray.Length == 2)
            {
                return @"\" + m_filePathArray[1];
            }

            m_lastPosition = m_workingDirArray.Length <  m_filePathArray.Length ? 
                m_workingDirArray.Length : m_filePathArray.Length;

            m_diffPosition = 0;
            // Finds the count of leading segments both paths share. Example: "C:\a\b" and
            // "C:\a\c\f.txt" share 2 ("C:", "a").
            for (m_arrayTraveller = 0; m_arrayTraveller < m_lastPosition; m_arrayTraveller++)
            {
                if (m_workingDirArray[m_arrayTraveller] == m_filePathArray[m_arrayTraveller])
                    m_diffPosition = m_arrayTraveller + 1;

                if (m_workingDirArray[m_arrayTraveller] != m_filePathArray[m_arrayTraveller])
                    break; // must be a different directory at this position
            }

            m_relativePath = "";

            // the difference gives the number of directories up we need to move
            for (int i = m_diffPosition; i < m_workingDirArray.Length; i++)
            {
                m_relativePath += @"..\"; // read this path name go up one directory level
            }
            
            // now look forward from the diff position
            for (int i=m_diffPosition; i < (m_filePathArray.Length - 1); i++)
            {
                // add only directories not file names, add only a single backslash
                m_relativePath += m_filePathArray[i] + @"\";
            }

            // file name - do not append the backslash
            m_relativePath += m_filePathArray[m_filePathArray.Length - 1];
            return m_relativePath;
        }

        #endregion
    }
}
