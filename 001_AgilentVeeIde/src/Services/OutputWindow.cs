/*
 * Keeps a set of named output panes and tracks which one is active. Callers create, look up, show
 * and remove panes by name through the public interface methods, and each of these checks the name
 * and raises a pane event. Only the active pane's text-appended and text-cleared events are
 * hooked, and they are re-raised as this window's own ActivePane events, so listeners follow
 * whichever pane is shown. ChangeActivePane is the one place that moves those subscriptions.
 */
using System;
using System.Collections.Generic;

using ActiproSoftware.UIStudio.Dock;

using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Properties;

namespace Agilent.Vee.Ide.Services
{
    internal class OutputWindow : MarshalByRefObject, SOutputWindow, IOutputWindow
    {
        /// <summary>
        /// Keyed by the trimmed name given to CreatePane, but the other lookups use the name
        /// exactly as passed: a pane created as " Build " is stored under "Build", so GetPane("
        /// Build ") does not find it.
        /// </summary>
        private Dictionary<String, OutputWindowPane> m_panes;
        /// <summary>
        /// Null until a pane is shown; it is the only pane whose events are subscribed.
        /// </summary>
        private OutputWindowPane m_activePane;

        internal OutputWindow()
        {
            m_panes = new Dictionary<String, OutputWindowPane>();
        }

        internal IEnumerable<OutputWindowPane> Panes
        {
            get
            {
                return m_panes.Values;
            }
        }

        /// <summary>
        /// Removes the handlers from the previous active pane before adding them to the new one.
        /// This way, showing the same pane twice still leaves a single subscription, and the old
        /// pane stops forwarding text. Passing null leaves no active pane. ActivePaneChanged is
        /// raised on every call, even when the pane does not change.
        /// </summary>
        internal void ChangeActivePane(IOutputWindowPane selectedPane)
        {
            if (m_activePane != null)
            {
                m_activePane.TextAppended -= new EventHandler<TextAppendedEventArgs>(pane_TextAppended);
                m_activePane.TextCleared -= new EventHandler(pane_TextCleared);
            }

            // The cast needs an OutputWindowPane; any other IOutputWindowPane implementation
            // throws InvalidCastException here.
            m_activePane = (OutputWindowPane)selectedPane;

            if (m_activePane != null)
            {
                m_activePane.TextAppended += new EventHandler<TextAppendedEventArgs>(pane_TextAppended);
                m_activePane.TextCleared += new EventHandler(pane_TextCleared);
            }

            OnActivePaneChanged(new PaneUpdateEventArgs(selectedPane));
        }

        #region IOutputWindow Members

        public event EventHandler<TextAppendedEventArgs> ActivePaneTextAppended;
        public event EventHandler ActivePaneTextCleared;

        public event EventHandler<PaneUpdateEventArgs> ActivePaneChanged;

        public event EventHandler<PaneUpdateEventArgs> PaneAdded;

        public event EventHandler<PaneUpdateEventArgs> PaneRemoved;

        public void ClearAllPanes()
        {
            foreach (OutputWindowPane pane in m_panes.Values)
                ((IOutputWindowPane)pane).Clear();
        }

        /// <summary>
        /// Rejects null and whitespace-only names. The trimmed name is used both for the duplicate
        /// check and as the key, so "Log" and " Log " collide. PaneAdded is raised after the pane
        /// is stored, so handlers can already reach it through GetPane.
        /// </summary>
        public IOutputWindowPane CreatePane(String name)
        {
            if (name == null)
                throw new ArgumentNullException(Resources.Generic_NonNullAndNonEmptyStringRequired, "name");

            name = name.Trim();
            if (name.Length == 0)
                throw new ArgumentException(Resources.Generic_NonNullAndNonEmptyStringRequired, "name");

            if (m_panes.ContainsKey(name))
                throw new ArgumentException(Resources.OutputWindow_PaneNameAlreadyExists, "name");

            OutputWindowPane pane = new OutputWindowPane(name);
            m_panes.Add(name, pane);
            OnPaneAdded(new PaneUpdateEventArgs(pane));
            return pane;
        }

        public IOutputWindowPane GetActivePane()
        {
            return m_activePane;
        }

