/*
 * Checks the process-wide Vee2NetWrapper, which hosts Vee2Net in a separate AppDomain rooted at a
 * Cache folder under the VEE programs folder. Creating the object clears that cache, and releasing
 * it unloads the domain and removes the folder. Because both tests share g_vee2NetWrapper, each
 * resets it in a finally block.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Text;
using Agilent.Vee.Vee2NetInterop;
using Agilent.Vee.VeerunInterop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The VEE .NET AppDomain that Vee2NetWrapper hosts Vee2Net in. Needs the engine
    /// stand-in (libveerun85.so) and the Win32 stand-in, and MONO_PATH on the output folder (test.sh),
    /// where the new domain, rooted at its empty cache folder, finds the program's assemblies.
    /// </summary>
    public class Vee2NetHostTests
    {
        /// <summary>
        /// Asks the engine for the folder name's length, copies the name into a buffer of that
        /// capacity, and places it under the user's Personal folder.
        /// </summary>
        private static string VeeProgramsFolder()
        {
            int length = VeerunNativeMethods.VEE_PROGRAMS_DIRgetStrlen();
            StringBuilder name = new StringBuilder(length);
            VeerunNativeMethods.VEE_PROGRAMS_DIRcopy(name, length);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name.ToString());
        }

        [Fact]
        public void Vee2NetLivesInItsOwnDomainOverAFreshCacheUntilReleased()
        {
            string programs = VeeProgramsFolder();
            string cache = Path.Combine(programs, "Cache");
            string stale = Path.Combine(cache, "stale.dll");
            // A uniquely named sibling of Cache shows that release deletes only the cache folder.
            string neighbour = Path.Combine(programs, "neighbour-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(cache);
            File.WriteAllText(stale, "old");
            Directory.CreateDirectory(neighbour);
            Vee2NetWrapper wrapper = Vee2NetWrapper.g_vee2NetWrapper;
            try
            {
                Vee2Net vee2Net = wrapper.GetVee2NetObject();
                Assert.NotNull(vee2Net);
                // Vee2Net lives in the other domain, so the caller holds a remoting proxy.
                Assert.True(RemotingServices.IsTransparentProxy(vee2Net));
                Assert.Equal(cache, wrapper.GetAppBaseDir(false));
                Assert.False(File.Exists(stale));
                // A second request returns the same object.
                Assert.Same(vee2Net, Vee2NetWrapper.g_vee2NetWrapper.GetVee2NetObject());

                wrapper.ReleaseVee2NetObject();
                Assert.False(Directory.Exists(cache));
                Assert.True(Directory.Exists(neighbour));
                Assert.Null(wrapper.GetAppBaseDir(false));
                // After the domain is unloaded, calls through the old proxy throw.
                Assert.Throws<AppDomainUnloadedException>(() => vee2Net.GetVee2NetEvent());
            }
            finally
            {
                // This runs even after the release above, so a failed assertion still unloads the
                // domain; a second release is expected to be accepted.
                wrapper.ReleaseVee2NetObject();
                Directory.Delete(neighbour);
            }
        }

        [Fact]
        public void AppBaseDirIsAFolderWithBackslashForAFolderOrAFileAndNothingForAMissingPath()
        {
            Vee2NetWrapper wrapper = Vee2NetWrapper.g_vee2NetWrapper;
            string folder = Path.Combine(Path.GetTempPath(), "vee-base-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(folder, "run.dat");
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, "");
            try
            {
                wrapper.SetAppBaseDir(folder);
                // A folder comes back with a backslash appended, a file gives its containing
                // folder with a backslash, and a missing path gives null.
                Assert.Equal(folder + "\\", wrapper.GetAppBaseDir(false));
                wrapper.SetAppBaseDir(file);
                Assert.Equal(folder + "\\", wrapper.GetAppBaseDir());
                wrapper.SetAppBaseDir(Path.Combine(folder, "missing"));
                Assert.Null(wrapper.GetAppBaseDir(false));
            }
            finally
            {
                // Resets the shared wrapper so later tests do not see this temporary folder.
                wrapper.SetAppBaseDir(null);
                Directory.Delete(folder, true);
            }
        }
    }
}
