/*
 * Internal hooks for a user-function library: raise events for local functions and library
 * variables being added or deleted, and delete a function by native handle.
 */
using Agilent.Vee.ObjectModel; using System;

namespace Agilent.Vee.Services
{
    public interface IUserFunctionLibraryInternal 
    {
        void RaiseLocalUserFunctionAddedEvent(IntPtr uf);
        void RaiseLocalUserFunctionDeletedEvent(IntPtr uf);
        void RaiseLibraryVariableAddedEvent(string variableName);
        void RaiseLibraryVariableDeletedEvent(string name);
        IUserFunction DeleteUserFunction(IntPtr ufIntPtr);
    }
}
