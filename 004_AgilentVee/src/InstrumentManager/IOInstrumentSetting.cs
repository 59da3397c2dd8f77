/*
 * Shows the auto-discovery options and keeps them in two fields that callers set before showing
 * the form and read afterward. The setters push a value into the controls, and only OK copies the
 * controls back, so after Cancel the properties still return whatever was last set.
 */
using System;
using System.Windows.Forms;
using Agilent.Vee.VeerunInterop;
namespace Agilent.Vee.InstrumentManager
{
    public partial class IOInstrumentSetting : Form
    {
        bool m_askBeforeIDNChecked;
        bool m_isMultiDevConfigChecked;

        public IOInstrumentSetting()
        {
            InitializeComponent();
        }

        public bool AskBeforeIDNChecked
        {
            get
            {
                return m_askBeforeIDNChecked;
            }
            set
            {
                m_askBeforeIDNChecked = value;
                m_checkIDNBox.Checked = m_askBeforeIDNChecked;
            }
        }
        public bool MultiDevConfigChecked
        {
            get
            {
                return m_isMultiDevConfigChecked;
            }
            set
            {
                m_isMultiDevConfigChecked = value;
                // True checks the detect-and-configure option and false checks detect-only; both
                // radio buttons are set here, so exactly one ends up checked.
                m_radioDetectN.Checked = m_isMultiDevConfigChecked;
                m_radioDetectOnly.Checked = !m_isMultiDevConfigChecked;
            }
        }
        private void OK_Click(object sender, EventArgs e)
        {
            m_askBeforeIDNChecked = m_checkIDNBox.Checked;
            m_isMultiDevConfigChecked = m_radioDetectN.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
