/*
 * A variable owned by a user function library, which answers view and type queries through the
 * VeerunNativeMethods layer using the library scope and the library's Target. The library is set
 * at construction and must also implement ILibraryInternal, because each query casts it to reach
 * Target.
 */
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Services
{
    /// <summary>
    /// See ILibraryVariable. 
    /// </summary>
    public class LibraryVariable : Variable, ILibraryVariable, IVariableInternal
    {
        #region ILibraryVariable , IVariable

        /// <summary>
        /// See IVariable.
        /// </summary>
        void IVariable.ViewVariable()
        {
            ILibraryInternal library = m_userFunctionLibrary as ILibraryInternal;
            // A library that is not ILibraryInternal makes the as-cast null, and reading Target
            // then throws NullReferenceException.
            VeerunInterop.VeerunNativeMethods.viewLibraryVariable(m_variableName, library.Target);
        }

        /// <summary>
        /// See ILibraryVariable. 
        /// </summary>
        IUserFunctionLibrary ILibraryVariable.ParentLibrary
        {
            get
            {
                // Returns the library given to the constructor; nothing reassigns it.
                return m_userFunctionLibrary;
            }
        }
        #endregion

        #region  IVariableInternal

        /// <summary>
        /// See IVariableInternal.
        /// </summary>
        bool IVariableInternal.IsDotNetObject
        {
            get
            {

                ILibraryInternal library = m_userFunctionLibrary as ILibraryInternal;
                // The name is looked up with library scope inside the library's Target rather than
                // by name alone.
                return VeerunNativeMethods.isDotNetObject(m_variableName, library.Target, VeerunNativeMethods.VARIABLE_SCOPE.VARIABLE_SCOPE_LIBRARY);
            }
        }

        /// <summary>
        /// See IVariableInternal.
        /// </summary>
        bool IVariableInternal.IsExternalCOMObject
        {
            get
            {

                ILibraryInternal library = m_userFunctionLibrary as ILibraryInternal;
                // Same cast and lookup as IsDotNetObject, for the COM check.
                return VeerunNativeMethods.isExternalCOMObject(m_variableName, library.Target, VeerunNativeMethods.VARIABLE_SCOPE.VARIABLE_SCOPE_LIBRARY);
            }
        }
        #endregion

        /// <summary>
        /// Construction.
        /// </summary>
        /// <param name="variableName"></param>
        /// <param name="userFunctionLibrary"></param>
        /// 
        public LibraryVariable(string variableName,
            IUserFunctionLibrary userFunctionLibrary)
            : base(variableName)
        {
            // Stored as given, without a null check; a null library fails only when a query
            // dereferences it.
            m_userFunctionLibrary = userFunctionLibrary;
        }

        /// <summary>
        /// internals
        /// </summary>
        /// 
        private IUserFunctionLibrary m_userFunctionLibrary = null;
    }
}
