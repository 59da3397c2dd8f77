/*
 * Bridges the find-results callback interface and the managed IDE. Calls to SetSummary,
 * SetFindData and the other setters become .NET events that UI code subscribes to. FindObject,
 * ActivateFindDialog, UnHighlightLastFoundObject and CallF1Help pass requests the other way, to
 * VeerunNativeMethods. Deriving from MarshalByRefObject lets callers in another application domain
 * reach the instance through a proxy rather than a copy. Events are raised synchronously on the
 * calling thread, and an event with no subscribers is skipped. The small EventArgs classes carry
 * the string, flag, number or cell payloads.
 */
using System;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Services
{
    internal class FindResultsInternal : MarshalByRefObject, SFindResultsInternal, IFindResultsInternal
    {
        #region Find Results callback interface

        /// <summary>
        /// Each event here is raised by exactly one public method below, named after it without the
        /// Find prefix or Results suffix.
        /// </summary>
        public event EventHandler<StringEventArgs> SetFindSummary;
        public event EventHandler<StringEventArgs> SetFindName;
        public event EventHandler<StringEventArgs> SetFindScope;
        public event EventHandler<BoolEventArgs> SetFindAdvance;
        public event EventHandler ClearFindDataResults;
        public event EventHandler<FindDataEventArgs> SetFindDataResults;
        public event EventHandler DisplayFindDataResults;
        public event EventHandler<BoolEventArgs> SetFindButtonState;

        public void SetSummary(string summaryInfo)
        {
            OnCallingStringEventHander(SetFindSummary, this, new StringEventArgs(summaryInfo));
        }

        public void SetName(string findName)
        {
            OnCallingStringEventHander(SetFindName, this, new StringEventArgs(findName));
        }

        public void SetScope(string scope)
        {
            OnCallingStringEventHander(SetFindScope, this, new StringEventArgs(scope));
        }

        public void SetAdvance(bool isAdvance)
        {
            OnCallingBoolEventHander(SetFindAdvance, this, new BoolEventArgs(isAdvance));
        }

        public void ClearFindData()
        {
            OnCallingEventHander(ClearFindDataResults, this);
        }

        /// <summary>
        /// Sends one result cell; row and column are passed through as given, so their range is
        /// whatever the caller and the subscribers agree on.
        /// </summary>
        public void SetFindData(string data, int row, int column)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a NullReferenceException. The private helpers get
            // the same protection because the delegate is passed to them as an argument.
            EventHandler<FindDataEventArgs> findDataEventHandler = SetFindDataResults;
            if (findDataEventHandler != null)
            {
                findDataEventHandler(this, new FindDataEventArgs(data, row, column));
            }
        }

        public void DisplayFindData()
        {
            OnCallingEventHander(DisplayFindDataResults, this);
        }

        /// <summary>
        /// Forwards the line straight to the native side without raising any managed event or
        /// touching state here.
        /// </summary>
        public void FindObject(int aLine)
        {
            VeerunNativeMethods.findResults_FindObject(aLine);
        }

        public void ActivateFindDialog()
        {
            VeerunNativeMethods.findResults_ActivateFindDialog();
        }

        public void FindButtonState(bool enable)
        {
            OnCallingBoolEventHander(SetFindButtonState, this, new BoolEventArgs(enable));
        }

        #endregion

        #region Private Method

        /// <summary>
        /// The three helpers differ only in argument type; each treats a null delegate as having no
        /// subscribers and returns without raising anything.
        /// </summary>
        private void OnCallingStringEventHander(EventHandler<StringEventArgs> eventHandler, Object sender, StringEventArgs e)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }
       
        private void OnCallingBoolEventHander(EventHandler<BoolEventArgs> eventHandler, Object sender, BoolEventArgs e)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        /// <summary>
        /// These events carry no payload, so EventArgs.Empty is passed instead of a new args
        /// object.
        /// </summary>
        private void OnCallingEventHander(EventHandler eventHandler, Object sender)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, EventArgs.Empty);
            }
        }

        #endregion


        #region IFindResultsInternal Members


        /// <summary>
        /// Like FindObject and ActivateFindDialog, these calls go one way to native code and use no
        /// event or field of this class.
        /// </summary>
        public void UnHighlightLastFoundObject()
        {
            VeerunNativeMethods.findResults_UnHighlightLastFoundObject();
        }

        public void CallF1Help()
        {
            VeerunNativeMethods.findResults_Help();
        }

        #endregion

 
    }

    #region Event args for Find Results interface
    /// <summary>
    /// The value is fixed at construction, and a null string is stored and returned as is.
    /// </summary>
    internal sealed class StringEventArgs : EventArgs
    {
        private String m_name;

        internal StringEventArgs(String name)
        {
            m_name = name;
        }

        internal String Name
        {
            get { return m_name; }
        }
    }

    internal sealed class BoolEventArgs : EventArgs
    {
        private bool m_isTrue;

        internal BoolEventArgs(bool isTrue)
        {
            m_isTrue = isTrue;
        }

        /// <summary>
        /// Unlike the other args classes this one is writable; since every subscriber receives the
        /// same instance, a value set by one handler is seen by the handlers invoked after it.
        /// </summary>
        internal bool IsTrue
        {
            get
            {
                return m_isTrue;
            }
            set
            {
                m_isTrue = value;
            }
        }
    }

    /// <summary>
    /// Public type with an internal constructor, so only this assembly can create instances.
    /// </summary>
    public sealed class IntEventArgs : EventArgs
    {
        private int m_intNumber;

        internal IntEventArgs(int intNumber)
        {
            m_intNumber = intNumber;
        }

        internal int IntNumber
        {
            get { return m_intNumber; }
        }
    }

    /// <summary>
    /// Holds one cell of find output; the constructor stores data, row and column as given, with no
    /// range checks.
    /// </summary>
    internal sealed class FindDataEventArgs : EventArgs
    {
        private int m_row;
        private int m_column;
        private String m_data;

        internal FindDataEventArgs(String data, int row, int column)
        {
            m_row = row;
            m_column = column;
            m_data = data;
        }

        internal int Row
        {
            get { return m_row; }
        }

        internal int Column
        {
            get { return m_column; }
        }

        internal String Data
        {
            get { return m_data; }
        }
    }
    #endregion
}
