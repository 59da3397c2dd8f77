/*
 * Bridges the IDE's profiler window and the native runtime in both directions. Notification
 * methods on ProfilerInternal each raise one event, wrapping any values in one of the four
 * EventArgs types; the other methods pass their arguments straight to the matching
 * VeerunNativeMethods function and return nothing. Events are raised synchronously on the calling
 * thread and do nothing when no handler is attached.
 */
using System;

using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Services
{
  /// <summary>
  /// Carries the values given to SetProfilerData unchanged; with no setters they are fixed at
  /// construction.
  /// </summary>
  internal sealed class ProfilerEventArgs : EventArgs
  {
    private int m_row;
    private int m_column;
    private int m_image;
    private string m_data;
    private IntPtr m_tagUF;

    internal ProfilerEventArgs(string data, int row, int column, int image, IntPtr tagUF)
    {
      m_row = row;
      m_column = column;
      m_data = data;
      m_image = image;
      m_tagUF = tagUF;
    }

    internal int Row { get { return m_row; } }
    internal int Column { get { return m_column; } }
    internal int Image { get { return m_image; } }
    internal string Data { get { return m_data; } }
    internal IntPtr TagUF { get { return m_tagUF; } }
  }

  /// <summary>
  /// The public argument types expose their values only through internal properties, so code
  /// outside the assembly can receive them but not read them.
  /// </summary>
  public sealed class ProfilerIntEventArgs : EventArgs
  {
    private int m_intNumber;

    internal ProfilerIntEventArgs(int intNumber)
    {
      m_intNumber = intNumber;
    }

    internal int IntNumber { get { return m_intNumber; } }
  }

  public sealed class ProfilerBoolEventArgs : EventArgs
  {
    private bool m_isTrue;

    internal ProfilerBoolEventArgs(bool isTrue)
    {
      m_isTrue = isTrue;
    }

    internal bool IsTrue { get { return m_isTrue; } }
  }

  public sealed class ProfilerStringEventArgs : EventArgs
  {
    private string m_profileFileName;

    internal ProfilerStringEventArgs(string profileFileName)
    {
      m_profileFileName = profileFileName;
    }

    internal string ProfileFileName { get { return m_profileFileName; } }
  }

  /// <summary>
  /// Holds no state besides its event subscriptions; MarshalByRefObject lets callers in another
  /// application domain reach this instance by reference.
  /// </summary>
  internal class ProfilerInternal : MarshalByRefObject, SProfilerInternal, IProfilerInternal
  {
    public event EventHandler<ProfilerEventArgs> SetProfilerResults;
    public event EventHandler<ProfilerIntEventArgs> RemoveProfilerItem;
    public event EventHandler UpdateProfilerRunningState;
    public event EventHandler UpdateProfilerClosedState;
    public event EventHandler<ProfilerBoolEventArgs> EnableProfiler;
    public event EventHandler HighlightProfilerLastItem;

    public void SetProfilerData(String data, int row, int column, int image, IntPtr tagUF)
    {
      // Copies the delegate to a local before the null check so a handler removed between check
      // and call cannot cause a null invocation; the other raisers follow the same pattern.
      EventHandler<ProfilerEventArgs> handler = SetProfilerResults;
      if (handler != null)
      {
        handler(this, new ProfilerEventArgs(data, row, column, image, tagUF));
      }
    }

    public void RemoveProfilerData(int itemDelTag)
    {
      EventHandler<ProfilerIntEventArgs> handler = RemoveProfilerItem;
      if (handler != null)
      {
        handler(this, new ProfilerIntEventArgs(itemDelTag));
      }
    }

    public void UpdateProfilerState()
    {
      EventHandler handler = UpdateProfilerRunningState;
      if (handler != null)
      {
        // Running and closed state changes carry no data, so plain EventArgs are passed.
        handler(this, new EventArgs());
      }
    }

    public void ProfilerClosed()
    {
      EventHandler handler = UpdateProfilerClosedState;
      if (handler != null)
      {
        handler(this, new EventArgs());
      }
    }

    public void ProfilerEnable(Boolean enable)
    {
      EventHandler<ProfilerBoolEventArgs> handler = EnableProfiler;
      if (handler != null)
      {
        handler(this, new ProfilerBoolEventArgs(enable));
      }
    }

    public void HighlightProfilerLastSelectedItem()
    {
      EventHandler handler = HighlightProfilerLastItem;
      if (handler != null)
      {
        handler(this, new EventArgs());
      }
    }

    /// <summary>
    /// From here on the methods only forward to native code, with no checks made on the managed
    /// side.
    /// </summary>
    public void StartProfiling()
    {
      VeerunNativeMethods.profilerStart();
    }

    public void StopProfiling()
    {
      VeerunNativeMethods.profilerStop();
    }

    public void ClearProfilerResults()
    {
      VeerunNativeMethods.profilerClearResults();
    }

    public void RefreshProfiler()
    {
      VeerunNativeMethods.profilerRefresh();
    }

    public void SaveProfilerResults(String profilerFileName)
    {
      VeerunNativeMethods.profilerSaveResults(profilerFileName);
    }

    public void HelpProfiler()
    {
      VeerunNativeMethods.profilerHelp();
    }

    public void DoubleClickProfilerItem(int deviceIndex)
    {
      VeerunNativeMethods.profilerDoubleClickItem(deviceIndex);
    }

    public void ProfilerColumnSort(int columNum)
    {
      VeerunNativeMethods.profilerColumnSort(columNum);
    }

    public void ProfilerOptionsChanged(int digitsPerTime, int digitsTime, Boolean showZeroExecution, Boolean overwriteData, Boolean commaDelimited)
    {
      // All five option values are passed through unchanged in the order received.
      VeerunNativeMethods.profilerOptionsChanged(digitsPerTime, digitsTime, showZeroExecution, overwriteData, commaDelimited);
    }

    public void ActiveProfilerWindow()
    {
      VeerunNativeMethods.profilerActiveWindow();
    }

    public void CloseProfilerWindow()
    {
      VeerunNativeMethods.profilerCloseWindow();
    }
  }
}
