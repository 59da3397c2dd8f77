/*
 * Shows the active output pane's text as rows of a single-column, read-only grid, lists the
 * available panes in a sorted combo box, and raises ClearButtonClicked and SelectedPaneChanged for
 * a presenter to act on. The view keeps no pane state: rows arrive through AppendText or the Lines
 * setter and leave only through Clear. Double-clicking a row that contains "ERROR>" or "COMPILER
 * WARNING>" followed by a "(0x...)" hex id sends that id to the native locate call.
 */
using System;
using System.Windows.Forms;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.ToolWindows;
using System.Collections.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.ToolWindows
{
    internal partial class OutputWindowControl : UserControl, IOutputWindowView
	{
		#region Constructor
		/// <summary>
		/// InitializeComponent must run first because the handlers below attach to controls it
		/// creates; the grid's double-click handler is wired inside it.
		/// </summary>
		public OutputWindowControl()
		{
			this.InitializeComponent();

			//Add event handlers
			m_clearOutputButton.Click += this.m_clearOutputButton_Click;
			m_outputSelectComboBox.SelectedIndexChanged += this.m_outputSelectComboBox_SelectedIndexChanged;

			m_outputSelectComboBox.MouseEnter += this.m_outputSelectComboBox_MouseEnter;
			m_clearOutputButton.MouseEnter += this.m_clearOutputButton_MouseEnter;
		}

        /// <summary>
        /// Markers that a row must contain, anywhere in its text, before a double-click tries to
        /// read a device id from it.
        /// </summary>
        private string[] m_locatedKey = new string[] { "ERROR>", "COMPILER WARNING>" };
		#endregion

		#region Event Handlers

		/// <summary>
		/// The original sender, the button, is passed on rather than this control.
		/// </summary>
		private void m_clearOutputButton_Click(object sender, EventArgs e)
		{
			if (this.ClearButtonClicked != null)
			{
				this.ClearButtonClicked(sender, e);
			}
		}

		private void m_outputSelectComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.SelectedPaneChanged != null)
			{
				this.SelectedPaneChanged(sender, e);
			}
		}

		#endregion

		#region IOutputWindowView Members

		public event EventHandler ClearButtonClicked;
		public event EventHandler SelectedPaneChanged;

		/// <summary>
		/// The selection is compared by reference and assigned only when it differs; a real change
		/// raises SelectedIndexChanged and so SelectedPaneChanged.
		/// </summary>
		object Agilent.Vee.Ide.ToolWindows.IOutputWindowView.SelectedOutputWindowPane
		{
			get
			{
				return m_outputSelectComboBox.SelectedItem;
			}
			set
			{
				if (m_outputSelectComboBox.SelectedItem != value)
				{
					m_outputSelectComboBox.SelectedItem = value;
				}
			}
		}

		System.Collections.ObjectModel.ReadOnlyCollection<string> Agilent.Vee.Ide.ToolWindows.IOutputWindowView.Lines
		{
			get
			{
				// Rebuilt from the grid on each read; a cell whose value is not a string comes
				// back as null.
				System.Collections.ObjectModel.Collection<string> output = new System.Collections.ObjectModel.Collection<string>();
				foreach (DataGridViewRow row in m_dataGridView.Rows)
				{
					output.Add(row.Cells[0].Value as string);
				}

				return new System.Collections.ObjectModel.ReadOnlyCollection<string> (output);
			}
			// Rows are appended after any existing ones, so a caller that wants to replace the
			// contents must call Clear first, as the presenter does.
			set
			{
                //The row collection will have to be emptied before th collection is
				//repopulated.

				string[] tempStringArray = new string[value.Count];
				value.CopyTo(tempStringArray, 0);
				foreach (string txt in tempStringArray)
				{
					string[] parsedText = new string[] { txt };
					m_dataGridView.Rows.Add(parsedText);
				}
			}
		}

		void Agilent.Vee.Ide.ToolWindows.IOutputWindowView.AddPaneToSelection(Agilent.Vee.ObjectModel.IOutputWindowPane pane)
		{
			// The combo box shows each pane by its ToString text and, being Sorted, orders the
			// panes by that text.
			m_outputSelectComboBox.Items.Add(pane);
		}

		void Agilent.Vee.Ide.ToolWindows.IOutputWindowView.RemovePaneFromSelection(Agilent.Vee.ObjectModel.IOutputWindowPane pane)
		{
			m_outputSelectComboBox.Items.Remove(pane);
		}

		void Agilent.Vee.Ide.ToolWindows.IOutputWindowView.AppendText(string text)
		{
			// Each call adds exactly one row, and trailing characters of Environment.NewLine are
			// stripped in any mix, so "Done\r\n" shows as "Done".
			string[] parsedText = new string[] { text.TrimEnd(Environment.NewLine.ToCharArray()) };
			m_dataGridView.Rows.Add(parsedText);
		}

		void Agilent.Vee.Ide.ToolWindows.IOutputWindowView.Clear()
		{
			// Only the rows are cleared; the list of panes in the combo box stays.
			m_dataGridView.Rows.Clear();
		}

		#endregion

		#region ToolTip 
		private void m_outputSelectComboBox_MouseEnter(object sender, EventArgs e)
		{
			if (m_outputSelectComboBox.Enabled == true)
			{
				// RemoveAll drops the tip set for the other control, so only the control just
				// entered has a tooltip registered.
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(this.m_outputSelectComboBox,
					Agilent.Vee.Ide.Properties.Resources.OutputSelectComboBox_ToolTipText);
			}
		}

		private void m_clearOutputButton_MouseEnter(object sender, EventArgs e)
		{
			if (m_clearOutputButton.Enabled == true)
			{
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(this.m_clearOutputButton,
					Agilent.Vee.Ide.Properties.Resources.ClearOutputButton_ToolTipText);
			}
		}
		#endregion

		//Get the line that was double clicked on and passes the appropriate information to locate the
		//devices in userland to VEE Native
		private void m_dataGridView_DoubleClick(object sender, EventArgs e)
		{
			if (m_dataGridView.Rows.Count > 0)
			{
				//Get the object of the selected cell
				Object selectedCellObj = m_dataGridView.CurrentCell.Value;

				//Cast the object as a string
				string selectedCell = selectedCellObj as string;
                if (selectedCell != null && selectedCell.Length > 0)
                {
                    if (IsLocatedKeyMatched(selectedCell))
                    {
                        // just "g_instruments" or "g_variables" in the case "(0x"
                        int leftBracketIndex;
                        if ((leftBracketIndex = selectedCell.IndexOf("(0x")) < 0)
                        {
                            return;
                        }
                        int rightBracketIndex;
                        // The closing parenthesis is searched for only after the "(0x", so an
                        // earlier ")" is ignored; with no "(0x" or no later ")" the double-click
                        // does nothing.
                        if ((rightBracketIndex = selectedCell.IndexOf(')', leftBracketIndex + 1)) < 0)
                        {
                            return;
                        }
                        // Example: a row "ERROR> ... (0x1A2B)" yields idString "0x1A2B", which
                        // Convert.ToInt32 with base 16 accepts along with its prefix and turns
                        // into 6699.
                        string idString = selectedCell.Substring(leftBracketIndex + 1, rightBracketIndex - leftBracketIndex - 1);

                        if (idString != null)
                        {
                            try
                            {
                                // Parse failures, including ids with too many hex digits for an
                                // int, are swallowed, so double-clicking such a row does nothing.
                                int id = Convert.ToInt32(idString, 16);
                                VeerunNativeMethods.OutputWindow_LocateDevice(id);
                            }
                            catch (System.FormatException)
                            {
                                // Input is not in a proper format.
                            }
                            catch (System.ArgumentException)
                            {
                                // The base parameter is invalid.
                            }
                            catch (System.OverflowException)
                            {
                                // In case the interior format of id string is wrong.
                            }
                        }
                    }
                }

			}
		}

		private bool IsLocatedKeyMatched(string sourceString)
		{
			bool isMatched = false;
			// Every key is checked even after a match; the result is true when any key occurs in
			// the text.
			foreach (string key in m_locatedKey)
			{
				if (sourceString.IndexOf(key) >= 0)
				{
					isMatched = true;
				}
			}
			return isMatched;
		}
	}
}
