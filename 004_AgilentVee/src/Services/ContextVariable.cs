/*
 * A variable scoped to an IContext, which answers view and type queries through the
 * VeerunNativeMethods layer using the local scope and the context's Target. The context is fixed
 * at construction and must also implement IVeeObjectInternal, since each query casts it to reach
 * Target.
 */
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Services
{
    /// <summary>
    /// See IContextVariable. 
    /// </summary>
    public class ContextVariable : Variable, IContextVariable, IVariableInternal
    {
        #region IContextVariable, IVariable

        /// <summary>
        /// See IVariable.
        /// </summary>
       void IVariable.ViewVariable()
        {
            IVeeObjectInternal context = m_context as IVeeObjectInternal;
            // If m_context does not implement IVeeObjectInternal, the as-cast yields null and
            // reading Target throws NullReferenceException.
            VeerunInterop.VeerunNativeMethods.viewLocalVariable(m_variableName, context.Target);
        }

       /// <summary>
       /// See IContextVariable. 
       /// </summary>
       IContext IContextVariable.ParentContext
        {
            get
            {
                // Returns the same context passed to the constructor; nothing reassigns it.
                return m_context;
            }
        }
        #endregion
        #region IVariableInternal

        /// <summary>
        /// See IVariableInternal.
        /// </summary>
        bool IVariableInternal.IsDotNetObject
        {
            get
            {

                IVeeObjectInternal context = m_context as IVeeObjectInternal;
                // The name is looked up with local scope inside this context's Target rather than
                // by name alone.
                return VeerunNativeMethods.isDotNetObject(m_variableName, context.Target, VeerunNativeMethods.VARIABLE_SCOPE.VARIABLE_SCOPE_LOCAL);
            }
        }

        /// <summary>
        /// See IVariableInternal.
        /// </summary>
        bool IVariableInternal.IsExternalCOMObject
        {
            get
            {

                IVeeObjectInternal context = m_context as IVeeObjectInternal;
                // Same cast and lookup as IsDotNetObject, for the COM check.
                return VeerunNativeMethods.isExternalCOMObject(m_variableName, context.Target, VeerunNativeMethods.VARIABLE_SCOPE.VARIABLE_SCOPE_LOCAL);
            }
        }
        #endregion

        /// <summary>
        /// Construction.
        /// </summary>
        /// <param name="variableName"></param>
        /// <param name="context"></param>
        public ContextVariable(string variableName, IContext context)
            : base(variableName)
        {
            // A null context is stored as given and fails only when a query later dereferences it.
            m_context = context;
        }

        /// <summary>
        /// internals
        /// </summary>
        /// 
        private IContext m_context = null;
    }
}
