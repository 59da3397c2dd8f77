/*
 * Mirrors the native code model as managed objects: the main diagram, the local user function
 * library, imported libraries, global variables, and a map from native device pointers to their
 * IVeeObject wrappers. The constructor builds the starting state by querying the native runtime
 * once. After that, the ICodeModelInternal methods keep the state in step with native
 * notifications. Most of them change the collections before raising the matching public event, so
 * handlers see the model already updated; clearing globals raises each deletion before removing
 * the variables. Libraries are matched to native pointers by comparing each wrapper's Target.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;



namespace Agilent.Vee.Services
{
    public class CodeModel : SolutionElement, ICodeModel, ICodeModelGetVeeObjectInternal, ICodeModelGetLibraryInternal, ICodeModelInternal
    {
        /// <summary>
        /// Holds every non-local library. The local user function library is kept separately in
        /// m_localUserFunctionLibrary and never appears here.
        /// </summary>
        private Collection<ILibrary> m_importedLibraries = new Collection<ILibrary>();
        private Collection<IGlobalVariable> m_globalVariables = new Collection<IGlobalVariable>();
        private ICodeProject m_project;
        private IUserFunctionLibrary m_localUserFunctionLibrary = null;
        private IMainUserObject m_main = null;
        /// <summary>
        /// Maps native device pointers to their managed wrappers. Entries are added and removed
        /// only through AddNPortDeviceToDictionary and RemoveNPortDeviceFromDictionay.
        /// </summary>
        private Dictionary<IntPtr, IVeeObject> m_nPortDeviceDictionary = new Dictionary<IntPtr, IVeeObject>();

        /// <summary>
        /// The project must be stored before CreateCodeModelInfo runs, because the wrappers it
        /// creates receive this model.
        /// </summary>
        public CodeModel(ICodeProject project)
        {
            m_project = project;
            CreateCodeModelInfo();
        }

        /// <summary>
        /// Builds the main diagram from the native root context. If any local user function
        /// libraries exist, only the one at index 0 is wrapped; with none, the local library stays
        /// null. Every declared global is wrapped as a DeclaredGlobalVariable in native index
        /// order.
        /// </summary>
        private void CreateCodeModelInfo()
        {
            // Create root context and main diagram
            IntPtr aRootContext = VeerunNativeMethods.codeModelGetRootContext();
            m_main = new Main(aRootContext, this);

            // Create local user function library
            IntPtr localCodeLibraries = VeerunNativeMethods.rootCtxGetLibrariesOfType(VeeConstants.def_USER_FUNC_LOCAL);
            if (VeerunNativeMethods.collectionGetSize(localCodeLibraries) > 0)
            {
                IntPtr localCodeLibrary = VeerunNativeMethods.collectionGetItemAtIndex(localCodeLibraries, 0);
                m_localUserFunctionLibrary = (IUserFunctionLibrary)CreateLibrary(localCodeLibrary, VeeConstants.def_USER_FUNC_LOCAL);
            }

            // Create global variables
            int num = VeerunNativeMethods.declGlobsNumDeclaredVars();
            for (int i = 0; i < num; i++)
            {
                string name = Marshal.PtrToStringAnsi(VeerunNativeMethods.declGlobsGetDeclaredGlobalSymbolNameAt(i));
                IGlobalVariable aGlobalVariable = new DeclaredGlobalVariable(name, this);
                m_globalVariables.Add(aGlobalVariable);
            }
        }

        /// <summary>
        /// Finds and removes the first imported library of type TLibraryType that wraps the given
        /// native library, and returns it, or null if none matches. It returns right after Remove,
        /// so the foreach never moves on over the collection it has just modified.
        /// </summary>
        private ILibrary RemoveImportedLibary<TLibraryType>(IntPtr aLibrary) where TLibraryType : Library
        {
            foreach (ILibrary anImportedLibrary in m_importedLibraries)
            {
                TLibraryType aLib = anImportedLibrary as TLibraryType;
                if (aLib != null && ((ILibraryInternal)aLib).IsSameNPortDeviceAs(aLibrary))
                {
                    m_importedLibraries.Remove(anImportedLibrary);
                    return anImportedLibrary;
                }
            }
            return null;
        }
        /// <summary>
        /// Picks the wrapper class from aType. The local library gets its display name from
        /// resources, and all other kinds take the native library name. An aType matching none of
        /// the four constants yields null.
        /// </summary>
        private ILibrary CreateLibrary(IntPtr aLibrary, int aType)
        {
            ILibrary retLib = null;
            String libName = null;

            if (aType != VeeConstants.def_USER_FUNC_LOCAL)
            {
                libName = Marshal.PtrToStringAnsi(VeerunNativeMethods.libraryGetName(aLibrary));
            }

            // Create imported user function library
            if (aType == VeeConstants.def_USER_FUNC_LOCAL)
            {
                retLib = new UserFunctionLibrary(aLibrary, this, Agilent.Vee.Properties.Resources.UserFunctionLibraryName, false);
            }
            else if (aType == VeeConstants.def_USER_FUNC_EXTERNAL)
            {
                retLib = new UserFunctionLibrary(aLibrary, this, libName.ToString(), true);
            }
            else if (aType == VeeConstants.def_USER_FUNC_RPC)
            {
                retLib = new RemoteFunctionLibrary(aLibrary, this, libName.ToString());
            }
            else if (aType == VeeConstants.def_USER_FUNC_DLL)
            {
                retLib = new CompiledFunctionLibrary(aLibrary, this, libName.ToString());
            }

            return retLib;
        }

        /// <summary>
        /// Checks the local library first, then the imported ones in order, comparing Target with
        /// the native pointer. It returns null when nothing matches.
        /// </summary>
        private ILibrary FindLibrary(IntPtr aLibrary)
        {
            if (m_localUserFunctionLibrary != null && ((ILibraryInternal)m_localUserFunctionLibrary).Target == aLibrary)
            {
                return m_localUserFunctionLibrary;
            }

            if (m_importedLibraries != null)
            {
                foreach (ILibrary aLibraryObject in m_importedLibraries)
                {
                    ILibraryInternal aLibraryInternal = aLibraryObject as ILibraryInternal;
                    if (aLibraryInternal.Target == aLibrary)
                    {
                        return aLibraryObject;
                    }
                }

            }
            return null;
        }

        #region ICodeModel Members

        /// <summary>
        /// Each ICodeModel getter calls CheckSolutionValid before returning anything.
        /// </summary>
        IProject ICodeModel.Project
        {
            get
            {
                this.CheckSolutionValid();
                return m_project;
            }
        }

        IUserFunctionLibrary ICodeModel.LocalUserFunctionLibrary
        {
            get
            {
                this.CheckSolutionValid();
                return m_localUserFunctionLibrary;
            }
        }

        ReadOnlyCollection<ILibrary> ICodeModel.ImportedLibraries
        {
            get
            {
                this.CheckSolutionValid();
                // ReadOnlyCollection wraps the live list rather than copying it, so callers see
                // later additions and removals.
                return new ReadOnlyCollection<ILibrary>(m_importedLibraries);
            }
        }

        IMainUserObject ICodeModel.Main
        {
            get
            {
                this.CheckSolutionValid();
                return m_main;
            }
        }

        ReadOnlyCollection<IGlobalVariable> ICodeModel.GlobalVariables
        {
            get
            {
                this.CheckSolutionValid();
                return new ReadOnlyCollection<IGlobalVariable>(m_globalVariables);
            }
        }

        public event EventHandler<LibraryEventArgs> LibraryLoaded;
        public event EventHandler<LibraryEventArgs> LibraryDeleted;
        public event EventHandler<VariableEventArgs> GlobalVariableAdded;
        public event EventHandler<VariableEventArgs> GlobalVariableDeleted;
        public event EventHandler<VariableEventArgs> RefreshLocalUserFunction;

        #endregion

        #region ICodeModelInternal Members

        /// <summary>
        /// TryGetValue leaves aVeeObject null when the pointer is unknown, so unknown pointers
        /// return null rather than throwing.
        /// </summary>
        IVeeObject ICodeModelGetVeeObjectInternal.GetVeeObjectForIntPtr(IntPtr aNPortDevice)
        {
            IVeeObject aVeeObject;
            m_nPortDeviceDictionary.TryGetValue(aNPortDevice, out aVeeObject);
            return aVeeObject;
        }

        /// <summary>
        /// Returns null both when the pointer is unknown and when the object found is not an
        /// IContext.
        /// </summary>
        IContext ICodeModelGetVeeObjectInternal.GetVeeContextForIntPtr(IntPtr aContext)
        {
            IVeeObject aVeeObject = ((ICodeModelGetVeeObjectInternal)this).GetVeeObjectForIntPtr(aContext);
            return aVeeObject as IContext;
        }

        /// <summary>
        /// Searches the same way as FindLibrary. If the matching imported library is not a user
        /// function library, for example a remote or compiled one, the as-cast returns null.
        /// </summary>
        IUserFunctionLibrary ICodeModelGetLibraryInternal.GetUserFunctionLibraryForIntPtr(IntPtr aLibrary)
        {
            if (m_localUserFunctionLibrary != null)
            {
                ILibraryInternal aLib = m_localUserFunctionLibrary as ILibraryInternal;
                if (aLib.Target == aLibrary)
                {
                    return m_localUserFunctionLibrary;
                }
            }

            foreach (ILibrary _library in m_importedLibraries)
            {
                ILibraryInternal aLib = _library as ILibraryInternal;
                if (aLib.Target == aLibrary)
                {
                    return _library as IUserFunctionLibrary;
                }
            }

            return null;
        }

        /// <summary>
        /// Dictionary.Add throws if the pointer is already present, so each device must be removed
        /// before it can be registered again.
        /// </summary>
        void ICodeModelInternal.AddNPortDeviceToDictionary(IntPtr aNPortDevice, IVeeObject veeObject)
        {
            m_nPortDeviceDictionary.Add(aNPortDevice, veeObject);
        }

        /// <summary>
        /// Removing a pointer that is not in the map does nothing.
        /// </summary>
        void ICodeModelInternal.RemoveNPortDeviceFromDictionay(IntPtr aNPortDevice)
        {
            m_nPortDeviceDictionary.Remove(aNPortDevice);
        }

        /// <summary>
        /// Does nothing and raises no event for an unknown library type. A non-imported user
        /// function library replaces the current local one instead of being added to the list.
        /// </summary>
        void ICodeModelInternal.RaiseLibraryLoadedEvent(IntPtr aLibrary, int aType)
        {
            ILibrary newLibrary = CreateLibrary(aLibrary, aType);
            if (newLibrary == null)
            {
                return;
            }

            IUserFunctionLibrary aUserFunctionLibrary = newLibrary as IUserFunctionLibrary;
            if (aUserFunctionLibrary != null && aUserFunctionLibrary.IsImported == false)
            {
                m_localUserFunctionLibrary = aUserFunctionLibrary;
            }
            else
            {
                m_importedLibraries.Add(newLibrary);
            }

            // Copying the delegate to a local before the null check means an unsubscribe between
            // the check and the call cannot cause a null invocation.
            EventHandler<LibraryEventArgs> handler = LibraryLoaded;
            if (handler != null)
            {
                handler(this, new LibraryEventArgs(newLibrary));
            }
        }

        /// <summary>
        /// An unknown native pointer is ignored. Otherwise the library leaves the model before the
        /// event fires, so handlers already see it gone.
        /// </summary>
        void ICodeModelInternal.RaiseLibraryDeletedEvent(IntPtr aLibrary)
        {
            ILibrary theLibrary = FindLibrary(aLibrary);

            if (theLibrary == null)
            {
                return;
            }

            IUserFunctionLibrary aUserFunctionLibrary = theLibrary as IUserFunctionLibrary;
            if (aUserFunctionLibrary != null && aUserFunctionLibrary.IsImported == false)
            {
                m_localUserFunctionLibrary = null;
            }
            else
            {
                m_importedLibraries.Remove(theLibrary);
            }

            // Both local and imported user function libraries have every function's context
            // cleared before LibraryDeleted is raised.
            if (aUserFunctionLibrary != null)
            {
                // make sure the user functions winnow out references to them
                foreach (IUserFunction function in aUserFunctionLibrary.Functions)
                {
                    (function as IContextInternal).Clear();
                }
            }
            EventHandler<LibraryEventArgs> handler = LibraryDeleted;
            if (handler != null)
            {
                handler(this, new LibraryEventArgs(theLibrary));
            }
        }

        /// <summary>
        /// No name check is made, so adding a name that already exists gives two entries with that
        /// name.
        /// </summary>
        void ICodeModelInternal.RaiseGlobalVariableAddedEvent(string variableName, bool isDeclared)
        {
            IGlobalVariable _variable;
            if (isDeclared)
            {
                _variable = new DeclaredGlobalVariable(variableName, this);
            }
            else
            {
                _variable = new UndeclaredGlobalVariable(variableName, this);
            }
            m_globalVariables.Add(_variable);

            EventHandler<VariableEventArgs> handler = GlobalVariableAdded;
            if (handler != null)
            {
                handler(this, new VariableEventArgs(_variable));
            }
        }

        /// <summary>
        /// Only the first variable whose Name equals the given name is removed; a missing name
        /// raises nothing.
        /// </summary>
        void ICodeModelInternal.RaiseGlobalVariableDeletedEvent(string name)
        {
            IGlobalVariable _variable = null;
            foreach (IGlobalVariable _globalVariable in m_globalVariables)
            {
                if (_globalVariable.Name == name)
                {
                    _variable = _globalVariable;
                    break;
                }
            }

            if (_variable == null)
            {
                return;
            }

            m_globalVariables.Remove(_variable);

            EventHandler<VariableEventArgs> handler = GlobalVariableDeleted;
            if (handler != null)
            {
                handler(this, new VariableEventArgs(_variable));
            }
        }

        /// <summary>
        /// Each removed variable gets its own GlobalVariableDeleted event, raised while it is still
        /// in m_globalVariables. The removals come afterwards from a separate list, because
        /// removing inside the foreach would break the enumeration. For example, with three globals
        /// of which two are declared, passing true raises two events and leaves one variable.
        /// </summary>
        void ICodeModelInternal.RaiseGlobalVariableClearedEvent(bool isDeclared)
        {
            if (m_globalVariables.Count == 0)
            {
                return;
            }
            Collection<IGlobalVariable> _variableList = new Collection<IGlobalVariable>();
            foreach (IGlobalVariable _variable in m_globalVariables)
            {
                if (isDeclared == _variable.IsDeclared)
                {
                    _variableList.Add(_variable);
                    EventHandler<VariableEventArgs> handler = GlobalVariableDeleted;
                    if (handler != null)
                    {
                        handler(this, new VariableEventArgs(_variable));
                    }
                }
            }

            foreach (IGlobalVariable _variable in _variableList)
            {
                m_globalVariables.Remove(_variable);
            }
        }

        /// <summary>
        /// The name is wrapped in a temporary ContextVariable with a null second argument only to
        /// carry it in the event. Nothing is stored in the model.
        /// </summary>
        void ICodeModelInternal.RaiseRefreshLocalUserFunctionEvent(string variableName)
        {
            ContextVariable _variable = new ContextVariable(variableName, null);

            EventHandler<VariableEventArgs> handler = RefreshLocalUserFunction;
            if (handler != null)
            {
                handler(this, new VariableEventArgs(_variable));
            }
        }
        #endregion

    }
}
