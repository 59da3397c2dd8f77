/*
 * Internal hooks for a context: raise events when devices or context variables are added, deleted
 * or cleared, report whether it is imported, and clear it.
 */
using System;

namespace Agilent.Vee.Services
{
    public interface IContextInternal
    {
        void RaiseNPortDeviceAddedEvent(IntPtr nport);
        void RaiseNPortDeviceDeletedEvent(IntPtr nport);
        void RaiseContextVariableAddedEvent(string variableName);
        void RaiseContextVariableDeletedEvent(string name);
        void RaiseContextVariableClearedEvent();

        bool IsImported
        {
            get;
        }
        void Clear();    
    }
}
