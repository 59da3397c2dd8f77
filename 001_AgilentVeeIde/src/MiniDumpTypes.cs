using System;
using System.Runtime.InteropServices;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// What dbghelp's MiniDumpWriteDump writes into a dump (flags).
    /// </summary>
    [Flags]
    enum MINIDUMP_TYPE
    {
        MiniDumpNormal = 0x00000000,
        MiniDumpWithPrivateReadWriteMemory = 0x00000200
    }

    /// <summary>
    /// The exception that dbghelp's MiniDumpWriteDump records: the faulting thread and its
    /// exception pointers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    struct MINIDUMP_EXCEPTION_INFORMATION
    {
        public uint ThreadId;
        public IntPtr ExceptionPointers;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ClientPointers;
    }
}
