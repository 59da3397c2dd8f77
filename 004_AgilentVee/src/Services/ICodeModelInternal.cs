/*
 * Lets holders of native IntPtr handles keep a dictionary from device handles to managed objects
 * and raise events about libraries, global variables and local user-function refreshes.
 */
using Agilent.Vee.ObjectModel; using System;

namespace Agilent.Vee.Services
{
    public interface ICodeModelInternal
    {
        event EventHandler<VariableEventArgs> RefreshLocalUserFunction;

        /// <summary>
        /// Pairs the native handle with its managed object; RemoveNPortDeviceFromDictionay drops
        /// the pairing by the same handle.
        /// </summary>
        void AddNPortDeviceToDictionary(IntPtr aNPortDevice, IVeeObject veeObject);
        void RemoveNPortDeviceFromDictionay(IntPtr aNPortDevice);
        void RaiseLibraryLoadedEvent(IntPtr aLibrary, int aType);
        void RaiseLibraryDeletedEvent(IntPtr aLibrary);
        void RaiseGlobalVariableAddedEvent(string variableName, bool isDeclared);
        void RaiseGlobalVariableDeletedEvent(string variableName);

        void RaiseRefreshLocalUserFunctionEvent(string variableName);

        /// <summary>
        /// Clears globals in one call and takes no variable name, unlike the per-variable add and
        /// delete calls.
        /// </summary>
        void RaiseGlobalVariableClearedEvent(bool isDeclared);
    }
}
