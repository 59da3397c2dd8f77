/*
 * Edits one interface's bus type, board number and gateway in a modal view driven by the
 * instrument manager service. ShowInterfaceEditDialog asks the service for properties and opens
 * the form; AddBusType and the setters fill it, and the getters read the result. The combo box and
 * m_busTypeCollection are kept parallel, so the item at index i names the bus type value at index
 * i. Two flags gate AddBusType: m_isSessionReset turns filling on or off, and m_isBusTypeReset
 * makes the first call of each showing clear the previous list.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.InstrumentManager
{
    public partial class IOInterfaceEditDialog : System.Windows.Forms.Form, IIOInterfaceEditDialogView
    {
        #region Constructors
        /// <summary>
        /// With no service the session flag stays false, so AddBusType ignores every call and never
        /// reaches the null service field.
        /// </summary>
        public IOInterfaceEditDialog()
        {
            InitializeComponent();
            this.m_isBusTypeReset = false;
            this.m_isSessionReset = false;
            this.m_isRuntime = false;
            this.m_busTypeCollection = new ArrayList();
            this.m_imService = null;
            m_helpButton.Enabled = !m_isRuntime;
        }
        public IOInterfaceEditDialog(IInstrumentManagerInternal imService, bool isRuntime)
        {
            InitializeComponent();
            this.m_isBusTypeReset = false;
            // Filling starts switched on here, unlike in the parameterless constructor.
            this.m_isSessionReset = true;
            this.m_busTypeCollection = new ArrayList();
            this.m_imService = imService;
            this.m_isRuntime = isRuntime;
            // Help is unavailable in runtime mode; F1 goes through the same button, and
            // PerformClick does nothing on a disabled button.
            m_helpButton.Enabled = !m_isRuntime;
        }
        #endregion

        #region IIOInterfaceEditDialogView Members
        void IIOInterfaceEditDialogView.AddBusType(string typeStr, int value)
        {
            if (m_isSessionReset)
            {
                InstrumentManagerDataInfo data = m_imService.RaiseGetSelectedItemEvent();
                // Set by ShowInterfaceEditDialog, so only the first call after a showing clears
                // the old entries, and later calls in the same round append.
                if (m_isBusTypeReset)
                {
                    if (m_editInterfaceComboBox.Items.Count > 0)
                    {
                        m_editInterfaceComboBox.Items.Clear();
                        m_busTypeCollection.Clear();
                    }
                    m_isBusTypeReset = false;
                }
                // A repeated type string is skipped along with its value, which keeps both lists
                // the same length; adding one type twice with values 3 and 5 keeps only 3.
                if (!m_editInterfaceComboBox.Items.Contains(typeStr))
                {
                    m_editInterfaceComboBox.Items.Add(typeStr);
                    m_busTypeCollection.Add(value);
                }
                // A call whose type is in the selected item's name selects that type. Other calls
                // keep the current selection, or use index 0 when nothing is selected yet.
                int index = m_editInterfaceComboBox.SelectedIndex < 0 ? 0 : m_editInterfaceComboBox.SelectedIndex;
                if (data.Name.Contains(typeStr))
                {
                    index = m_editInterfaceComboBox.Items.IndexOf(typeStr);
                }
                m_editInterfaceComboBox.SelectedIndex = index;
            }
        }
        bool IIOInterfaceEditDialogView.ShowInterfaceEditDialog()
        {
            m_imService.RequestProperties();
            // Raising both flags makes the next AddBusType call start a fresh list and accept
            // entries while the form is open.
            m_isBusTypeReset = true;
            m_isSessionReset = true;
            if (this.ShowDialog() == DialogResult.OK)
            {
                // The result goes back to Cancel once the dialog returns, so a later
                // IsInterfaceEdited call reports false until OK is pressed again.
                DialogResult = DialogResult.Cancel;
                return true;
            }
            return false;
        }
        bool IIOInterfaceEditDialogView.IsInterfaceEdited()
        {
            if (DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        int IIOInterfaceEditDialogView.GetBusType()
        {
            // Maps the selected row to its bus type value through the parallel list; with no
            // selection the index is -1 and the ArrayList indexer throws
            // ArgumentOutOfRangeException.
            return (int)(m_busTypeCollection[m_editInterfaceComboBox.SelectedIndex]);
        }
        int IIOInterfaceEditDialogView.GetBoardNumber()
        {
            return (int)m_editInterfaceAddressNumericUpDown.Value;
        }
        void IIOInterfaceEditDialogView.SetBoardNumber(int boardNumber)
        {
            // Values outside the range 0 to 299 make NumericUpDown throw
            // ArgumentOutOfRangeException; a value that changes the box also raises ValueChanged
            // and so notifies the service.
            m_editInterfaceAddressNumericUpDown.Value = boardNumber;
        }
        string IIOInterfaceEditDialogView.GetGateway()
        {
            // The gateway is stored as the button caption, so the getter and setter read and write
            // that caption.
            return m_editInterfaceGatewayButton.Text;
        }
        void IIOInterfaceEditDialogView.SetGateway(string gateway)
        {
            m_editInterfaceGatewayButton.Text = gateway;
        }
        #endregion
        #region EventHandlers
        private void m_editInterfaceGatewayButton_Click(object sender, EventArgs e)
        {
            // Clicking only asks the service to show the gateway list; the caption changes when
            // SetGateway is called.
            m_imService.RequestIOInstrShowGatewayListBox();
        }
        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // Filling stays off until FormClosing turns it back on, so AddBusType calls made
            // during this close are ignored.
            m_isSessionReset = false;
            Close();
        }

        private void m_helpButton_Click(object sender, EventArgs e)
        {
            m_imService.RequestIOInterfaceEditHelpEvent();
        }
        private void m_okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // DialogResult is OK and filling is off before the native call runs, so during that
            // call IsInterfaceEdited reports true and AddBusType ignores calls.
            m_isSessionReset = false;
            VeerunNativeMethods.editInterface_InterfaceProperties();
            Close();
        }

        private void m_editInterfaceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = m_editInterfaceComboBox.SelectedIndex;
            string selectedItem = m_editInterfaceComboBox.SelectedItem.ToString();
            int busType = (int)(m_busTypeCollection[selectedIndex]);
            selectedIndex = 0;
        }
        private void IOInterfaceEditDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Restores filling for the next showing after OK or Cancel switched it off.
            m_isSessionReset = true;
        }

        private void m_editInterfaceAddressNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Every change, whether typed, spun or set through SetBoardNumber, notifies the
            // service with false.
            m_imService.RequestIOInstrBoardNumberChanged(false);
        }
        private void IOInterfaceEditDialog_Load(object sender, EventArgs e)
        {
            // Clears any result left from an earlier showing, so IsInterfaceEdited stays false
            // while the form is open until OK is pressed.
            DialogResult = DialogResult.None;
        }

        private void IOInterfaceEditDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so F1 reaches this handler even when a child control has focus.
            if (e.KeyCode == Keys.F1)
            {
                m_helpButton.PerformClick();
            }
        }

        private void m_editInterfaceAddressNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            // An emptied box is refilled with 0 and the text is selected, so the next digit typed
            // replaces it.
            if (m_editInterfaceAddressNumericUpDown.Text.Length == 0)
            {
                m_editInterfaceAddressNumericUpDown.Text = "0";
                m_editInterfaceAddressNumericUpDown.Select(0, m_editInterfaceAddressNumericUpDown.Text.Length);
            }
        }
        #endregion
    }
}
