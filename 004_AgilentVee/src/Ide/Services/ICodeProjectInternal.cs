/*
 * Internal hook for raising the code project's execution mode change with an ExecutionMode value.
 */
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    public interface ICodeProjectInternal
    {
        void RaiseExecutionModeChangedEvent(ExecutionMode execMode);
    }
}
