/*
 * Exposes the native debugger as a service. Run, pause, stop, step and the breakpoint toggle are
 * forwarded straight to native calls, and the run state is read by polling native predicates. The
 * native side announces state changes through RaiseRunStateChangedEvent. The class also trims
 * crash dump files in the temp folder. It keeps no state beyond its event handlers, so each query
 * reflects the native engine at the moment of the call.
 */
using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;
using System.IO;
using System.IO.IsolatedStorage;


namespace Agilent.Vee.Services
{
    public class VeeDebugger : MarshalByRefObject, SDebugger, IDebugger, IDebuggerInternal
    {
        public event EventHandler<BreakpointEventArgs> BreakpointHit;
        public event EventHandler<RunStateChangedEventArgs> RunStateChanged;

        bool IDebugger.DebugEnabled
        {
            get
            {
                return VeerunNativeMethods.dbgGetDebuggingEnabled();
            }
        }
        bool IDebugger.BreakpointsEnabled
        {
            get
            {
                return VeerunNativeMethods.dbgGetBreakpointsEnabled();
            }
            set
            {
                VeerunNativeMethods.dbgSetBreakpointsEnabled(value);
            }
        }

        /// <summary>
        /// Tests the predicates in a fixed order: running, stopped, paused, errored. The first true
        /// one wins, so if two report true the earlier state is returned; if none does, the getter
        /// throws.
        /// </summary>
        RunState IDebugger.RunState
        {
            get
            {
                if (VeerunNativeMethods.dbgGetRunStateIsRunning())
                {
                    return RunState.Running;
                }
                else if (VeerunNativeMethods.dbgGetRunStateIsStopped())
                {
                    return RunState.Stopped;
                }
                else if (VeerunNativeMethods.dbgGetRunStateIsPaused())
                {
                    return RunState.Paused;
                }
                else if (VeerunNativeMethods.dbgGetRunStateIsErrored())
                {
                    return RunState.Errored;
                }

                throw new NotImplementedException("Unknown RunState");
            }
        }

        /// <summary>
        /// Passes the given state on as it is, without comparing it to the current one, and only
        /// when handlers are attached.
        /// </summary>
        void IDebuggerInternal.RaiseRunStateChangedEvent(RunState newState)
        {
            EventHandler<RunStateChangedEventArgs> runStateChanged = RunStateChanged;

            if (runStateChanged != null)
            {
                RunStateChangedEventArgs args = new RunStateChangedEventArgs(newState);

                runStateChanged(this, args);
            }
        }

        /// <summary>
        /// Keeps at most 100 dump files in the top level of the temp folder. With 103 files, the
        /// first 3 entries in the array GetFiles returned are deleted; that order is not guaranteed
        /// to follow name or date. The Exists test skips files that have vanished since the
        /// listing.
        /// </summary>
        void IDebuggerInternal.CheckDiskSpaceForMinidump()
        {
            string[] sfiles = Directory.GetFiles(Path.GetTempPath(), "*.dmp", SearchOption.TopDirectoryOnly);
            if (sfiles.Length > 100)
            {
                for (int i = 0; i < (sfiles.Length - 100); i++)
                {
                    if (File.Exists(sfiles[i]))
                    {
                        File.Delete(sfiles[i]);
                    }
                }
            }
        }

        void IDebugger.Run()
        {
            VeerunNativeMethods.dbgRun();
        }

        void IDebugger.Pause()
        {
            VeerunNativeMethods.dbgPause();
        }

        /// <summary>
        /// The parameterless step is a step into.
        /// </summary>
        void IDebugger.Step()
        {
            ((IDebugger)this).Step(StepType.Into);
        }

        void IDebugger.Step(StepType stepType)
        {
            // Any value other than the three handled here throws before any native call is made.
            switch(stepType)
            {
                case StepType.Into:
                    VeerunNativeMethods.dbgStepIntoFunc();
                    break;
                case StepType.Out:
                    VeerunNativeMethods.dbgStepOutOfFunc();
                    break;
                case StepType.Over:
                    VeerunNativeMethods.dbgStepOverFunc();
                    break;

                default:
                    throw new NotImplementedException("Unknown value for StepType");
            }
        }

        void IDebugger.Stop()
        {
            VeerunNativeMethods.dbgStop();
        }
    }
}
