using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Vee2NetInterop;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Properties;

namespace Agilent.Vee.Services
{
    /// <summary>
    /// See IVariable. 
    /// </summary>
    public abstract class Variable : SolutionElement, IVariable, IVariableInternal
    {
        #region IVariable

        /// <summary>
        /// See IVariable
        /// </summary>
        string IVariable.Name
        {
            get
            {
                return m_variableName;
            }
        }

        /// <summary>
        /// See IVariable. Derived classes may override.  Default implementation throws NotImplementedException.
        /// </summary>
        /// 
        VariableScope IVariable.Scope
        {
            get
            {
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }

        /// <summary>
        /// See IVariable. Derived classes may override.  Default implementation throws NotImplementedException.
        /// </summary>
        /// 
        VariableType IVariable.Type
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// See IVariable. Derived classes may override.  Default implementation throws NotImplementedException.
        /// </summary>
        /// 
        int IVariable.Dimension
        {
            get
            {
                throw new NotImplementedException();
            }
        }
        #endregion       

        /// <summary>
        /// See IVariable. Derived classes may override.  Default implementation throws NotImplementedException.
        /// </summary>
        /// 
        void IVariable.ViewVariable()
        {
            throw new NotImplementedException();
        }

        bool IVariableInternal.IsDotNetObject
        {
            get
            {
                throw new NotImplementedException();
            }
        }
        bool IVariableInternal.IsExternalCOMObject
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        ReadOnlyCollection<IUserFunction> IVariableInternal.AssignedEventHandlers
        {
            get
            {
                return new ReadOnlyCollection<IUserFunction>(m_eventHandlers);
            }
        }

        void IVariableInternal.AddEventHandler(IUserFunction userFunction)
        {
            m_eventHandlers.Add(userFunction);
        }

        void IVariableInternal.RemoveEventHandler(IUserFunction userFunction)
        {
            m_eventHandlers.Remove(userFunction);
        }

        /// <summary>
        /// construction
        /// </summary>
        /// <param name="variableName"></param>
        public Variable(string variableName)
        {
            m_variableName = variableName;
        }

        /// <summary>
        /// internals
        /// </summary>
        /// 
        protected string m_variableName;
        private Collection<IUserFunction> m_eventHandlers = new Collection<IUserFunction>();
    }
}
