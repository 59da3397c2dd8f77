using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// Writes a crash dump of the running process to the user's temp folder.
    /// </summary>
    public static class WriteMiniDumpWrapper
    {
        [DllImport("dbghelp.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool MiniDumpWriteDump(
            IntPtr hProcess,
            Int32 ProcessId,
            IntPtr hFile,
            MINIDUMP_TYPE DumpType,
            [Optional] ref MINIDUMP_EXCEPTION_INFORMATION exInfo,
            [Optional] IntPtr UserStreamParam,
            [Optional] IntPtr CallbackParam);

        [DllImport("ClrDump.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool CreateDump(Int32 ProcessId, string FileName, Int32 DumpType, Int32 ExcThreadId, IntPtr ExtPtrs);

        
        /// <summary>
        /// Only runs if the debugger service is registered; without it no disk space check is made.
        /// </summary>
        static void CheckDiskSpaceForNewDump()
        {
            IDebuggerInternal debuggerInternal = ServiceManager.Instance.GetService(typeof(Agilent.Vee.ObjectModel.SDebugger)) as IDebuggerInternal;
            if (debuggerInternal != null)
            {
                debuggerInternal.CheckDiskSpaceForMinidump();
            }
        }
        
        
        /// <summary>
        /// Write a MiniDump File
        /// </summary>

        public static bool WriteMiniDump()
        {
            bool retVal = false;
            FileStream fs = null;

            // Any failure yields no dump and a false result; nothing is thrown to the caller.
            try
            {
                // Get the user's local temp file path
                StringBuilder fileName = new StringBuilder(Path.GetTempPath());

                // Append VEE-YYMMDD-HHmmss.dmp
                fileName.Append("VEE-");

                // The name has only second resolution, for example VEE-240105-143012.dmp, so two
                // dumps in the same second use the same name.
                DateTime cTime = System.DateTime.Now;
                String syy = cTime.ToString("yyMMdd");
                String shms = cTime.ToString("HHmmss");

                fileName.Append(syy);
                fileName.Append('-');
                fileName.Append(shms);
                fileName.Append(".dmp");

                // Check disk space for new dump file.
                CheckDiskSpaceForNewDump();

                // Create the dump file.
                fs = File.Create(fileName.ToString());

                // Close the handle so that it doesn't interfere with our dump command.
                fs.Close();

                // The file is created and its handle closed first, so the dump call can open the
                // path itself.
                if (fs != null)
                {
                    // Get the optional exception information.
                    IntPtr exceptionPointers = Marshal.GetExceptionPointers();

                    // This function will return false if the Visual C++ managed extensions have to unmanage the CLR to
                    // generate the dump this is a known issue (see MSDN).
                    if (CreateDump(Process.GetCurrentProcess().Id,
                                                    fileName.ToString(),
                                                    0x00000040, // MiniDumpWithPrivateReadWriteMemory
                                                    (int)Agilent.Vee.Win32Interop.Win32NativeMethods.GetCurrentThreadId(),
                                                    exceptionPointers))
                    {
                        // True only when the dump call itself reports success.
                        retVal = true;
                    }
                }
            }
            catch (Exception)
            {
                // do nothing, the dump file will then be non-existent
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return retVal;
        }





    }
}
