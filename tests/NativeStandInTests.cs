using System.Diagnostics;
using System.IO;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The native stand-ins built beside AgilentVee.dll: the licence check of the engine stand-in.
    /// </summary>
    public class NativeStandInTests
    {
        static string OutputFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(NativeStandInTests).Assembly.Location), name);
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
