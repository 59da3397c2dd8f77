/*
 * Maps a native library handle, passed as IntPtr, to its managed user-function library.
 */
using Agilent.Vee.ObjectModel; using System;

namespace Agilent.Vee.Services
{
    public interface     ICodeModelGetLibraryInternal
    {
        IUserFunctionLibrary GetUserFunctionLibraryForIntPtr(IntPtr aLibrary);
    }
}
