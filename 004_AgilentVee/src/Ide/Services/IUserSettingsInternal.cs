using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using System.Threading;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Unmanaged code has utilities to determine the user's "VEE Home" directory.
    /// This class currently calls into unmanged VEE functions.
    /// </summary>
    public interface IUserSettingsInternal
    {
        /// <summary>
        /// The folder paths come from native code, which knows where the user home folder is.
        /// </summary>
        string VeeUserFolderPath();

        string GetCurrentVersionHomeDir();

        bool IsFirstTimeLaunching { get; }

		/// <summary>
		/// The mutex is passed by reference so the caller keeps what was opened and later passes it
		/// to SafeReleaseMutex.
		/// </summary>
		void OpenMutexAndWait(string mutexString, ref Mutex mutex);

		/// <summary>
		/// Passed by reference so the implementation can reset the caller's variable after
		/// releasing.
		/// </summary>
		void SafeReleaseMutex(ref Mutex mutex);
	}
}
