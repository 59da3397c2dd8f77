/*
 * Exposes a library's native target handle and compares it with another native handle.
 */
using System;

namespace Agilent.Vee.Services
{
    public interface ILibraryInternal
    {
        IntPtr Target { get; }
        bool        IsSameNPortDeviceAs(IntPtr aLibrary);
    }
}
