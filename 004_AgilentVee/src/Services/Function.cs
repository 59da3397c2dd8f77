/*
 * Abstract base for function wrappers that hold a native function pointer and their owning
 * library. Its IFunction and IFunctionInternal kind and name members throw
 * NotImplementedException; subclasses that list those interfaces again supply their own versions,
 * and calls through the interface reach those versions. The variable list, the pointer and the
 * event-handler check stay shared in this base.
 */
using System;
using System.Collections.ObjectModel;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Properties;

namespace Agilent.Vee.Services
{

    public abstract class Function : SolutionElement, IFunction, IFunctionInternal
    {
        public Function(IntPtr functionPtr, ILibrary library) : base()
        {
            m_functionPtr = functionPtr;
            m_library = library;
        }

        /// <summary>
        /// Variables tied to this function; filled and emptied only through AddVariable and
        /// RemoveVariable.
        /// </summary>
        private Collection<IVariable> m_variables = new Collection<IVariable>();
             
        #region IFunction Members

        ILibrary IFunction.ParentLibrary
        {
            get { return m_library; }
        }

        bool IFunction.IsUserFunction
        {
            get
            {
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }
        
        bool IFunction.IsCompiledFunction
        {
            get
            {
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }

        bool IFunction.IsRemoteFunction
        {
            get
            {
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }

        string IFunction.Name
        {
            get 
            {
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }

        string IFunction.CallingName
        {
            get 
            {
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }

        string IFunction.CallingNameWithInputParameters
        {
            get 
            {
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }

        #endregion
        
        #region IFunctionInternal Members

        IntPtr IFunctionInternal.FunctionPtr
        {
            get { return m_functionPtr; }
        }

        /// <summary>
        /// Returns a new read-only wrapper around the live list on each call, so later adds and
        /// removes show through it.
        /// </summary>
        ReadOnlyCollection<IVariable> IFunctionInternal.AssociatedVariables
        {
            get
            {
                return new ReadOnlyCollection<IVariable>(m_variables);
            }
        }

        /// <summary>
        /// Duplicates are kept; adding the same variable twice gives two entries.
        /// </summary>
        void IFunctionInternal.AddVariable(IVariable variable)
        {
            m_variables.Add(variable);
        }

        /// <summary>
        /// Removes the first equal entry only; an absent variable is ignored.
        /// </summary>
        void IFunctionInternal.RemoveVariable(IVariable variable)
        {
            m_variables.Remove(variable);
        }

        string IFunctionInternal.TargetObjectName
        {
            get { throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException); }
        }

        bool IFunctionInternal.IsValidEventHandler
        {
            get 
            {
                // Requires this object to implement IVeeObjectInternal, whose Target pointer is
                // passed to the native event-handler test.
                IVeeObjectInternal veeObjectInternal = this as IVeeObjectInternal;
                return VeerunInterop.VeerunNativeMethods.ufIsEventHandler(veeObjectInternal.Target);
            }
        }

        #endregion

        #region Protected Data

        /// <summary>
        /// Set once by the constructor; subclasses read these for native calls and for the
        /// calling-name prefix.
        /// </summary>
        protected IntPtr m_functionPtr;
        protected ILibrary m_library;
        #endregion
    }
}
