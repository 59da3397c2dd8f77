using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Properties;

namespace Agilent.Vee.Services
{
    /// <summary>
    /// See IGlobalVariable. 
    /// </summary>
    public abstract class GlobalVariable : Variable, IGlobalVariable
    {
        #region IGlobalVariable

        /// <summary>
        /// See IGlobalVariable. 
        /// </summary>
        ICodeModel IGlobalVariable.CodeModel
        {
            get
            {
                // Returns the code model passed to the constructor. The field is private and
                // assigned only there, so it is null if the constructor received null.
                return m_codeModel;
            }
        }
        /// <summary>
        /// See IGlobalVariable. Derived classes may override.  Default implementation throws NotImplementedException.
        /// </summary>
        /// 
        bool IGlobalVariable.IsDeclared
        {
            get
            {
                // Throws unless a derived class reimplements IGlobalVariable.IsDeclared, as the
                // declared and undeclared subclasses do.
                throw new NotImplementedException(Resources.ProgramExplorer_NotImplementException);
            }
        }
        #endregion

        /// <summary>
        /// Construction.
        /// </summary>
        /// <param name="variableName"></param>
        /// <param name="codeModel"></param>
        public GlobalVariable(string variableName, ICodeModel codeModel)
            : base(variableName)
        {
            m_codeModel = codeModel;
        }

        /// <summary>
        /// internals
        /// </summary>
        /// 
        private ICodeModel m_codeModel;
    }
}
