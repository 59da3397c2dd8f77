/*
 * Internal view of a variable: whether it holds a .NET object or an external COM object, and which
 * user functions serve as its event handlers.
 */
using Agilent.Vee.ObjectModel; using System;
using System.Collections.ObjectModel;

namespace Agilent.Vee.Services
{
    public interface IVariableInternal
    {
        bool IsDotNetObject
        {
            get;
        }

        bool IsExternalCOMObject
        {
            get;
        }
        
        /// <summary>
        /// Read-only view; the handlers change only through AddEventHandler and RemoveEventHandler.
        /// </summary>
        ReadOnlyCollection<IUserFunction> AssignedEventHandlers { get; }
        void AddEventHandler(IUserFunction userFunction);
        void RemoveEventHandler(IUserFunction userFunction);
    }
}
