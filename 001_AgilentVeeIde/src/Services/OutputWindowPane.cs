using System;
using System.Collections.Generic;
using Agilent.Vee.ObjectModel;
using System.Collections.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Represents an MS-VS style of output window pane.
    /// </summary>
    internal class OutputWindowPane : MarshalByRefObject, IOutputWindowPane
    {
        /// <summary>
        /// One entry per line. The last entry is the open line that the next Write extends.
        /// </summary>
        List<string> m_output;
        string m_name;
        bool m_removable;

		/// <summary>
		/// Fires when text has been appended to the pane.
		/// </summary>
		internal event EventHandler<TextAppendedEventArgs> TextAppended;

		/// <summary>
		/// Fires when the text in the pane has been cleared.
		/// </summary>
		internal event EventHandler TextCleared;

        /// <summary>
        /// Initializes a new instance of the OutputWindowPane class.
        /// </summary>
        internal OutputWindowPane(string name)
        {
            m_name = name;
			//Panes become unremovable if:
			//	1.  They are added to the window from a DLL
			//  2.  They are specifically made un-removable
            m_removable = true;
            m_output = new List<string>();
        }

        override public string ToString()
        {
            return m_name;
        }

        internal bool Removable
        {
            get { return m_removable; }
            set { m_removable = value; }
        }

        internal ReadOnlyCollection<string> Lines
        {
            // Wraps the live list rather than copying it, so later writes and Clear show through.
            get { return new ReadOnlyCollection<string>(m_output); }
        }

        #region Fire Events
        private void OnTextCleared()
        {
            if (this.TextCleared != null)
            {
                TextCleared(this, EventArgs.Empty);
            }
        }

        private void OnTextUpdated(TextAppendedEventArgs e)
        {
            if (this.TextAppended != null)
            {
                this.TextAppended(this, e);
            }
        }
        #endregion

        #region IOutputWindowPane Members

        string IOutputWindowPane.Name
        {
            get { return m_name; }
        }

        void IOutputWindowPane.Clear()
        {
            m_output.Clear();
            // Raised after the list is emptied, so handlers see no lines.
            OnTextCleared();
        }

        void IOutputWindowPane.Write(string text)
        {
            //Seperate the text by newline and output each element separately.
            //Have to do this because can't write mulitple lines to DataGridView.
            WriteImpl(text, false);
        }

        void IOutputWindowPane.WriteLine(string text)
        {
            //Seperate the text by newline and output each element separately.
            //Have to do this because can't write mulitple lines to DataGridView.
            WriteImpl(text, true);
        }

        private void WriteImpl(string text, bool appendNewLine)
        {
            if (text == null)
            {
                // A null write is recorded as the literal text "<null>".
                text = "<null>";
            }

            if (appendNewLine)
            {
                text += Environment.NewLine;
            }
            
            if (m_output.Count == 0)
            {
                // An empty pane gets an open line, so the first fragment has an entry to be
                // appended to.
                m_output.Add(string.Empty);
            }
            // Only the full Environment.NewLine splits; a lone "\n" stays inside a line. Example:
            // ["ab"] plus Write("c\r\nd") gives ["abc","d"]. Then WriteLine("x") gives
            // ["abc","dx",""], where the empty entry is the new open line.
            string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            int lastLine = m_output.Count - 1;

            m_output[lastLine] = m_output[lastLine] + lines[0];
            for (int i = 1; i < lines.Length; i++)
            {
                m_output.Add(lines[i]);
            }
            // The event carries the whole written text, including any added newline, not the split
            // lines.
            OnTextUpdated(new TextAppendedEventArgs(text));
        }
        #endregion
    }
}
