/*
 * Project whose code model is created once in the constructor and returned by CodeModel. Its
 * execution mode is not stored here: every get and set goes straight to the native solution
 * compat-mode calls. Each member checks the solution first. The setter does not raise
 * ExecutionModeChanged; subscribers are told only when RaiseExecutionModeChangedEvent is called
 * through the internal interface.
 */
using System;
using System.Runtime.CompilerServices;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Internal Services API implementation
    /// </summary>
    public class CodeProject : Project, ICodeProject, ICodeProjectInternal
    {
        /// <summary>
        /// Backing delegate for the event. Add and remove are synchronized on the instance so that
        /// concurrent subscriptions cannot lose one another's change.
        /// </summary>
        private EventHandler<ExecutionModeChangedEventArgs> m_executionModeChanged;
        public event EventHandler<ExecutionModeChangedEventArgs> ExecutionModeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_executionModeChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_executionModeChanged -= value; }
        }

        private ICodeModel m_codeModel;

        public CodeProject(ISolution solution, string sourceFileName)
            : base(solution, sourceFileName)
        {
            this.m_codeModel = new CodeModel(this);
        }

        #region ICodeProject Members

        ICodeModel ICodeProject.CodeModel
        {
            get
            {
                this.CheckSolutionValid();
                return m_codeModel;
            }
        }

        ExecutionMode ICodeProject.ExecutionMode
        {
            get 
            {
                this.CheckSolutionValid();
                // VeeConstants maps the native short to the enum, and the setter below uses the
                // reverse mapping.
                return VeeConstants.ConvertShortToExecutionMode(VeerunNativeMethods.slnGetCompatMode());
            }
            set 
            {
                this.CheckSolutionValid();
                short executionModeShort = VeeConstants.ConvertExecutionModeToShort(value);
                VeerunNativeMethods.slnSetCompatMode(executionModeShort);
            }
        }

        string ICodeProject.GetExecutionModeName(ExecutionMode executionMode)
        {
            this.CheckSolutionValid();
            switch (executionMode)
            {
                case ExecutionMode.VEE3:
                    return "VEE3";
                case ExecutionMode.VEE4:
                    return "VEE4";
                case ExecutionMode.VEE5:
                    return "VEE5";
                case ExecutionMode.VEE67:
                    // One enum value covers both VEE6 and VEE7, so its name lists both.
                    return "VEE6&7";
                case ExecutionMode.VEE8:
                    return "VEE8";
                case ExecutionMode.VEE85:
                    return "VEE8.5";
                default:
                    return "Unkown";
            }
        }
        #endregion

        #region ICodeProjectInternal Members

        void ICodeProjectInternal.RaiseExecutionModeChangedEvent(ExecutionMode execMode)
        {
            this.CheckSolutionValid();

            ExecutionModeChangedEventArgs e = new ExecutionModeChangedEventArgs(execMode);
            // Copied to a local so that a handler removed on another thread between the null check
            // and the call cannot leave a null delegate to invoke.
            EventHandler<ExecutionModeChangedEventArgs> handler = m_executionModeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
