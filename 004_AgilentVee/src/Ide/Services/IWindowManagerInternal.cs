using System;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// This interface should not be visible to the Unmanaged VEE, because the events
    /// will crash if VEE tries to sink them.
    /// For performance reason, this should be a Caching WindowManager.
    /// The RaiseSomethingEvent methods should test if events have sinks.
    /// </summary>
    public interface IWindowManagerInternal
    {
        /// <summary>
        /// Tool window presenters are stored by their window Guid; RemovePresenter reports whether
        /// one was removed.
        /// </summary>
        void AddPresenter(Guid toolWindowId, object presenter);

        object GetPresenter(Guid toolWindowId);

        bool RemovePresenter(Guid toolWindowId);

        /// <summary>
        /// Implementations should check for subscribers before raising these events.
        /// </summary>
        void RaiseMainFormTitleChangedEvent();

        void RaiseClientViewChangedEvent();

        /// <summary>
        /// Sets the main window title from a string given by native code.
        /// </summary>
        void UpdateWindowsTitleFromPP(string newTitle);

        event EventHandler MainFormTitleChanged;

        event EventHandler VeeMainClientViewChanged;

    }
}
