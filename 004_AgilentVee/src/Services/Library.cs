/*
 * Abstract base for function libraries built over a native library pointer. The constructor stores
 * the pointer, code model and name, then calls CreateLibraryInfo, which reads the native function
 * collection and hands each item to the subclass's AddFunction to wrap and store. Because that
 * virtual call runs inside the base constructor, subclass field initializers have run but subclass
 * constructor bodies have not.
 */
using System;
using System.Collections.ObjectModel;

using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    public abstract class Library : SolutionElement, ILibrary, ILibraryInternal
    {
        #region Protected Data
        protected IntPtr m_library;
        protected string m_libraryName;
        #endregion

        public Library(IntPtr libraryPtr, ICodeModel codeModel, string name)
        {
            m_library = libraryPtr;
            m_codeModel = codeModel;
            m_libraryName = name;
            // Must stay last: CreateLibraryInfo reads m_library, and the UserFunction wrappers
            // built during it read CodeModel while being constructed.
            CreateLibraryInfo();
        }

        protected virtual void CreateLibraryInfo()
        {
            IntPtr libFuncCollection = VeerunNativeMethods.libraryGetFunctionCollection(m_library);
            int funcCount = VeerunNativeMethods.collectionGetSize(libFuncCollection);
            if (funcCount > 0)
            {
                // With a count of zero or less no function is added; indexes run 0 to funcCount -
                // 1, e.g. a count of 3 wraps items 0, 1 and 2 in that order.
                for (int i = 0; i < funcCount; i++)
                {
                    IntPtr userFunctionPtr = VeerunNativeMethods.collectionGetItemAtIndex(libFuncCollection, i);

                    // Turn NPortDevice pointer into IFunction
                    AddFunction(userFunctionPtr);
                }
            }
        }

        public ICodeModel CodeModel
        { 
            get 
            {
                // Validation runs before every read of the code model.
                CheckSolutionValid();
                return m_codeModel; 
            }
        }

        /// <summary>
        /// Each subclass creates its own function wrapper, appends it to m_functions and returns
        /// it.
        /// </summary>
        protected abstract IFunction AddFunction(IntPtr ufIntPtr);
        protected Collection<IFunction> m_functions = new Collection<IFunction>();
        private ICodeModel m_codeModel;

        #region ILibrary Members

        string ILibrary.Name
        {
            get { return m_libraryName; }
        }

        bool ILibrary.IsUserFunctionLibrary
        {
            get 
            {
                throw new NotImplementedException(Agilent.Vee.Properties.Resources.ProgramExplorer_NotImplementException);
            }
        }

        bool ILibrary.IsCompiledFunctionLibrary
        {
            get 
            {
                throw new NotImplementedException(Agilent.Vee.Properties.Resources.ProgramExplorer_NotImplementException);
            }
        }

        bool ILibrary.IsRemoteFunctionLibrary
        {
            get 
            {
                throw new NotImplementedException(Agilent.Vee.Properties.Resources.ProgramExplorer_NotImplementException);
            }
        }

        /// <summary>
        /// The returned wrapper views the live list, so functions added or removed later appear in
        /// it.
        /// </summary>
        ReadOnlyCollection<IFunction> ILibrary.Functions
        {
            get
            {
                if (m_functions == null)
                {
                    return new ReadOnlyCollection<IFunction>(new Collection<IFunction>());
                }
                return new ReadOnlyCollection<IFunction>(m_functions);
            }
        }
        #endregion

        #region ILibraryInternal Members

        IntPtr ILibraryInternal.Target
        {
            get { return m_library; }
        }

        bool ILibraryInternal.IsSameNPortDeviceAs(IntPtr aLibrary)
        {
            // Identity is pointer equality with the native library handle.
            return m_library == aLibrary;
        }

        #endregion
    }
}
