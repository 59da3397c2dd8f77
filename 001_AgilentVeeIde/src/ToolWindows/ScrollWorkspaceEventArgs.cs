using System;
using System.Drawing;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// Carries the offset, in MiniMap pixels, by which the workspace is to scroll.
	/// </summary>
	public sealed class ScrollWorkspaceEventArgs : EventArgs
	{
		private Point m_offset;

		/// <summary>
		/// Creates the args for an offset.
		/// </summary>
		public ScrollWorkspaceEventArgs(Point offset)
		{
			m_offset = offset;
		}

		/// <summary>
		/// The offset to scroll by.
		/// </summary>
		public Point Offset
		{
			get { return m_offset; }
		}
	}
}
