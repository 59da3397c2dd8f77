using System;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Native code raises the application and solution lifecycle events through this contract, in
    /// order from opening to opened and from closing to closed.
    /// </summary>
    public interface IIdeApplicationInternal
    {
        event EventHandler<SolutionPrintEventArgs> SolutionPrintRequested;

        event EventHandler SolutionNameChangedEvent;


        /// <summary>
        /// Closing - this Event is raised after closing, but before cleanup.  This event should only be raised if the Application is closing 
        /// (as opposed to a request to close).
        /// </summary>
        void RaiseClosingEvent();

        /// <summary>
        /// SolutionOpening
        /// </summary>
        void RaiseSolutionOpeningEvent();

        /// <summary>
        /// SolutionOpened
        /// </summary>
        void RaiseSolutionOpenedEvent();

        /// <summary>
        /// SolutionClosing
        /// </summary>
        void RaiseSolutionClosingEvent();

        /// <summary>
        /// SolutionClosed
        /// </summary>
        void RaiseSolutionClosedEvent();

        /// <summary>
        /// SolutionNameChanged Event
        /// </summary>
        void RaiseSolutionNameChangedEvent();

        /// <summary>
        /// SolutionPrintRequested Event
        /// </summary>
        string RaiseSolutionPrintRequestedEvent();

        /// <summary>
        /// Switches the IDE into or out of batch mode.
        /// </summary>
        void SetBatchMode(bool value);
    }
}
