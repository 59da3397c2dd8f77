/*
 * Event hub for the program explorer, passed across app domains by reference as a
 * MarshalByRefObject. Its four events cover a changed object description, a library loaded, a
 * library deleted and an NPort device highlight. Subscribers attach through the public events,
 * while the matching Raise methods are explicit implementations and so are reachable only through
 * IProgramExplorerInternal. Add and remove lock on the instance, and handlers run synchronously on
 * the thread that raises.
 */
using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    internal class ProgramExplorerInternal : MarshalByRefObject, SProgramExplorerInternal, IProgramExplorerInternal
    {
        /// <summary>
        /// The handler fields sit behind custom event accessors so the Raise methods can read them
        /// directly; each stays null while nobody is subscribed.
        /// </summary>
        private EventHandler<ProgramExplorerVeeObjectEventArgs> m_descriptionHandler;
        private EventHandler<LibraryEventArgs> m_libLoadedHandler;
        private EventHandler<LibraryEventArgs> m_libDeletedHandler;
        private EventHandler<ProgramExplorerVeeObjectEventArgs> m_highlightNPortDeviceHandler;

        public event EventHandler<ProgramExplorerVeeObjectEventArgs> DescriptionChanged {
            add      { lock(this) { m_descriptionHandler += value; }}
            remove   { lock(this) { m_descriptionHandler -= value; }}
        }


        public event EventHandler<LibraryEventArgs> LibraryLoaded {
            add      { lock(this) { m_libLoadedHandler += value; }}
            remove   { lock(this) { m_libLoadedHandler -= value; }}
        }

        public event EventHandler<LibraryEventArgs> LibraryDeleted {
            add      { lock(this) { m_libDeletedHandler += value; }}
            remove   { lock(this) { m_libDeletedHandler -= value; }}
        }

        public event EventHandler<ProgramExplorerVeeObjectEventArgs> NPortDeviceHighlight {
            add { lock (this) { m_highlightNPortDeviceHandler += value; } }
            remove { lock (this) { m_highlightNPortDeviceHandler -= value; } }
        }

        /// <summary>
        /// The handler field is copied before the null check so a handler removed on another thread
        /// between check and call cannot cause a null invocation. The event args are only built
        /// when a handler is attached.
        /// </summary>
        void IProgramExplorerInternal.RaiseDescriptionChangedEvent(IVeeObject veeObj)
        {
            EventHandler<ProgramExplorerVeeObjectEventArgs> d = m_descriptionHandler;
            if (d != null)
            {
                ProgramExplorerVeeObjectEventArgs e = new ProgramExplorerVeeObjectEventArgs(veeObj);
                d(this, e);
            }
        }

        /// <summary>
        /// Loaded and deleted notifications both use LibraryEventArgs and differ only in which
        /// handler list receives them.
        /// </summary>
        void IProgramExplorerInternal.RaiseLibraryLoadedEvent(ILibrary library)
        {
            EventHandler<LibraryEventArgs> d = m_libLoadedHandler;
            if (d != null)
            {
                LibraryEventArgs e = new LibraryEventArgs(library);
                d(this, e);
            }
        }

        void IProgramExplorerInternal.RaiseLibraryDeletedEvent(ILibrary library)
        {
            EventHandler<LibraryEventArgs> d = m_libDeletedHandler;
            if (d != null)
            {
                LibraryEventArgs e = new LibraryEventArgs(library);
                d(this, e);
            }
        }

        void IProgramExplorerInternal.RaiseNPortDeviceHighlightEvent(IVeeObject veeObj)
        {
            EventHandler<ProgramExplorerVeeObjectEventArgs> d = m_highlightNPortDeviceHandler;
            if (d != null)
            {
                ProgramExplorerVeeObjectEventArgs e = new ProgramExplorerVeeObjectEventArgs(veeObj);
                d(this, e);
            }
        }
    }
}
