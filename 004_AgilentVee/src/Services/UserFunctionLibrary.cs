/*
 * Wraps a native user function library as UserFunction wrappers plus a list of declared library
 * variables, and keeps both lists in step with native change notifications. Building reads the
 * functions through the base and then the declared variable names. Afterwards the Raise methods
 * add or remove entries and then fire the matching event. Pointer lookups search each function and
 * the objects nested inside it, which deletion relies on.
 */
using System;
using System.Collections.ObjectModel;

using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;


namespace Agilent.Vee.Services
{
    public class UserFunctionLibrary : Library, IUserFunctionLibrary, IUserFunctionLibraryInternal, ICodeModelGetVeeObjectInternal
    {
        public UserFunctionLibrary(IntPtr libraryPtr, ICodeModel parent, string name, bool isImported)
            : base(libraryPtr, parent, name)
        {
            // Set only after the base constructor has run CreateLibraryInfo, so it still reads
            // false during that initial scan.
            m_isImported = isImported;
        }

        protected override IFunction AddFunction(IntPtr ufIntPtr)
        {
            // The new UserFunction reads this library's CodeModel while being constructed.
            IFunction function = new UserFunction(ufIntPtr, this);
            m_functions.Add(function);
            return function;
        }

        protected override void CreateLibraryInfo()
        {
            // Functions are read first, then declared variables; m_libraryVariables already exists
            // here because field initializers run before the base constructor.
            base.CreateLibraryInfo();
            
            int libVarCount = VeerunNativeMethods.userFunctionLibraryGetNumberOfDeclaredVars(m_library);
            if (libVarCount > 0)
            {
                for (int i = 0; i < libVarCount; i++)
                {
                    IntPtr varPtr = VeerunNativeMethods.userFunctionLibraryGetDeclaredVarNameAtIndex(m_library, i);
                    // Each native name is copied out as an ANSI string and wrapped with this
                    // library as owner.
                    ILibraryVariable libraryVar = new LibraryVariable(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(varPtr), this);
                    m_libraryVariables.Add(libraryVar);
                }
            }
        }

        #region IUserFunctionLibrary Members

        bool ILibrary.IsUserFunctionLibrary
        {
            get { return true; }
        }

        bool ILibrary.IsCompiledFunctionLibrary
        {
            get { return false; }
        }

        bool ILibrary.IsRemoteFunctionLibrary
        {
            get { return false; }
        }

        bool IUserFunctionLibrary.IsImported
        {
            get { return m_isImported; }
        }

        bool IUserFunctionLibrary.IsSecured
        {
            get 
            {
                ILibraryInternal libraryInternal = this;
                if (libraryInternal != null)
                {
                    // The secured state is read from native code on each call, not cached.
                    return VeerunNativeMethods.extUFLibIsSecured(libraryInternal.Target);
                }
                return false; 
            }
        }

        ReadOnlyCollection<ILibraryVariable> IUserFunctionLibrary.LibraryVariables
        {
            // A fresh read-only wrapper over the live variable list on each call.
            get { return new ReadOnlyCollection<ILibraryVariable>(m_libraryVariables); }
        }

        // Event support
        public event EventHandler<UserFunctionEventArgs> LocalLibraryUserFunctionAdded;
        /// <summary>
        /// These events fire only from the internal Raise methods, after the matching list has
        /// already been updated.
        /// </summary>
        public event EventHandler<UserFunctionEventArgs> LocalLibraryUserFunctionDeleted;

        public event EventHandler<VariableEventArgs> LibraryVariableAdded;
        public event EventHandler<VariableEventArgs> LibraryVariableDeleted;
        #endregion

        #region IUserFunctionLibraryInternal Members

        void IUserFunctionLibraryInternal.RaiseLocalUserFunctionAddedEvent(IntPtr ufIntPtr)
        {
            // The wrapper is stored in m_functions before any handler runs, so handlers see it in
            // Functions.
            IFunction newFunction = AddFunction(ufIntPtr);
            IUserFunction newUserFunction = newFunction as IUserFunction;
            if (newUserFunction == null)
            {
                return;
            }

            // Raise event
            EventHandler<UserFunctionEventArgs> userFunctionEvent = LocalLibraryUserFunctionAdded;
            // Copying the delegate to a local first means a handler removed between the check and
            // the call cannot leave a null to invoke.
            if (userFunctionEvent != null)
            {
                UserFunctionEventArgs args = new UserFunctionEventArgs(newUserFunction);
                userFunctionEvent(this, args);
            }
        }

