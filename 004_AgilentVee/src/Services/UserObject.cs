/*
 * A Context for user objects; its pointer, parent context and code model go to the base unchanged.
 */
using System;

using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    public class UserObject : Context, IUserObject
    {
        public UserObject(IntPtr nportPtr, IContext parent, ICodeModel codeModel) :
            base(nportPtr, parent, codeModel)
        {
        }
    }
}
