/*
 * Internal debugger hooks for announcing a new run state and checking disk space for a minidump.
 */
using Agilent.Vee.ObjectModel; using System;

namespace Agilent.Vee.Services
{
    public interface IDebuggerInternal
    {
        void RaiseRunStateChangedEvent(RunState newState);
        void CheckDiskSpaceForMinidump();
    }
}
