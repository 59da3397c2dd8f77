/*
 * Passes the native side's modal-state changes to managed listeners. The internal raise method
 * wraps the flag in ModalEventAgrs and fires ModalBehavoirChanged, and does nothing when no
 * handler is attached.
 */
using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    public class ModalBehavior : IModalBehaviorInternal, SModalBehavior
    {
        public event EventHandler<ModalEventAgrs> ModalBehavoirChanged;

        void IModalBehaviorInternal.RaiseModalBehavoirChangedEvent(bool isModal)
        {
            EventHandler<ModalEventAgrs> modalChanged = ModalBehavoirChanged;

            if (modalChanged != null)
            {
                ModalEventAgrs args = new ModalEventAgrs(isModal);

                modalChanged(this, args);
            }
        }

    }
}
