using System;
using System.Text;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Command object for the list of recently opened file items.
	/// </summary>
	internal class OpenMruFileCommand : RoutedObjcCommand
	{
		// width used when generating command caption.
		private const int m_maxPathWidth = 75; 

		// the position of the file in the list of recently opened files.
		private int m_position;

		// the filename
		private string m_filename;

		// if this command causes a merge operation.
		private bool m_isMerge;

		// tooltip text.
		private string m_mergeDescription = Properties.Resources.FileMerge_ToolTipText;
		private string m_openDescription = Properties.Resources.FileRecentFiles_ToolTipText;

		/// <summary>
		/// The position is kept across reconfiguration because it supplies the caption number and
		/// its accelerator key.
		/// </summary>
		public OpenMruFileCommand(string category, string name, int position) : 
			base (category, name)
		{
			m_position = position;
			// initially act as null command.
			SetToNullCommand();
		}

		/// <summary>
		/// Configure the command object for a real filename.
		/// </summary>
		public void ConfigureCommand(string filename, bool isMerge)
		{
			// Filename, visibility selector, execute selector and argument must all be changed
			// together so the item opens or merges the file it displays.
			m_filename = filename;

			m_isMerge = isMerge;
			if (isMerge)
			{
				ToolTipText = m_mergeDescription;
				// Merge items are shown only when merging is allowed, and open items only when
				// nothing is running.
				IsVisibleWhenSelectorName = "mergeAllowed";
				ExecuteSelectorName = "merge:";
			}
			else
			{
				ToolTipText = m_openDescription;
				IsVisibleWhenSelectorName = "notRunning";
				ExecuteSelectorName = "open:";
			}

			Arg1 = filename;
			Caption = GenerateCaption();
			ToolTipEnabled = true;
			Enabled = true;
		}

		/// <summary>
		/// Adjusts the command object to look and act like a null command.
		/// </summary>
		public void SetToNullCommand()
		{			
			m_filename = null;
			m_isMerge = false;

			// Until it is configured the item stays disabled and hidden, although it still carries
			// a numbered caption.
			Caption = GetAcceleratorStringForCurrentPosition() + " <emtpy>";
			ToolTipText = String.Empty;
			ToolTipEnabled = false;
			IsVisibleWhenSelectorName = "neverVisible";
			ExecuteSelectorName = null;
			Arg1 = null;
			Enabled = false;
		}

		/// <summary>
		/// The filename.
		/// </summary>
		public string Filename
		{
			get
			{
				return m_filename;
			}
		}

		/// <summary>
		/// Returns true if this is a merge operation instead of an open operation.
		/// </summary>
		public bool IsMerge
		{
			get
			{
				return m_isMerge;
			}
		}

		private string GenerateCaption()
		{
			// Caption size estimate.
			//		   max path + " (merge)" + (0-9) + 1
			int initialSize = m_maxPathWidth + 
				Properties.Resources.OpenMruFileCmd_Merge.Length +
				m_position.ToString().Length + 10;
			StringBuilder sb = new StringBuilder(initialSize);

			// PathCompactPathEx shortens the path to at most 75 characters, replacing the middle
			// with an ellipsis.
			Win32Interop.Win32NativeMethods.PathCompactPathEx(sb, m_filename,
				m_maxPathWidth, 0);

			// We add the position and accelerator after the path dots.
			string positionString = GetAcceleratorStringForCurrentPosition();
			// Inserting at index 0 puts the space in first and then the number in front of it,
			// giving "1&2 path" for position 12.
			sb.Insert(0, " ");
			sb.Insert(0, positionString);

			if (m_isMerge)
			{
				sb.AppendFormat(" {0}", Properties.Resources.OpenMruFileCmd_Merge);
			}

			return sb.ToString();
		}

		private string GetAcceleratorStringForCurrentPosition()
		{
			string positionString = m_position.ToString();
			// Put an ampersand before the char to make it the accelerator.
			positionString = positionString.Insert(positionString.Length - 1, "&");
			return positionString;
		}
	}
}
