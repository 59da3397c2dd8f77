using System;
using System.Windows.Forms;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The profiler window: a toolbar (Start, Stop, Clear, Refresh, Save, Options, Help) above the
	/// results, which the engine sends cell by cell. Each row carries the handle the engine gave
	/// with its first cell.
	/// </summary>
	public class ProfilerWindowControl : UserControl, IProfilerWindowView
	{
		private ToolStrip m_toolStrip;
		private ToolStripButton m_buttonStart;
		private ToolStripButton m_buttonStop;
		private ToolStripButton m_buttonClear;
		private ToolStripButton m_buttonRefresh;
		private ToolStripButton m_buttonSave;
		private ToolStripButton m_buttonOptions;
		private ToolStripButton m_buttonHelp;
		private ListView m_listView;

		/// <summary>
		/// The options dialog is kept, so it shows the options chosen last. It also holds the file
		/// that Save writes to.
		/// </summary>
		private ProfilerOptionsControl m_optionsDialog;

		/// <summary>
		/// The row last double-clicked, which HighlightSelectedItem selects again; -1 for none.
		/// </summary>
		private int m_lastSelectedIndex = -1;

		#region Events

		/// <summary>
		/// Raised by Start.
		/// </summary>
		public event EventHandler StartButtonClicked;
		/// <summary>
		/// Raised by Stop.
		/// </summary>
		public event EventHandler StopButtonClicked;
		/// <summary>
		/// Raised by Clear.
		/// </summary>
		public event EventHandler ClearButtonClicked;
		/// <summary>
		/// Raised by Refresh.
		/// </summary>
		public event EventHandler RefreshButtonClicked;
		/// <summary>
		/// Raised by Save, with the file chosen in the options.
		/// </summary>
		public event EventHandler<ProfilerStringEventArgs> SaveButtonClicked;
		/// <summary>
		/// Raised by Help.
		/// </summary>
		public event EventHandler HelpButtonClicked;
		/// <summary>
		/// Raised when a row is double-clicked, with its index.
		/// </summary>
		public event EventHandler<ProfilerIntEventArgs> ItemDoubleClicked;
		/// <summary>
		/// Raised when a column header is clicked, with its index.
		/// </summary>
		public event EventHandler<ProfilerIntEventArgs> ColumnClicked;
		/// <summary>
		/// Raised when the options dialog is closed with OK.
		/// </summary>
		public event EventHandler<ProfilerOptionsChangedEventArgs> OptionsChanged;

		#endregion

		/// <summary>
		/// Creates the window with Start enabled and Stop disabled.
		/// </summary>
		public ProfilerWindowControl()
		{
			InitializeComponent();
			m_optionsDialog = new ProfilerOptionsControl("profile.dat");
			SetProfiling(false);
		}

		// Start is offered while the profiler is not running, Stop while it is.
		private void SetProfiling(bool isProfiling)
		{
			m_buttonStart.Enabled = !isProfiling;
			m_buttonStop.Enabled = isProfiling;
		}

		#region Button and list handlers

		private void m_buttonStart_Click(object sender, EventArgs e)
		{
			SetProfiling(true);
			if (StartButtonClicked != null)
				StartButtonClicked(this, e);
		}

		private void m_buttonStop_Click(object sender, EventArgs e)
		{
			SetProfiling(false);
			if (StopButtonClicked != null)
				StopButtonClicked(this, e);
		}

		private void m_buttonClear_Click(object sender, EventArgs e)
		{
			if (ClearButtonClicked != null)
				ClearButtonClicked(this, e);
		}

		private void m_buttonRefresh_Click(object sender, EventArgs e)
		{
			if (RefreshButtonClicked != null)
				RefreshButtonClicked(this, e);
		}

		private void m_buttonSave_Click(object sender, EventArgs e)
		{
			if (SaveButtonClicked != null)
				SaveButtonClicked(this, new ProfilerStringEventArgs(m_optionsDialog.ProfileName));
		}

		// The options are passed on only when the dialog is closed with OK.
		private void m_buttonOptions_Click(object sender, EventArgs e)
		{
			if (m_optionsDialog.ShowDialog(this) != DialogResult.OK)
				return;
			if (OptionsChanged != null)
				OptionsChanged(this, new ProfilerOptionsChangedEventArgs(m_optionsDialog.DigitsPerTime, m_optionsDialog.DigitsTime,
					m_optionsDialog.ShowZeroExecution, m_optionsDialog.OverwriteData, m_optionsDialog.CommaDelimited));
		}

		private void m_buttonHelp_Click(object sender, EventArgs e)
		{
			if (HelpButtonClicked != null)
				HelpButtonClicked(this, e);
		}

		private void m_listView_DoubleClick(object sender, EventArgs e)
		{
			if (m_listView.SelectedIndices.Count == 0)
				return;
			m_lastSelectedIndex = m_listView.SelectedIndices[0];
			if (ItemDoubleClicked != null)
				ItemDoubleClicked(this, new ProfilerIntEventArgs(m_lastSelectedIndex));
		}

		private void m_listView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (ColumnClicked != null)
				ColumnClicked(this, new ProfilerIntEventArgs(e.Column));
		}

		#endregion

		#region IProfilerWindowView Members

		/// <summary>
		/// Rows and columns are added as far as the cell needs. The first cell of a row sets its
		/// image and handle.
		/// </summary>
		public void AddProfilerItem(string data, int row, int column, int image, IntPtr tagUF)
		{
			while (m_listView.Columns.Count <= column)
				m_listView.Columns.Add(String.Empty, 100);
			while (m_listView.Items.Count <= row)
				m_listView.Items.Add(String.Empty);
			ListViewItem item = m_listView.Items[row];
			while (item.SubItems.Count <= column)
				item.SubItems.Add(String.Empty);
			item.SubItems[column].Text = data;
			if (column == 0)
			{
				item.ImageIndex = image;
				item.Tag = tagUF;
			}
		}

		/// <summary>
		/// Removes the row whose handle is itemDelTag.
		/// </summary>
		public void DeleteProfilerItem(int itemDelTag)
		{
			foreach (ListViewItem item in m_listView.Items)
			{
				if (item.Tag is IntPtr && ((IntPtr)item.Tag).ToInt64() == itemDelTag)
				{
					m_listView.Items.Remove(item);
					break;
				}
			}
		}

		/// <summary>
		/// Selects the row last double-clicked again.
		/// </summary>
		public void HighlightSelectedItem()
		{
			if (m_lastSelectedIndex < 0 || m_lastSelectedIndex >= m_listView.Items.Count)
				return;
			ListViewItem item = m_listView.Items[m_lastSelectedIndex];
			item.Selected = true;
			item.EnsureVisible();
			m_listView.Focus();
		}

		/// <summary>
		/// Profiling has ended.
		/// </summary>
		public void UpdateProfiler()
		{
			SetProfiling(false);
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_optionsDialog.Dispose();
			}
			base.Dispose(disposing);
		}

		private static ToolStripButton CreateButton(System.Drawing.Image image, string toolTipText, EventHandler click)
		{
			ToolStripButton button = new ToolStripButton(null, image, click);
			button.DisplayStyle = ToolStripItemDisplayStyle.Image;
			button.ToolTipText = toolTipText;
			return button;
		}

		private void InitializeComponent()
		{
			this.m_buttonStart = CreateButton(Resources.pngDebugRun, Resources.ButtonStartProfiler_ToolTipText, this.m_buttonStart_Click);
			this.m_buttonStop = CreateButton(Resources.pngDebugStop, Resources.ButtonStopProfiler_ToolTipText, this.m_buttonStop_Click);
			this.m_buttonClear = CreateButton(Resources.pngFindClear, Resources.ButtonClearProfiler_ToolTipText, this.m_buttonClear_Click);
			this.m_buttonRefresh = CreateButton(Resources.bmpRefreshProfilerView, Resources.ButtonRefreshProfiler_ToolTipText, this.m_buttonRefresh_Click);
			this.m_buttonSave = CreateButton(Resources.pngFileSave, Resources.ButtonSaveProfiler_ToolTipText, this.m_buttonSave_Click);
			this.m_buttonOptions = CreateButton(Resources.pngPreferences, Resources.ButtonOptionsProfiler_ToolTipText, this.m_buttonOptions_Click);
			this.m_buttonHelp = CreateButton(Resources.pngHelpContents, Resources.ButtonHelpProfiler_ToolTipText, this.m_buttonHelp_Click);
			this.m_toolStrip = new ToolStrip(new ToolStripItem[] {
				this.m_buttonStart, this.m_buttonStop, new ToolStripSeparator(), this.m_buttonClear, this.m_buttonRefresh,
				this.m_buttonSave, new ToolStripSeparator(), this.m_buttonOptions, this.m_buttonHelp });
			this.m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.m_toolStrip.Name = "m_toolStrip";
			this.m_listView = new ListView();
			this.m_listView.Dock = DockStyle.Fill;
			this.m_listView.FullRowSelect = true;
			this.m_listView.HideSelection = false;
			this.m_listView.MultiSelect = false;
			this.m_listView.Name = "m_listView";
			this.m_listView.View = View.Details;
			this.m_listView.DoubleClick += new EventHandler(this.m_listView_DoubleClick);
			this.m_listView.ColumnClick += new ColumnClickEventHandler(this.m_listView_ColumnClick);
			this.Controls.Add(this.m_listView);
			this.Controls.Add(this.m_toolStrip);
			this.Name = "ProfilerWindowControl";
		}
	}
}
