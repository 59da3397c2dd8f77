/*
 * Lets the user pick one interface type from a list filled by AddBusType and returns that type's
 * value. The combo box and m_typeValueList stay parallel, with duplicate names skipped, so a
 * selected row maps to its value by index.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Agilent.Vee.InstrumentManager
{
    public partial class IOInterfaceSelectDialog : Form, IInterfaceSelectionView
    {
        private ArrayList m_typeValueList;
        public IOInterfaceSelectDialog()
        {
            InitializeComponent();
            m_typeValueList = new ArrayList();
        }

        #region IInterfaceSelectionView Members

        void IInterfaceSelectionView.AddBusType(string type, int value)
        {
            if (!m_busTypeEnumComboBox.Items.Contains(type))
            {
                m_busTypeEnumComboBox.Items.Add(type);
                m_typeValueList.Add(value);
            }
        }
        void IInterfaceSelectionView.SetInitalBusType(int initialBusType)
        {
            // Selects the row holding the given value, else the first row; with an empty list
            // nothing is selected. For example, values 4 and 7 with an initial value of 7 select
            // row 1.
            if (m_typeValueList.Contains(initialBusType))
            {
                m_busTypeEnumComboBox.SelectedIndex = m_typeValueList.IndexOf(initialBusType);
            }
            else if (m_typeValueList.Count > 0)
            {
                m_busTypeEnumComboBox.SelectedIndex = 0;
            }
        }
        void IInterfaceSelectionView.Disable()
        {
            m_busTypeEnumComboBox.Enabled = false;
        }
        int IInterfaceSelectionView.ShowInterfaceEditDialog()
        {
            if (this.ShowDialog() == DialogResult.OK)
            {
                // Cancel closes through the button's DialogResult and returns -1; OK with no row
                // selected gives index -1, and the indexer throws.
                return (int)(m_typeValueList[m_busTypeEnumComboBox.SelectedIndex]);
            }
            return -1;
        }
        #endregion
        private void ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void cancel_Click(object sender, EventArgs e)
        {
        }
    }
}
