using System;

namespace Agilent.Vee.Ide.Services
{
	/// <summary>
	/// Holds the text of one Write or WriteLine, including any newline WriteLine added.
	/// </summary>
	internal sealed class TextAppendedEventArgs : EventArgs
    {
		private string m_appendedText;

		/// <summary>
		/// Initializes a new instance of the TextAppendedEventArgs class.
		/// </summary>
        /// <param name="appendedText">The text that was appended.</param>
		internal TextAppendedEventArgs(string appendedText)
		{
			m_appendedText = appendedText;
		}


		internal string AppendedText
		{
			get
			{
				return m_appendedText;
			}
		}
    }
}
