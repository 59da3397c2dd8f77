/*
 * Edits one I/O instrument's properties and serves as the view for an instrument manager service.
 * The service fills the form through the explicit interface methods (bus types, driver types,
 * device names, field values), shows it modally, and reads the values back after OK. Each user
 * edit is forwarded to a Request call on m_imService, which then decides what follows, such as
 * enabling fields through EnableFieldControl. The interface combo box chooses one of three
 * property groups, and RelayoutPanel stacks the buttons under whichever group is showing. Bus
 * types and driver types live in combo items (display strings) and parallel ArrayLists (integer
 * values at the same index).
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Agilent.Vee.Properties;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.InstrumentManager
{
	public partial class IOInstrumentEditDialog : System.Windows.Forms.Form,IIOIntstrumentEditView
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox m_mainGroupBox;
		private System.Windows.Forms.GroupBox m_propertyGroup1;
		private System.Windows.Forms.ComboBox m_intfComboBox;
		private System.Windows.Forms.TextBox m_instrName;
		private System.Windows.Forms.TextBox m_visaAddress;
		private System.Windows.Forms.TextBox m_visaAlias;
		private System.Windows.Forms.NumericUpDown m_boardNumber;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button m_advancedBtn;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Button m_helpButton;
		private System.Windows.Forms.GroupBox m_propertyGroup2;
		private System.Windows.Forms.Button m_gatewayBtn;
		private System.Windows.Forms.TextBox m_siclAddress;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label m_siclAddressLabel;
		private System.Windows.Forms.GroupBox m_propertyGroup3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox m_nidaqDesc;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button m_nidaqLiveMode;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox m_nidaqAddress;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox m_nidaqDriverTypeCombo;
		private System.Windows.Forms.LinkLabel m_visaAddressSampleLabel;
		private System.Windows.Forms.ComboBox m_instrNameListBox;
		private System.Windows.Forms.ToolTip m_instrumentEditToolTip;
		
		/// <summary>
		/// Compared against the interface combo's selected string: NIDAQ shows group 3, the other
		/// four names show group 2, and any other name shows group 1.
		/// </summary>
		const string c_niDaqPanel = "NIDAQ";
		const string c_gpioPanel = "GPIO";
		const string c_vxiPanel = "VXI";
		const string c_gpibLegacyPanel = "GPIB (Legacy)";
		const string c_serialLegacyPanel = "Serial (Legacy)";

		/// <summary>
		/// Holds integer bus values in the same order as m_intfComboBox.Items, so a combo index
		/// also indexes this list.
		/// </summary>
		private ArrayList m_typeValueList;
		/// <summary>
		/// Holds integer driver values in the same order as m_nidaqDriverTypeCombo.Items.
		/// </summary>
		private ArrayList m_nidaqTypeValueList;
		/// <summary>
		/// Kept in step with the live-mode button text by SetNidaqLiveMode and the button's click
		/// handler.
		/// </summary>
		private bool m_isNidaqLiveMode;
		/// <summary>
		/// Decides whether the instrument name is read and written through the drop-down list or
		/// through the text box.
		/// </summary>
		private bool m_isDeviceListViewEnabled;
		private bool m_isRuntime;

		/// <summary>
		/// Taken from group 1's designer position so that every property group is moved into the
		/// same slot.
		/// </summary>
		private System.Drawing.Point m_propertyGroupLocation;
		private IInstrumentManagerInternal m_imService;
		private IOShowGatewayListDialog m_gatewayListDialog;

		public IOInstrumentEditDialog()
		{
			InitializeComponent();
			m_isNidaqLiveMode = false;
			m_isDeviceListViewEnabled = false;
			m_isRuntime = false;
			m_typeValueList = new ArrayList();
			m_nidaqTypeValueList = new ArrayList();
			m_propertyGroupLocation = m_propertyGroup1.Location;
			m_imService = null;
			m_gatewayListDialog = null;
			m_helpButton.Enabled = !m_isRuntime;
		}

		/// <summary>
		/// Only this constructor creates the gateway list dialog and stores the service that the
		/// event handlers call; at runtime the help button is disabled.
		/// </summary>
		public IOInstrumentEditDialog(IInstrumentManagerInternal imService, bool isRuntime)
		{
			InitializeComponent();
			m_isRuntime = isRuntime;
			m_isDeviceListViewEnabled = false;
			m_isNidaqLiveMode = false;
			m_typeValueList = new ArrayList();
			m_nidaqTypeValueList = new ArrayList();
			m_propertyGroupLocation = m_propertyGroup1.Location;
			m_gatewayListDialog = new IOShowGatewayListDialog();

			m_imService = imService;
			m_helpButton.Enabled = !m_isRuntime;
		}

		/// <summary>
		/// Example for the default group (Y 74, height 94): advanced button at 74+94+12=180, OK row
		/// at 180+23+12=215, form height 215+23+40=278. For NIDAQ (height 123), the hidden advanced
		/// button is placed at 74+123-23=174, which puts the OK row at 209, 12 pixels below the
		/// group.
		/// </summary>
		void  RelayoutPanel()
		{
			int yPos = 0;
			// A null selection matches no case and falls to the default group.
			switch((string)m_intfComboBox.SelectedItem)
			{
				case c_niDaqPanel: 
				{
					m_propertyGroup1.Visible = false;
					m_propertyGroup2.Visible = false;
					m_propertyGroup3.Visible = true;
					m_propertyGroup3.Location = m_propertyGroupLocation;
					yPos = m_propertyGroupLocation.Y + m_propertyGroup3.Height - m_advancedBtn.Height;
					m_advancedBtn.Visible = false;
					break;
				}
				case c_gpioPanel: 
				case c_vxiPanel: 
				case c_gpibLegacyPanel: 
				case c_serialLegacyPanel: 
				{
					m_propertyGroup1.Visible = false;
					m_propertyGroup2.Visible = true;
					m_propertyGroup3.Visible = false;
					m_propertyGroup2.Location = m_propertyGroupLocation;
					yPos = m_propertyGroupLocation.Y + m_propertyGroup2.Height + 12;
					m_advancedBtn.Visible = true;
					break;
				}
				default:
				{
					m_propertyGroup1.Visible = true;
					m_propertyGroup2.Visible = false;
					m_propertyGroup3.Visible = false;
					m_propertyGroup1.Location = m_propertyGroupLocation;
					yPos = m_propertyGroupLocation.Y + m_propertyGroup1.Height + 12;
					m_advancedBtn.Visible = true;
					break;
				}
			}
			m_advancedBtn.Location = new Point(m_advancedBtn.Location.X, yPos);
			m_okButton.Location = new Point(m_okButton.Location.X,m_advancedBtn.Location.Y+m_advancedBtn.Height+12);
			m_cancelButton.Location = new Point(m_cancelButton.Location.X,m_advancedBtn.Location.Y+m_advancedBtn.Height+12);
			m_helpButton.Location = new Point(m_helpButton.Location.X,m_advancedBtn.Location.Y+m_advancedBtn.Height+12);
			this.Height = m_okButton.Location.Y + m_okButton.Height + 40;
		}
		#region IIOInstrumentEditView interface
		void IIOIntstrumentEditView.EnableDeviceListView(bool enable)
		{
			if(enable)
			{
				m_instrName.Visible = false;
				m_instrNameListBox.Visible = true;
			}
			else
			{
				m_instrName.Visible = true;
				m_instrNameListBox.Visible = false;
			}
			m_isDeviceListViewEnabled = enable;
		}
		
		/// <summary>
		/// Duplicate names are ignored, and because the list is Sorted, items do not keep the order
		/// in which they were added.
		/// </summary>
		void IIOIntstrumentEditView.AddDeviceName2ListView(string value)
		{
			if(!m_instrNameListBox.Items.Contains(value))
			{
				m_instrNameListBox.Items.Add(value);
			}
		}

		void IIOIntstrumentEditView.ClearDeviceListView()
		{
			m_instrNameListBox.Items.Clear();
		}

		/// <summary>
		/// Only OK returns true; the Cancel button and closing the window both give Cancel.
		/// </summary>
		bool IIOIntstrumentEditView.ShowInstrumentPropertyEditDialog()
		{
			if(this.ShowDialog() == DialogResult.OK)
				return true;
			return false;
		}

		void IIOIntstrumentEditView.DisableInterface()
		{
			m_intfComboBox.Enabled = false;
		}

		/// <summary>
		/// The value is added only together with a new type string, which keeps the two lists
		/// aligned; a repeated string with a different value is dropped.
		/// </summary>
		void IIOIntstrumentEditView.AddBusType(string type, int value)
		{
			if(!m_intfComboBox.Items.Contains(type))
			{
				m_intfComboBox.Items.Add(type);
				m_typeValueList.Add(value);
			}
		}

		/// <summary>
		/// If nothing is selected, the first item is chosen, which raises SelectedIndexChanged and
		/// therefore a relayout and a service notification; at least one bus type must already have
		/// been added.
		/// </summary>
		int IIOIntstrumentEditView.GetBusTypeValue()
		{
			if(m_intfComboBox.SelectedIndex < 0)
				m_intfComboBox.SelectedIndex = 0;
			return (int)m_typeValueList[m_intfComboBox.SelectedIndex];
		}

		/// <summary>
		/// An unknown value leaves the selection unchanged. RelayoutPanel is called directly
		/// because SelectedIndexChanged does not fire when the index stays the same.
		/// </summary>
		void IIOIntstrumentEditView.SetInitalBusType(int initialBusType)
		{
			if(m_typeValueList.Contains(initialBusType))
			{
				m_intfComboBox.SelectedIndex = m_typeValueList.IndexOf(initialBusType);
				RelayoutPanel();
			}
		}

		void IIOIntstrumentEditView.SetSiclAddress(int value)
		{
			m_siclAddress.Text = value.ToString();
		}

		/// <summary>
		/// An empty box reads as 0; the digit-only key filter and MaxLength of 9 keep typed input
		/// within int range.
		/// </summary>
		int IIOIntstrumentEditView.GetSiclAddress()
		{
			if(m_siclAddress.Text.Length > 0)
				return Convert.ToInt32(m_siclAddress.Text);
			return 0;
		}

		void IIOIntstrumentEditView.SetGateway(string value)
		{
			m_gatewayBtn.Text = value;
		}

		string IIOIntstrumentEditView.GetGateway()
		{
			return m_gatewayBtn.Text;
		}

		void IIOIntstrumentEditView.SetVisaAlias(string value)
		{
			m_visaAlias.Text = value;
		}
		string IIOIntstrumentEditView.GetVisaAlias()
		{
			return m_visaAlias.Text;
		}

		void IIOIntstrumentEditView.SetVisaAddress(string value)
		{
			m_visaAddress.Text = value;
		}

		string IIOIntstrumentEditView.GetVisaAddress()
		{
			return m_visaAddress.Text;
		}

		/// <summary>
		/// A value that was never added is ignored and the current selection stays.
		/// </summary>
		void IIOIntstrumentEditView.SetNidaqDriverType(int value)
		{
			if(m_nidaqTypeValueList.Contains(value))
				m_nidaqDriverTypeCombo.SelectedIndex = m_nidaqTypeValueList.IndexOf(value);
		}
		/// <summary>
		/// Requires a driver type to be selected, since index -1 is not a valid list position.
		/// </summary>
		int IIOIntstrumentEditView.GetNidaqDriverType()
		{
			return (int)m_nidaqTypeValueList[m_nidaqDriverTypeCombo.SelectedIndex];
		}

		string IIOIntstrumentEditView.GetNidaqDriverTypeString()
		{
			return (string)m_nidaqDriverTypeCombo.SelectedItem;
		}

		void IIOIntstrumentEditView.AddNidaqDriverValueType(string type, int value)
		{
			if(!m_nidaqDriverTypeCombo.Items.Contains(type))
			{
				//this hack is needed to ensure the selection 
				//will cause TextChanged event
				if(m_nidaqDriverTypeCombo.Items.Count == 1)
					m_nidaqDriverTypeCombo.SelectedIndex = 0;
				m_nidaqDriverTypeCombo.Items.Add(type);
				// The value is appended at the same index as its display string.
				m_nidaqTypeValueList.Add(value);
			}
		}

		/// <summary>
		/// In list mode the result is null when no item is selected.
		/// </summary>
		string IIOIntstrumentEditView.GetInstrName()
		{
			if(m_isDeviceListViewEnabled)
				return (string)m_instrNameListBox.SelectedItem;
			return m_instrName.Text;
		}
		
		void IIOIntstrumentEditView.SetInstrName(string value)
		{
			if(m_isDeviceListViewEnabled)
			{
				// A missing name is added first, then its index is looked up, because sorting may
				// place it anywhere.
				if(!m_instrNameListBox.Items.Contains(value))
					m_instrNameListBox.Items.Add(value);
				int selIndex = m_instrNameListBox.Items.IndexOf(value);
				m_instrNameListBox.SelectedIndex = selIndex;
			}
			else
				m_instrName.Text = value;
		}

		int IIOIntstrumentEditView.GetBoardNumber()
		{
			// The control allows 0 to 299, so the decimal always fits in an int.
			return Convert.ToInt32(m_boardNumber.Value);
		}

		void IIOIntstrumentEditView.SetBoardNumber(int value)
		{
			m_boardNumber.Value = value;
		}
 
		void IIOIntstrumentEditView.SetNidaqAddress(string value)
		{
			m_nidaqAddress.Text = value;
		}

		string IIOIntstrumentEditView.GetNidaqAddress()
		{
			return m_nidaqAddress.Text;
		}

		/// <summary>
		/// Sets the button caption and the flag together so that the click handler's text
		/// comparison stays valid.
		/// </summary>
		void IIOIntstrumentEditView.SetNidaqLiveMode(bool value)
		{
			if(value)
				m_nidaqLiveMode.Text = Resources.InstrumentManager_LiveModeOn;
			else
				m_nidaqLiveMode.Text = Resources.InstrumentManager_LiveModeOff;
			m_isNidaqLiveMode = value;
		}

		bool IIOIntstrumentEditView.GetNidaqLiveMode()
		{
			return m_isNidaqLiveMode;
		}

		void IIOIntstrumentEditView.SetNidaqDescript(string value)
		{
			m_nidaqDesc.Text = value;
		}

		string IIOIntstrumentEditView.GetNidaqDescript()
		{
			return m_nidaqDesc.Text;
		}

		void IIOIntstrumentEditView.SetSiclAddressSample(string value)
		{
			m_siclAddressLabel.Text = value;
		}

		void IIOIntstrumentEditView.SetVisaAddressSample(string value)
		{
			m_visaAddressSampleLabel.Text = value;
		}

		/// <summary>
		/// Gateway selection is stored in the child list dialog created by the service constructor.
		/// </summary>
		string IIOIntstrumentEditView.GetGatewaySelection()
		{
			return m_gatewayListDialog.SelectedGateWay;
		}
		void IIOIntstrumentEditView.SetGatewaySelection(string value)
		{
			m_gatewayListDialog.SetGatewaySelection(value);
		}
		void IIOIntstrumentEditView.Add2GatewayList(string gateway)
		{
			m_gatewayListDialog.AddGateWay(gateway);
		}
		/// <summary>
		/// Opens the gateway list directly below the gateway button, converting the button's bounds
		/// to screen coordinates.
		/// </summary>
		bool IIOIntstrumentEditView.ShowGatewaySelectionDialog()
		{
			Rectangle rc = m_gatewayBtn.RectangleToScreen(m_gatewayBtn.ClientRectangle);
			m_gatewayListDialog.Location = new Point(rc.Left, rc.Bottom);
			if(m_gatewayListDialog.ShowDialog() == DialogResult.OK)
                return true;
			return false;
		}
		/// <summary>
		/// Members are numbered 0 to 10 in declaration order, which is the integer that
		/// EnableFieldControl receives.
		/// </summary>
		public enum IMEnableButton
		{
            BusType,
			BoardNumber,
			VisaAlias,
			VisaAddress,
			VisaAddressSample,
			DriveType,
			NiDaqAddress,
			NiDaqLiveMode,
			NiDaqDescription,
			SiclAddress,
            Gateway
		}
		
		void IIOIntstrumentEditView.EnableFieldControl(int controlEnum, bool enable)
		{
			// An integer outside 0 to 10 reaches the default branch and changes nothing.
			IMEnableButton enm = (IMEnableButton)controlEnum;
			switch(enm)
			{
				case IMEnableButton.BusType:
					m_intfComboBox.Enabled = enable;
					break;
				case IMEnableButton.BoardNumber:
					m_boardNumber.Enabled = enable;
					break;
				case IMEnableButton.VisaAlias:
					m_visaAlias.Enabled = enable;
					break;
				case IMEnableButton.VisaAddress:
					m_visaAddress.Enabled = enable;
					break;
				case IMEnableButton.VisaAddressSample:
					m_visaAddressSampleLabel.Enabled = enable;
					break;
				case IMEnableButton.DriveType:
					m_nidaqDriverTypeCombo.Enabled = enable;
					break;
				case IMEnableButton.NiDaqAddress:
					m_nidaqAddress.Enabled = enable;
					break;
				case IMEnableButton.NiDaqLiveMode:
					m_nidaqLiveMode.Enabled = enable;
					break;
				case IMEnableButton.NiDaqDescription:
					m_nidaqDesc.Enabled = enable;
					break;
				case IMEnableButton.SiclAddress:
					m_siclAddress.Enabled = enable;
					break;
                case IMEnableButton.Gateway:
                    m_gatewayBtn.Enabled = enable;
                    break;
				default:
					break;
			}
		}
		
		#endregion
		private void Ok_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set before Close so that ShowDialog returns OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void m_visaAddressSampleLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string vals = m_visaAddressSampleLabel.Text;
			// Copies whatever follows "e.g., " into the address box. For example, with "Format
			// e.g., XYZ", start is 7 and the substring begins at 13 with length 16-7-6=3, giving
			// "XYZ". Text without that marker does nothing.
			int start = vals.IndexOf("e.g., ", 0);
			if(start >= 0)
			{
				int count = vals.Length;
				if(count > 0)
					m_visaAddress.Text = vals.Substring(start+6, count-start-6);
			}
		}

		private void m_advancedBtn_Click(object sender, System.EventArgs e)
		{
			m_imService.RequestIOInstrShowAdvancedPropertyDialog();
		}

		private void m_visaAddress_TextChanged(object sender, System.EventArgs e)
		{
			 // Every keystroke notifies the service, including text set through SetVisaAddress.
			 m_imService.RequestIOInstrVisaAddressTextChanged();
		}

		private void m_visaAlias_TextChanged(object sender, System.EventArgs e)
		{
			m_imService.RequestIOInstrVisaAliasTextChanged();
		}

		private void m_intfComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The relayout runs first so the new group is already visible when the service reacts.
			RelayoutPanel();
			m_imService.RequestIOInstrBusTypeChanged();
		}

		private void m_nidaqAddress_TextChanged(object sender, System.EventArgs e)
		{
			// Forwarded only while NIDAQ is the selected interface, so changes made for other bus
			// types stay silent.
			if((string)m_intfComboBox.SelectedItem == c_niDaqPanel)
				m_imService.RequestIOInstrNidaqAddressChanged();
		}

		private void m_nidaqDriverTypeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Adding or selecting driver types while another interface is chosen does not notify
			// the service.
			if((string)m_intfComboBox.SelectedItem == c_niDaqPanel)
				m_imService.RequestIOInstrNidaqDriverTypeChanged();
		}


		private void m_helpBtn_Click(object sender, System.EventArgs e)
		{
			m_imService.RequestIOInstrHelp();
		}

		private void m_siclAddress_LostFocus(object sender, System.EventArgs e)
		{
			// The SICL address is reported when focus leaves the box, not on each keystroke.
			m_imService.RequestIOInstrSiclAddressTextChanged();
		}

		private void m_instrName_TextChanged(object sender, System.EventArgs e)
		{
			m_imService.RequestIOInstrInstrumentNameChanged();
		}

		private void m_boardNumber_ValueChanged(object sender, System.EventArgs e)
		{
			m_imService.RequestIOInstrBoardNumberChanged(true);
		}

		private void m_gatewayBtn_Click(object sender, System.EventArgs e)
		{
			m_imService.RequestIOInstrShowGatewayListBox();
		}

		/// <summary>
		/// Live mode changes are not reported to the service, which reads them later through
		/// GetNidaqLiveMode.
		/// </summary>
		private void m_nidaqLiveMode_Click(object sender, System.EventArgs e)
		{
			if(m_nidaqLiveMode.Text == Resources.InstrumentManager_LiveModeOff)
			{
				m_nidaqLiveMode.Text = Resources.InstrumentManager_LiveModeOn;
				m_isNidaqLiveMode = true;
			}
			else
			{
				m_nidaqLiveMode.Text = Resources.InstrumentManager_LiveModeOff;
				m_isNidaqLiveMode = false;
			}
		}

		private void m_instrNameListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_imService.RequestIOInstrDeviceListSelectionChanged();
		}

		private void m_siclAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// make sure we only pass valid keys
			if(e.KeyChar > 31)	// keychar less than 32 don't get passed to this method
			{
				// Character codes 48 to 57 are the digits 0 to 9; printable non-digits are
				// rejected, while control keys such as Backspace pass through.
				if(e.KeyChar < 48 || e.KeyChar > 57)
					e.Handled = true;
			}
		}

		private void m_boardNumber_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// An emptied box is reset to "0" and selected, so the next digit typed replaces it.
			if(m_boardNumber.Text.Length == 0)
			{
				m_boardNumber.Text = "0";
				m_boardNumber.Select(0, m_boardNumber.Text.Length);
			}
		}

		private void IOInstrumentEditDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// handle help accelerator
			if(e.KeyCode == Keys.F1)
				m_helpButton.PerformClick();
		}

	}
}
