/*
 * Routes trace output to one output window pane, writing the listener's pending indentation before
 * any text that starts a new line.
 */
using System.Diagnostics;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.Services
{
	internal class OutputWindowTraceListener : TraceListener
	{
		IOutputWindowPane m_ouptutWindowPane;

		internal OutputWindowTraceListener(IOutputWindowPane outputWindowPane)
		{
			m_ouptutWindowPane = outputWindowPane;
		}

		public override void Write(string message)
		{
			if (this.NeedIndent)
			{
				WriteIndent();
			}

			m_ouptutWindowPane.Write(message);
		}

		public override void WriteLine(string message)
		{
			if (this.NeedIndent)
			{
				WriteIndent();
			}

			m_ouptutWindowPane.WriteLine(message);
			// Marks that the next write begins a fresh line, so it gets indented first.
			this.NeedIndent = true;
		}
	}
}