        public IOutputWindowPane GetPane(String name)
        {
            if (name == null)
                throw new ArgumentNullException(Resources.Generic_NonNullAndNonEmptyStringRequired, "name");

            if (!m_panes.ContainsKey(name))
                throw new ArgumentException(Resources.OutputWindow_SpecifiedPaneNotFound, "name");

            return m_panes[name];
        }

        /// <summary>
        /// Makes the named pane active. The name is not trimmed, so it must match the stored key
        /// exactly.
        /// </summary>
        public void ShowPane(String name)
        {
            if (name == null)
                throw new ArgumentNullException(Resources.Generic_NonNullAndNonEmptyStringRequired, "name");

            if (!m_panes.ContainsKey(name))
                throw new ArgumentException(Resources.OutputWindow_SpecifiedPaneNotFound, "name");

            IOutputWindowPane pane = m_panes[name];
            ChangeActivePane(pane);
        }

        /// <summary>
        /// A pane whose Removable flag is false throws OutputWindowPaneRemovalException. When the
        /// active pane is removed, the first pane the dictionary enumerates is made active before
        /// the entry is deleted. PaneRemoved is raised last.
        /// </summary>
        public void RemovePane(String name)
        {
            if (name == null)
                throw new ArgumentNullException(Resources.Generic_NonNullAndNonEmptyStringRequired, "name");

            if (!m_panes.ContainsKey(name))
                throw new ArgumentException(Resources.OutputWindow_SpecifiedPaneNotFound, "name");

            OutputWindowPane pane = m_panes[name];

            if (!pane.Removable)
                throw new OutputWindowPaneRemovalException(Resources.OutputWindow_CantRemoveBuiltInPane, "name");

            if (pane == m_activePane)
            {
                OutputWindowPane paneToShow = null;

                foreach (OutputWindowPane p in m_panes.Values)
                {
                    paneToShow = p;
                    break;
                }

                ChangeActivePane(paneToShow);
                OnActivePaneChanged(new PaneUpdateEventArgs(paneToShow));
            }

            m_panes.Remove(name);
            OnPanePaneRemoved(new PaneUpdateEventArgs(pane));
        }

        #endregion

        #region Event Handler/Invocation Methods


        private void OnActivePaneTextAppended(TextAppendedEventArgs e)
        {
            // The delegate is copied to a local first. If a handler unsubscribes on another thread
            // between the null check and the call, this avoids a NullReferenceException.
            EventHandler<TextAppendedEventArgs> ev = ActivePaneTextAppended;
            if (ev != null)
                ev(this, e);
        }

        private void OnActivePaneTextCleared()
        {
            EventHandler ev = ActivePaneTextCleared;
            if (ev != null)
                ev(this, EventArgs.Empty);
        }

        private void OnActivePaneChanged(PaneUpdateEventArgs e)
        {
            EventHandler<PaneUpdateEventArgs> ev = ActivePaneChanged;
            if (ev != null)
                ev(this, e);
        }

        private void OnPaneAdded(PaneUpdateEventArgs e)
        {
            EventHandler<PaneUpdateEventArgs> ev = PaneAdded;
            if (ev != null)
                ev(this, e);
        }

        private void OnPanePaneRemoved(PaneUpdateEventArgs e)
        {
            EventHandler<PaneUpdateEventArgs> ev = PaneRemoved;
            if (ev != null)
                ev(this, e);
        }

        #endregion

        #region OutputWindowPane Event Handlers

        /// <summary>
        /// Hooked only to the active pane, so text written to other panes is not forwarded.
        /// </summary>
        private void pane_TextAppended(object sender, TextAppendedEventArgs e)
        {
            OnActivePaneTextAppended(e);
        }

        private void pane_TextCleared(object sender, EventArgs e)
        {
            OnActivePaneTextCleared();
        }

        #endregion
    }

    /// <summary>
    /// Carries the pane that an add, remove or active-pane change refers to. The pane is null when
    /// ChangeActivePane is given null.
    /// </summary>
    internal sealed class PaneUpdateEventArgs : EventArgs
    {
        private IOutputWindowPane m_pane;

        internal PaneUpdateEventArgs(IOutputWindowPane pane)
        {
            m_pane = pane;
        }

        internal IOutputWindowPane Pane
        {
            get
            {
                return m_pane;
            }
        }
    }
}
