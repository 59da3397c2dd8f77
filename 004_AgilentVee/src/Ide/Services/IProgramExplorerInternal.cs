/*
 * Declares four program explorer events, each with a Raise method that takes the object it
 * concerns: description changes and NPort highlighting carry an IVeeObject in
 * ProgramExplorerVeeObjectEventArgs, and library load and delete carry an ILibrary in
 * LibraryEventArgs.
 */
using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    public interface IProgramExplorerInternal
    {
        event EventHandler<ProgramExplorerVeeObjectEventArgs> DescriptionChanged;

        event EventHandler<LibraryEventArgs> LibraryLoaded;

        event EventHandler<LibraryEventArgs> LibraryDeleted;

        event EventHandler<ProgramExplorerVeeObjectEventArgs> NPortDeviceHighlight;

        void RaiseDescriptionChangedEvent(IVeeObject veeObj);

        void RaiseLibraryLoadedEvent(ILibrary veeLibrary);

        void RaiseLibraryDeletedEvent(ILibrary veeLibrary);

        void RaiseNPortDeviceHighlightEvent(IVeeObject veeObj);
    }
}
