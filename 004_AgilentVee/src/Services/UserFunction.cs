/*
 * Wraps a user-defined function as a Context, so its name comes from the object's Title and its
 * native pointer from the base. It belongs to a user function library, whose import state decides
 * whether calling names carry the library name as a prefix. The calling name with inputs adds the
 * native input-terminal list in parentheses, and the target object name is cut from the Title at
 * its last underscore. It keeps its own variable list, separate from the one in Function.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    public class UserFunction : Context, IUserFunction, IFunctionInternal
    {
        public UserFunction(IntPtr nportPtr, IUserFunctionLibrary parent) : base(nportPtr, null, parent.CodeModel)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parentLibrary");
            }
            m_userFunctionLibrary = parent;
        }
 
        /// <summary>
        /// Asks the native side for the list length first, sizes the buffer to it, then lets the
        /// native call fill that buffer.
        /// </summary>
        private string InputTermNames()
        {
            IVeeObjectInternal veeObjectInternal = this;
            IntPtr ptr = veeObjectInternal.Target;

            int length = VeerunNativeMethods.ufInputTermListStrlen(ptr);
            StringBuilder buffer = new StringBuilder(length);
            VeerunNativeMethods.ufInputTermList(ptr, buffer, length);
            return buffer.ToString();
        }
 
        #region IFunction Members

        ILibrary IFunction.ParentLibrary
        {
            get
            {
                CheckSolutionValid();
                return m_userFunctionLibrary;
            }
        }

        bool IFunction.IsCompiledFunction
        {
            get { return false; }
        }

        bool IFunction.IsRemoteFunction
        {
            get { return false; }
        }

        bool IFunction.IsUserFunction
        {
            get { return true; }
        }

        string IFunction.Name
        {
            get 
            {
                IVeeObject veeObject = this;
                return veeObject.Title;
            }
        }

        /// <summary>
        /// Get VEE calling name of the function.
        /// </summary>
        /// <returns>VEE calling name of the function</returns>
        string IFunction.CallingName
        {
            get 
            {
                IVeeObject veeObject = this;
                string functionName = veeObject.Title;
                // Example: Title Init in a library named Lib gives Lib.Init when the library is
                // imported and Init when it is not.
                if (m_userFunctionLibrary.IsImported)
                {
                    // Library functions are called with the name of the library as a prefix
                    string libraryImportedName = ((ILibrary)m_userFunctionLibrary).Name;
                    return libraryImportedName + "." + functionName;
                }
                return functionName;
            }
        }

        string IFunction.CallingNameWithInputParameters
        {
            get 
            {
                // Example: CallingName Lib.Init with input list text X gives Lib.Init(X); an empty
                // list gives Lib.Init().
                string callingName = ((IFunction)this).CallingName;
                string inputTermNames = InputTermNames();
                return callingName + "(" + inputTermNames + ")";
            }
        }

    #endregion

        #region IUserFunction Members

        bool IUserFunction.IsImported
        {
            get { return m_userFunctionLibrary.IsImported; }
        }

        #endregion

        #region IFunctionInternal Members

        IntPtr IFunctionInternal.FunctionPtr
        {
            // Returns the Context's native pointer, as UserFunction holds no separate function
            // pointer.
            get { return NPortDeviceIntPtr; }
        }

        ReadOnlyCollection<IVariable> IFunctionInternal.AssociatedVariables
        {
            get
            {
                return new ReadOnlyCollection<IVariable>(m_variables);
            }
        }

        void IFunctionInternal.AddVariable(IVariable variable)
        {
            m_variables.Add(variable);
        }

        void IFunctionInternal.RemoveVariable(IVariable variable)
        {
            m_variables.Remove(variable);
        }

        string IFunctionInternal.TargetObjectName
        {
            get
            {
                IVeeObject veeObject = this;
                // Cuts at the last underscore: Button1_Click gives Button1 and a_b_c gives a_b. A
                // Title starting with its only underscore gives an empty string, and a Title with
                // no underscore gives null.
                int lastIndex = veeObject.Title.LastIndexOf("_");
                if (lastIndex < 0)
                {
                    return null;
                }
                else
                {
                    return veeObject.Title.Remove(lastIndex);
                }
            }
        }

        bool IFunctionInternal.IsValidEventHandler
        {
            get
            {
                IVeeObjectInternal veeObjectInternal = this;
                return VeerunNativeMethods.ufIsEventHandler(veeObjectInternal.Target);
            }
        }

        #endregion

        private IUserFunctionLibrary m_userFunctionLibrary;
        /// <summary>
        /// Variables tied to this function, changed only through AddVariable and RemoveVariable;
        /// AssociatedVariables wraps this live list.
        /// </summary>
        private Collection<IVariable> m_variables = new Collection<IVariable>();
    }
}
