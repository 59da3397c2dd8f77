using System;
using System.Runtime.InteropServices;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// Sends a fault to the dump writer and the error reporter that matches its exception code.
    /// </summary>
    internal static class ExceptionManager
    {
        const uint VEE_EXCEPTION = 0xE0564545u;
        const uint CLR_EXCEPTION = 0xE0434F4Du;

        public static void ErrorReport(Exception ex)
        {
            // Reads the code of the exception currently being handled, so this only gives a
            // meaningful code when called from inside exception handling. Mono has no such code:
            // there the exception reported is the managed one.
            int exceptionCode = unchecked((int)CLR_EXCEPTION);
            try
            {
                exceptionCode = Marshal.GetExceptionCode();
            }
            catch (PlatformNotSupportedException)
            {
            }

            // A dump is written before reporting because the report calls below may end the
            // process.
            if (VeerunNativeMethods.veerunIsSeriousVeeErrorFromUnknown((UInt32)exceptionCode))
            {
                WriteMiniDumpWrapper.WriteMiniDump();
            }

            // The same code picks the reporter: CLR exception, native error, or anything else.
            switch ((UInt32)exceptionCode)
            {
                case ExceptionManager.CLR_EXCEPTION:
                    {
                        // The HRESULT carried by the managed exception is what the CLR reporter
                        // receives.
                        int errCode = Marshal.GetHRForException(ex);

                        // This function will exit the process.
                        VeerunNativeMethods.clrErrorReporterReportError(errCode);
                        break;
                    }
                case ExceptionManager.VEE_EXCEPTION:
                    {
                        // A terminate-signal error skips reporting entirely.
                        if (VeerunNativeMethods.veerunIsESigTermError())
                            break;

                        // No need to check for SEH here, because this function will never
                        // return controll to the caller.
                        VeerunNativeMethods.veeErrorReporterReportError();

                        break;
                    }
                default:
                    {
                        // Codes not matched above are passed through unchanged as unsigned values.
                        VeerunNativeMethods.nonVeeErrorReporterReportError((uint)exceptionCode);
                        break;
                    }
            }
        }
    }
}
