/*
 * Resolves native handles, passed as IntPtr, to the managed object and context that represent
 * them.
 */
using Agilent.Vee.ObjectModel; using System;

namespace Agilent.Vee.Services
{
    public interface ICodeModelGetVeeObjectInternal
    {
        IVeeObject GetVeeObjectForIntPtr(IntPtr anNPortDevice);
        IContext GetVeeContextForIntPtr(IntPtr aContext);
    }
}