        void IUserFunctionLibraryInternal.RaiseLocalUserFunctionDeletedEvent(IntPtr ufIntPtr)
        {
            // When the pointer matches no user function this is null, and handlers still receive
            // event args holding null.
            IUserFunction deletedFunction = DeleteUserFunction(ufIntPtr);

            // Raise event
            EventHandler<UserFunctionEventArgs> userFunctionEvent = LocalLibraryUserFunctionDeleted;
            if (userFunctionEvent != null)
            {
                UserFunctionEventArgs args = new UserFunctionEventArgs(deletedFunction);
                userFunctionEvent(this, args);
            }
        }

        void IUserFunctionLibraryInternal.RaiseLibraryVariableAddedEvent(string variableName)
        {
            // No duplicate check: raising the same name twice stores two variables.
            ILibraryVariable newUserVar = new LibraryVariable(variableName, this);
            m_libraryVariables.Add(newUserVar);
            EventHandler<VariableEventArgs> varEvent = LibraryVariableAdded;
            if (varEvent != null)
            {
                varEvent(this, new VariableEventArgs(newUserVar));
            }
        }

        void IUserFunctionLibraryInternal.RaiseLibraryVariableDeletedEvent(string name)
        {
            ILibraryVariable deletedLibVar = null;
            // Picks the first variable whose name matches exactly, compared case-sensitively; an
            // unknown name returns without firing the event.
            foreach(ILibraryVariable libVar in m_libraryVariables)
            {
                if (libVar.Name == name)
                {
                    deletedLibVar = libVar;
                    break;
                }
            }

            if (deletedLibVar == null)
            {
                return;
            }           

            m_libraryVariables.Remove(deletedLibVar);

            EventHandler<VariableEventArgs> varEvent = LibraryVariableDeleted;
            if (varEvent != null)
            {
                varEvent(this, new VariableEventArgs(deletedLibVar));
            }
        }

        public IUserFunction DeleteUserFunction(IntPtr ufIntPtr)
        {
            // The lookup also searches nested objects, so this is null unless the match is a user
            // function; removing null from the list changes nothing.
            IUserFunction deletedFunction = ((ICodeModelGetVeeObjectInternal)this).GetVeeObjectForIntPtr(ufIntPtr) as IUserFunction;
            m_functions.Remove(deletedFunction);
            if (deletedFunction != null)
            {
                IContextInternal contextInternal = deletedFunction as IContextInternal;
                // Clear runs only on a found function and after it has left m_functions.
                contextInternal.Clear();
            }
            return deletedFunction;
        }

        IVeeObject ICodeModelGetVeeObjectInternal.GetVeeObjectForIntPtr(IntPtr anNPortDevice)
        {
            if (m_functions == null)
            {
                return null;
            }

            // Each function is checked against its own pointer first, then asked to search its
            // contents; the first match in list order wins, and null means no match.
            foreach (IUserFunction userFunction in m_functions)
            {
                IVeeObjectInternal functionAsVeeObjectInternal = userFunction as IVeeObjectInternal;
                if (functionAsVeeObjectInternal != null)
                {
                    if (functionAsVeeObjectInternal.IsSameNPortDeviceAs(anNPortDevice))
                    {
                        return userFunction;
                    }

                    IContext context = userFunction;
                    if (context != null)
                    {
                        ICodeModelGetVeeObjectInternal contextAsModelGetterInternal = context as ICodeModelGetVeeObjectInternal;
                        if (contextAsModelGetterInternal != null)
                        {
                            IVeeObject foundObject = contextAsModelGetterInternal.GetVeeObjectForIntPtr(anNPortDevice);
                            if (foundObject != null)
                            {
                                return foundObject;
                            }
                        }
                    }
                }
            }

            return null;
        }

        IContext ICodeModelGetVeeObjectInternal.GetVeeContextForIntPtr(IntPtr aContext)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// Fixed at construction; decides whether member calling names get the library-name prefix.
        /// </summary>
        private bool m_isImported;
        /// <summary>
        /// Declared library variables in native order from the initial scan, then appended to or
        /// removed from by the Raise methods.
        /// </summary>
        private Collection<ILibraryVariable> m_libraryVariables = new Collection<ILibraryVariable>();
    }
}
