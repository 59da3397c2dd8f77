/*
 * Exposes application-level state and lifecycle notifications to callers through explicit
 * interface implementations only, so members are reachable only through those interfaces.
 * Installation directory, version and edition are read from the native runtime on every access and
 * are not cached. The open solution and the batch-mode flag are fields that change only through
 * the internal interface. The solution-opened path creates a new Solution and stores it before
 * handlers run, and the solution-closed path clears it before handlers run. Callers are expected
 * to raise the opening/closing events around these so subscribers see a consistent sequence.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;


namespace Agilent.Vee.Ide.Services
{
    public class IdeApplication : MarshalByRefObject, SApplication, IApplication, IIdeApplicationInternal
    {

        #region events

        public event EventHandler Closing;

        public event EventHandler SolutionOpening;

        public event EventHandler<ApplicationSolutionOpenedEventArgs> SolutionOpened;

        public event EventHandler<SolutionPrintEventArgs> SolutionPrintRequested;

        public event EventHandler SolutionClosing;

        public event EventHandler SolutionClosed;

        public event EventHandler SolutionNameChangedEvent;

        #endregion

        #region member variables

        /// <summary>
        /// Starts null, is replaced by a new Solution on each RaiseSolutionOpenedEvent and reset to
        /// null by RaiseSolutionClosedEvent.
        /// </summary>
        private ISolution m_solution;
        /// <summary>
        /// Defaults to false until SetBatchMode is called.
        /// </summary>
        private bool m_batchMode;

        #endregion

        #region public properties

        bool IApplication.BatchMode
        {
            get { return m_batchMode; }
        }


        string IApplication.InstallationDirectory
        {
            get
            {
                // Two-step native read: first ask for the string length, then size the
                // StringBuilder's capacity to it and let the native call fill it.
                int neededLen = VeerunNativeMethods.appGetInstallationDirectoryStrlen();
                StringBuilder sb = new StringBuilder(neededLen);

                VeerunNativeMethods.appGetInstallationDirectory(sb, neededLen);
                string retVal = sb.ToString();

                return retVal;
            }
        }


        string IApplication.Version
        {
            get
            {
                int neededLen = VeerunNativeMethods.appGetVersionStrlen();
                StringBuilder sb = new StringBuilder(neededLen);

                VeerunNativeMethods.appGetVersion(sb, neededLen);
                string retVal = sb.ToString();

                return retVal;
            }
        }


        ProductEdition IApplication.ProductEdition
        {
            get
            {
                // The native runtime reports the edition as an integer, which VeeConstants maps to
                // the ProductEdition enum.
                int val = VeerunNativeMethods.appGetVeeFlavor();
                return VeeConstants.ConvertIntToProductEdition(val);
            }
        }


        ISolution IApplication.Solution
        {
            get { return m_solution; }
        }

        #endregion

        #region IApplicationInternal event members

        void IIdeApplicationInternal.RaiseClosingEvent()
        {
            // Copying the delegate to a local keeps it from turning null if the last handler
            // unsubscribes between the check and the call.
            EventHandler handler = Closing;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void IIdeApplicationInternal.RaiseSolutionOpeningEvent()
        {
            EventHandler handler = SolutionOpening;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void IIdeApplicationInternal.RaiseSolutionOpenedEvent()
        {
            // The solution is stored before the event fires, so handlers get the same object from
            // the args and from the Solution property.
            m_solution = new Solution();
            var args = new ApplicationSolutionOpenedEventArgs(m_solution);
            EventHandler<ApplicationSolutionOpenedEventArgs> handler = SolutionOpened;
            if (handler != null)
                handler(this , args);
        }

        void IIdeApplicationInternal.RaiseSolutionClosingEvent()
        {
            EventHandler handler = SolutionClosing;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void IIdeApplicationInternal.RaiseSolutionClosedEvent()
        {
            // Cleared first, so the Solution property already reads null inside SolutionClosed
            // handlers.
            m_solution = null;

            EventHandler handler = SolutionClosed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void IIdeApplicationInternal.SetBatchMode(bool value)
        {
            m_batchMode = value;
        }

        #endregion

        #region misc internal members

        string IIdeApplicationInternal.RaiseSolutionPrintRequestedEvent()
        {
            // With no subscribers the result is null. With several, all handlers share one args
            // object, so the returned path is whatever FilePath holds after the last handler ran.
            var handler = SolutionPrintRequested;
            if (handler != null)
            {
                var args = new SolutionPrintEventArgs();
                handler(this, args);
                return args.FilePath;
            }
            return null;
        }

        void IIdeApplicationInternal.RaiseSolutionNameChangedEvent()
        {
            // With no open solution nothing happens and no event is raised; otherwise the name is
            // refreshed before handlers run so they see the new value.
            if (m_solution != null)
            {
                ((ISolutionInternal)m_solution).UpdateSolutionName();

                var handler = SolutionNameChangedEvent;
                if (handler != null)
                {
                    EventArgs args = new EventArgs();
                    handler(this, args);
                }
            }
        }

        #endregion

    }
}
