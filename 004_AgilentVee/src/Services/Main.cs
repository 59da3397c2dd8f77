/*
 * The top-level user object: it has no parent context. Looking up a native pointer first checks
 * its own pointer and returns itself on a match, and only then falls back to the inherited search.
 */
using System;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    public class Main : UserObject, IMainUserObject
    {
        public Main(IntPtr nportPtr, ICodeModel codeModel)
            : base(nportPtr, null, codeModel)
        {
        }

        public override IVeeObject GetVeeObjectForIntPtr(IntPtr anNPortDevice)
        {
            IVeeObjectInternal internalImplementation = this as IVeeObjectInternal;
            if (internalImplementation.IsSameNPortDeviceAs(anNPortDevice))
            {
                return this;
            }
            return base.GetVeeObjectForIntPtr(anNPortDevice);
        }
    }
}
