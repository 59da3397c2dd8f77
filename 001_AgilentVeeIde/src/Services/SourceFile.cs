/*
 * Wraps a path string and exposes only its last component, computed again on each read.
 */
using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Services;
using System.IO;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Internal Services API implementation
    /// </summary>
    public class SourceFile : ISourceFile
    {
        private string m_fileName;

        public SourceFile(string fileName)
        {
            m_fileName = fileName;
        }

        #region ISourceFile Members

        string ISourceFile.FileName
        {
            get 
            {
                // A null or empty path gives null rather than an empty name.
                if( string.IsNullOrEmpty(m_fileName) )
                {
                    return null;
                }

                FileInfo fileInfo;
                try
                {
                    // The FileInfo constructor throws on malformed paths; those also give null
                    // instead of an exception.
                    fileInfo = new FileInfo(m_fileName);
                }
                catch( Exception )
                {
                   return null;
                }

                // Name is the part after the last separator, e.g. C:\work\test.vee gives test.vee;
                // the file need not exist.
                return fileInfo.Name;
            }
        }

        #endregion
    }
}
