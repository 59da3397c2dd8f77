/*
 * Two concrete global variables built on GlobalVariable, told apart by IsDeclared. The declared
 * kind asks the VeerunNativeMethods layer about its value by name, with the declared-global scope
 * and IntPtr.Zero in place of an owner's Target. The undeclared kind answers the .NET and COM
 * queries with a constant false. Both re-implement the IVariable and IVariableInternal members
 * that the Variable base would otherwise answer by throwing NotImplementedException.
 */
using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;


namespace Agilent.Vee.Services
{
    /// <summary>
    /// See IDeclaredGlobalVariable. 
    /// </summary>
    public class DeclaredGlobalVariable : GlobalVariable, IDeclaredGlobalVariable, IVariableInternal
    {
        #region IDeclaredGlobalVariable, IGlobalVariable, IVariable

        /// <summary>
        /// See IVariable.
        /// </summary>
       void IVariable.ViewVariable()
        {
          // Looks the variable up only by m_variableName, with no owner target passed, unlike
          // context and library variables.
          VeerunInterop.VeerunNativeMethods.viewDeclaredGlobalVariable(m_variableName);
        }

       /// <summary>
        /// See IGlobalVariable. 
       /// </summary>
       bool IGlobalVariable.IsDeclared
        {
            get
            {
                // Constant true; this re-implementation replaces GlobalVariable's version, which
                // throws NotImplementedException.
                return true;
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
                // IntPtr.Zero goes where local and library variables pass their owner's Target,
                // and the scope flag selects declared globals.
                return VeerunNativeMethods.isDotNetObject(m_variableName, System.IntPtr.Zero, VeerunNativeMethods.VARIABLE_SCOPE.VARIABLE_SCOPE_GLOBAL_DECLARED);
            }
        }

        /// <summary>
        /// See IVariableInternal.
        /// </summary>
        bool IVariableInternal.IsExternalCOMObject
        {
            get
            {
                // Same lookup as IsDotNetObject, with the same zero target and declared-global
                // scope.
                return VeerunNativeMethods.isExternalCOMObject(m_variableName, System.IntPtr.Zero, VeerunNativeMethods.VARIABLE_SCOPE.VARIABLE_SCOPE_GLOBAL_DECLARED);
            }
        }
        #endregion

       /// <summary>
       /// Construction.
       /// </summary>
       /// <param name="variableName"></param>
        /// <param name="codeModel"></param>
       public DeclaredGlobalVariable(string variableName, ICodeModel codeModel)
            : base(variableName, codeModel)
        {

        }
    }

    /// <summary>
    /// See IUndeclaredGlobalVariable.
    /// </summary>
    public class UndeclaredGlobalVariable : GlobalVariable, IUndeclaredGlobalVariable, IVariableInternal
    {
        #region IUndeclaredGlobalVariable, IGlobalVariable, IVariable

         /// <summary>
        /// See IVariable.
         /// </summary>
        void IVariable.ViewVariable()
        {
            // Uses a separate native entry for undeclared globals, again keyed only by name.
            VeerunInterop.VeerunNativeMethods.viewUndeclaredGlobalVariable(m_variableName);
        }

        /// <summary>
        /// See IGlobalVariable. 
        /// </summary>
       bool IGlobalVariable.IsDeclared
        {
            get
            {
                // Constant false marks the variable as undeclared for anyone holding it as
                // IGlobalVariable.
                return false;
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

                // Answered without a native call, so an undeclared global is never reported as a
                // .NET object.
                return false;
            }
        }

        /// <summary>
        /// See IVariableInternal.
        /// </summary>
        bool IVariableInternal.IsExternalCOMObject
        {
            get
            {

                // Likewise constant, so it is never reported as an external COM object.
                return false;
            }
        }

        #endregion

       /// <summary>
       /// Construction.
       /// </summary>
       /// <param name="variableName"></param>
        /// <param name="codeModel"></param>
       public UndeclaredGlobalVariable(string variableName, ICodeModel codeModel)
            : base(variableName, codeModel)
        {

        }
    }    
}
