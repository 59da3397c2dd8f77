/*
 * Wraps a native library of compiled functions. The Library base constructor walks the native
 * function collection and calls AddFunction once for each entry. Here each pointer becomes a
 * CompiledFunction owned by this library and is stored in the shared m_functions list, and the
 * three kind flags report only the compiled-library kind.
 */
using System;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    public class CompiledFunctionLibrary : Library, ICompiledFunctionLibrary
    {
        public CompiledFunctionLibrary(IntPtr libraryPtr, ICodeModel parent, string name) : base(libraryPtr, parent, name)
        {
        }

        protected override IFunction AddFunction(IntPtr ufIntPtr)
        {
            IFunction function = new CompiledFunction(ufIntPtr, this);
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
            get { return true; }
        }

        bool ILibrary.IsRemoteFunctionLibrary
        {
            get { return false; }
        }

   #endregion
}
}
