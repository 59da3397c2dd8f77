using System;
using System.Windows.Forms;

namespace Agilent.Vee.InstrumentManager
{
    /// <summary>
    /// The list of LAN gateways that the instrument properties dialog opens under its gateway
    /// button; the engine fills it and reads back the one chosen after OK.
    /// </summary>
    public partial class IOShowGatewayListDialog : Form
    {
        public IOShowGatewayListDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen gateway, or an empty string when none is selected.
        /// </summary>
        public string SelectedGateWay
        {
            get
            {
                if (m_gatewayListBox.SelectedItem == null)
                {
                    return string.Empty;
                }
                return (string)m_gatewayListBox.SelectedItem;
            }
        }

        /// <summary>
        /// Selects the gateway of that name; a name not in the list clears the selection.
        /// </summary>
        public void SetGatewaySelection(string gateway)
        {
            m_gatewayListBox.SelectedIndex = m_gatewayListBox.Items.IndexOf(gateway);
        }

        /// <summary>
        /// Duplicate names are ignored.
        /// </summary>
        public void AddGateWay(string gateway)
        {
            if (!m_gatewayListBox.Items.Contains(gateway))
            {
                m_gatewayListBox.Items.Add(gateway);
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
