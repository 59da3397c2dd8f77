/*
 * Internal view of a function: its native pointer, target object name, event-handler validity and
 * its associated variables.
 */
using Agilent.Vee.ObjectModel; using System;
using System.Collections.ObjectModel;

namespace Agilent.Vee.Services
{
    public interface IFunctionInternal
    {
        IntPtr FunctionPtr { get; }
        string TargetObjectName { get; }
        bool    IsValidEventHandler { get; }

        /// <summary>
        /// Read-only view; the list changes only through AddVariable and RemoveVariable.
        /// </summary>
        ReadOnlyCollection<IVariable> AssociatedVariables { get; }
        void AddVariable(IVariable variable);
        void RemoveVariable(IVariable variable);
    }
}
