/*
 * Declares the profiler window contract, mixing calls that push results into the view with
 * commands such as start, stop, clear, save and sort. Results arrive cell by cell through
 * SetProfilerData with a row, column, image index and an IntPtr tag, while RemoveProfilerData
 * drops an item by an int tag. ProfilerOptionsChanged passes two digit counts and three display
 * flags in one call.
 */
using System;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.Services
{
    public interface IProfilerInternal
    {
        void SetProfilerData(string data, int row, int column, int image, IntPtr tagUF);

        void RemoveProfilerData(int itemDelTag);

        void UpdateProfilerState();

        void ProfilerClosed();

        void ProfilerEnable(bool enable);

        void HighlightProfilerLastSelectedItem();


        void StartProfiling();

        void StopProfiling();

        void ClearProfilerResults();

        void RefreshProfiler();

        void SaveProfilerResults(string profilerFileName);

        void HelpProfiler();

        void DoubleClickProfilerItem(int deviceIndex);

        void ProfilerColumnSort(int columNum);

        void ProfilerOptionsChanged(int proDigitsPerTime, int proDigitsTime,
                    bool proShowZeroExecution, bool proOverwriteData, bool proCommaDelimited);

        void ActiveProfilerWindow();

        void CloseProfilerWindow();

    }
}
