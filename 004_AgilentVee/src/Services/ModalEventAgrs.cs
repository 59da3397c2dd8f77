/*
 * Event data holding one flag, set at construction, that reports whether modal behavior is now on.
 */
using System;

namespace Agilent.Vee.Services
{
    public class ModalEventAgrs : EventArgs
    {
        private bool m_isModalState;
        public ModalEventAgrs(bool isModal)
        {
            m_isModalState = isModal;
        }
        public bool IsModalBehavior
        {
            get { return m_isModalState; }
        }
    }
}
