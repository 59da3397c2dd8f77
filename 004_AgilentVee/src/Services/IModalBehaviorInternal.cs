/*
 * Exposes the modal-behavior change event and a method that raises it with the new modal state.
 */
using Agilent.Vee.ObjectModel; using System;

namespace Agilent.Vee.Services
{
    public interface IModalBehaviorInternal
    {
        event EventHandler<ModalEventAgrs> ModalBehavoirChanged;
        void RaiseModalBehavoirChangedEvent(bool isModal);

    }
}
