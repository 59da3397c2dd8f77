using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Win32Interop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The native stand-ins built beside AgilentVee.dll: every import that the code calls binds,
    /// and the licence check of the engine stand-in refuses.
    /// </summary>
    public class NativeStandInTests
    {
        /// <summary>Names of the imports in type that Marshal.Prelink can't bind.</summary>
        static IEnumerable<string> Unbound(Type type)
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic
                                                          | BindingFlags.Static))
            {
                if ((method.Attributes & MethodAttributes.PinvokeImpl) == 0)
                    continue;
                bool bound = true;
                try
                {
                    Marshal.Prelink(method);
                }
                catch (Exception)
                {
                    bound = false;
                }
                if (!bound)
                    yield return method.Name;
            }
        }

        static string OutputFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(NativeStandInTests).Assembly.Location), name);
        }

        [Fact]
        public void EveryEngineImportBinds()
        {
            int imports = typeof(VeerunNativeMethods)
                .GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .Count(m => (m.Attributes & MethodAttributes.PinvokeImpl) != 0);

            Assert.Equal(403, imports);
            Assert.Empty(Unbound(typeof(VeerunNativeMethods)));
        }

        /// <summary>
        /// Through AgilentVee.dll.config: only the Win32 functions that nothing calls stay unbound.
        /// </summary>
        [Fact]
        public void EveryCalledWin32ImportBinds()
        {
            string[] neverCalled = { "GetProcAddress", "LoadLibrary", "ShowWindow", "SetWindowText", "FindWindow",
                                     "IsIconic", "SetForegroundWindow", "BringWindowToTop", "OpenIcon" };

            Assert.Equal(neverCalled.OrderBy(n => n), Unbound(typeof(Win32NativeMethods)).OrderBy(n => n));
        }

        /// <summary>
        /// veeCheckLicensing, called in a child process (python3 loading libveerun85.so), refuses:
        /// one line on stderr and a non-zero exit before the caller goes on.
        /// </summary>
        [Fact]
        public void LicenceCheckRefusesAndEndsTheProcess()
        {
            var start = new ProcessStartInfo("python3",
                "-c \"import ctypes, sys; ctypes.CDLL(sys.argv[1]).veeCheckLicensing(); print('went on')\" \""
                + OutputFile("libveerun85.so") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process child = Process.Start(start))
            {
                string output = child.StandardOutput.ReadToEnd();
                string error = child.StandardError.ReadToEnd();
                child.WaitForExit();

                Assert.NotEqual(0, child.ExitCode);
                Assert.Contains("no licence was found", error);
                Assert.DoesNotContain("went on", output);
            }
        }
    }
}
