/*
 * Wraps a native library of remote functions. During the Library base constructor AddFunction is
 * called once for each native collection item, turning each pointer into a RemoteFunction owned by
 * this library and storing it in m_functions. The kind flags report only the remote kind.
 */
using System;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    public class RemoteFunctionLibrary : Library, IRemoteFunctionLibrary
    {

        #region Constructor

        public RemoteFunctionLibrary(IntPtr libraryPtr, ICodeModel parent, string name) : base(libraryPtr, parent, name)
        {
        }

        #endregion

        protected override IFunction AddFunction(IntPtr ufIntPtr)
        {
            IFunction function = new RemoteFunction(ufIntPtr, this);
            m_functions.Add(function);
            return function;
        }

        #region IUserFunctionLibrary Members

        bool ILibrary.IsUserFunctionLibrary
        {
            get { return false; }
        }

        bool ILibrary.IsCompiledFunctionLibrary
        {
            get { return false; }
        }

        bool ILibrary.IsRemoteFunctionLibrary
        {
            get { return true; }
        }

        #endregion
    }
}
