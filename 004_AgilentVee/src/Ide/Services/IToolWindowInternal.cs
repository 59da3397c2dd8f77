using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// End users should not be able to change IsHiddenWhenRunning and IsHiddenWhenPanelView.
    /// This means they should only be visible via the internal API (this interface)
    /// This interface is defined here because DockableToolWindow derives from it.
    /// </summary>
    public interface IToolWindowInternal
    {
        /// <summary>
        /// Meant for internal use only, so end users cannot change when a tool window hides.
        /// </summary>
        bool IsHiddenWhenRunning { get; set; }

        bool IsHiddenWhenPanelView { get; set; }


        /// <summary>
        /// isRestorePrevious asks for the window to go back to its previous state instead of only
        /// applying the new one.
        /// </summary>
        void OnStateChanged(bool isRestorePrevious);
    }
}
