/*
 * Samples memory and handle statistics of the current process and writes them as one-line reports
 * to standard error and to trace output, which the TRACE define compiles in here. LogStats
 * measures the managed heap, working set, virtual memory and handle count, keeping a running peak
 * for each in static state shared across calls. A report is written whenever any peak rises.
 * Otherwise one is written only when the caller forces it, on an iteration multiple, or after the
 * configured interval since the last report.
 */
#define TRACE
using System;
using System.Diagnostics;
using System.Windows.Forms;
namespace Agilent.Vee.ProcessStatistics
{
    public static class ProcessStatsLogger
    {
        static Process s_process = null;
        /// <summary>
        /// Starts at DateTime.MinValue, so once an interval is set, the first non-peak call passes
        /// the elapsed-time check.
        /// </summary>
        static DateTime s_timeLastOutput;
        /// <summary>
        /// Defaults to zero, which leaves the interval rule off until ForceOutputOnInterval is
        /// given a positive value.
        /// </summary>
        static TimeSpan s_forceOutputOnInterval;
        static long s_peakMngd = 0;
        static long s_peakWSet = 0;
        static long s_peakVMem = 0;
        static long s_peakHCnt = 0;
        // Use either a TimeSpan or number of iterations for a force ouput.
        // Force output regardless of whether they have bumped.
        static int s_forceOutputEveryNIterations = 10;

        static ProcessStatsLogger()
        {
            s_process = Process.GetCurrentProcess();
            // Every Trace.WriteLine also goes to standard output, so each report appears there as
            // well as on standard error.
            Trace.Listeners.Add(new TextWriterTraceListener(Console.Out));
            Trace.AutoFlush = true;
        }

        // If 0 then output every time
        public static int ForceOutputEveryNIterations
        {
            get { return s_forceOutputEveryNIterations; }
            set { s_forceOutputEveryNIterations = value; }
        }

        public static int ForceOutputOnInterval
        {
            // The cast drops fractional milliseconds.
            get { return (int)s_forceOutputOnInterval.TotalMilliseconds; }
            set { s_forceOutputOnInterval = TimeSpan.FromMilliseconds(value); }
        }

        public static void LogStats(int iter)
        {
            LogStats(iter, false);
        }

        public static void LogStats(int iter, bool forceOutput)
        {
            s_process.Refresh();
            // Passing true forces a collection before measuring, so the figure reflects live
            // objects but each call pays for a GC.
            long curMngd = GC.GetTotalMemory(true);
            long curWSet = Environment.WorkingSet; 
            long curVMem = s_process.VirtualMemorySize64;
            long curHCnt = s_process.HandleCount;

            bool hasBumpedSomething = false;
            bool resetPeakMngd = false;
            bool resetPeakWSet = false;
            bool resetPeakVMem = false;
            bool resetPeakHCnt = false;

            // Peaks start at zero, so an early call usually takes the peak path.
            if (curMngd > s_peakMngd)
            {
                hasBumpedSomething = true;
                resetPeakMngd = true;
                s_peakMngd = curMngd;
            }
            if (curWSet > s_peakWSet)
            {
                hasBumpedSomething = true;
                resetPeakWSet = true;
                s_peakWSet = curWSet;
            }
            if (curVMem > s_peakVMem)
            {
                hasBumpedSomething = true;
                resetPeakVMem = true;
                s_peakVMem = curVMem;
            }
            if (curHCnt > s_peakHCnt)
            {
                hasBumpedSomething = true;
                resetPeakHCnt = true;
                s_peakHCnt = curHCnt;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(90);
            if (hasBumpedSomething)
            {
                // Uppercase ITER marks a peak report, as opposed to Iter in a routine one. Each
                // value that set a new peak this call gets a P prefix, and the other values show
                // their current reading.
                sb.AppendFormat("ITER:{0,6} {1:HH:mm:ss} ", iter, DateTime.Now);
                if (resetPeakMngd)
                    sb.AppendFormat("Pmm:{0,11:N0} ", s_peakMngd);
                else
                    sb.AppendFormat(" mm:{0,11:N0} ", curMngd);

                if (resetPeakWSet)
                    sb.AppendFormat("Pws:{0,11:N0} ", s_peakWSet);
                else
                    sb.AppendFormat(" ws:{0,11:N0} ", curWSet);

                if (resetPeakVMem)
                    sb.AppendFormat("Pvm:{0,11:N0} ", s_peakVMem);
                else
                    sb.AppendFormat(" vm:{0,11:N0} ", curVMem);

                if (resetPeakHCnt)
                    sb.AppendFormat("Phc:{0,6}", s_peakHCnt);
                else
                    sb.AppendFormat(" hc:{0,6}", curHCnt);
                s_timeLastOutput = DateTime.Now;
                string msg = sb.ToString();
                Trace.WriteLine(msg);

                Console.Error.WriteLine(msg);
            }
            else
            {
                bool doOutput = false;
                DateTime t = DateTime.Now;
                // Checks run in order: forced, then iteration, then interval. With N=10, iter 30
                // prints but iter 25 falls through to the interval test. A negative N disables the
                // iteration rule, and zero prints every call.
                if (forceOutput)
                    doOutput = true;
                else if (s_forceOutputEveryNIterations >= 0 &&
                         (s_forceOutputEveryNIterations == 0 ||
                          iter % s_forceOutputEveryNIterations == 0))
                     doOutput = true;
                else if (s_forceOutputOnInterval > TimeSpan.Zero &&
                            (t - s_timeLastOutput) >= s_forceOutputOnInterval)
                    doOutput = true;

                if (doOutput)
                {
                    sb.AppendFormat("Iter:{0,6} {1:HH:mm:ss}  mm:{2,11:N0}  ",
                                 iter, t, curMngd);
                    sb.AppendFormat("ws:{0,11:N0}  vm:{1,11:N0}  hc:{2,6}",
                                 curWSet, curVMem, curHCnt);
                    // Resetting the timestamp restarts the interval countdown after any report.
                    s_timeLastOutput = DateTime.Now;
                    string msg = sb.ToString();
                    Trace.WriteLine(msg);
                    Console.Error.WriteLine(msg);
                }
            }
        }

    }
}
