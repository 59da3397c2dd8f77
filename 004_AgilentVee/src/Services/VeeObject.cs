/*
 * Wraps one native device pointer. Construction registers the wrapper in the code model's
 * pointer-to-object dictionary. Titles, names and descriptions are fetched from the native side on
 * every read and are never cached. Native callbacks either fire the title-changed event or pass
 * description and highlight notices to the program explorer service, when one is registered.
 * Context builds on this class for objects that contain other objects.
 */
using System;
using System.Text;

using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Services
{
    public class VeeObject : SolutionElement, IVeeObject, IVeeObjectInternal
    {
        /// <summary>
        /// The pointer is this object's identity; matching is by pointer value alone.
        /// </summary>
        private IntPtr m_nportPtr;
        private IContext m_parent;
        private ICodeModel m_codeModel;

        public event EventHandler<VeeObjectEventArgs> VeeObjectTitleChanged;

        /// <summary>
        /// codeModel must implement ICodeModelInternal or the registration call fails. Because
        /// registration happens here, a subclass's constructor body runs after this object can
        /// already be found in the dictionary.
        /// </summary>
        public VeeObject(IntPtr nportPtr, IContext parent, ICodeModel codeModel)
        {
            m_nportPtr = nportPtr;
            m_parent = parent;
            m_codeModel = codeModel;

            ICodeModelInternal codeModelInterface = codeModel as ICodeModelInternal;
            codeModelInterface.AddNPortDeviceToDictionary(nportPtr, this);
        }

        /// <summary>
        /// Meant for subclasses; unlike Target, it checks that the solution is still valid first.
        /// </summary>
        protected IntPtr NPortDeviceIntPtr
        {
            get
            {
                CheckSolutionValid();
                return m_nportPtr;
            }
        }

        /// <summary>
        /// Has no validity check, so it can be used during cleanup such as Context.Clear and in
        /// pointer lookups.
        /// </summary>
        IntPtr IVeeObjectInternal.Target
        {
            get
            {
                return m_nportPtr;
            }
        }

        bool IVeeObjectInternal.IsSameNPortDeviceAs(IntPtr anNPortDevice)
        {
            if (anNPortDevice == m_nportPtr)
            {
                return true;
            }

            return false;
        }

        void IVeeObjectInternal.OnTitleChanged()
        {
            EventHandler<VeeObjectEventArgs> vObjectTitleChanged = VeeObjectTitleChanged;

            if (vObjectTitleChanged != null)
            {
                VeeObjectEventArgs args = new VeeObjectEventArgs(this);
                vObjectTitleChanged(this, args);
            }
        }

        void IVeeObjectInternal.DescriptionChanged()
        { 
            // Notify Programm Explorer that device/function/userobject changed its description text.
            //
            IProgramExplorerInternal programExplorerInternal = ServiceManager.Instance.GetService(typeof(SProgramExplorerInternal)) as IProgramExplorerInternal;

            if (programExplorerInternal != null)
            {
                programExplorerInternal.RaiseDescriptionChangedEvent(this);
            }
        }

        void IVeeObjectInternal.NPortDeviceHightlight()
        {
            // Same lookup as for description changes; when no explorer is registered, no highlight
            // is raised.
            IProgramExplorerInternal programExplorerInternal = ServiceManager.Instance.GetService(typeof(SProgramExplorerInternal)) as IProgramExplorerInternal;

            if (programExplorerInternal != null)
            {
                programExplorerInternal.RaiseNPortDeviceHighlightEvent(this);
            }
        }

        public ICodeModel CodeModel
        {
            get
            {
                return m_codeModel;
            }
        }

        string IVeeObject.Title
        {
            get
            {
                // Reads in two steps: the native side reports the length, then fills a buffer
                // created with that capacity. Each read queries again, so a rename shows up at
                // once.
                int nameLength = VeerunNativeMethods.nportTitleStrlen(m_nportPtr);
                StringBuilder name = new StringBuilder(nameLength);

                VeerunNativeMethods.nportTitle(m_nportPtr, name, nameLength);
                string title = name.ToString();

                return title;
            }
        }

        string IVeeObject.FullName
        {
            get
            {
                // Same two-step read as Title, using the full-name calls.
                int nameLength = VeerunNativeMethods.nportFullNameStrlen(m_nportPtr);
                StringBuilder name = new StringBuilder(nameLength);

                VeerunNativeMethods.nportFullName(m_nportPtr, name, nameLength);
                string title = name.ToString();

                return title;
            }
        }

        string IVeeObject.DeviceName
        {
            get
            {
                // Same two-step read, using the device-name calls.
                int nameLength = VeerunNativeMethods.nportDeviceNameStrlen(m_nportPtr);
                StringBuilder name = new StringBuilder(nameLength);

                VeerunNativeMethods.nportDeviceName(m_nportPtr, name, nameLength);

                return name.ToString();
            }
        }

        IContext IVeeObject.Parent
        {
            get
            {
                return m_parent;
            }
        }

               
        string IVeeObject.Description
        {
            get
            {
                // Unlike the names, the description comes back directly as a string, with no
                // length query.
                return VeerunNativeMethods.nportDescription(m_nportPtr);
            }
        }

        /// <summary>
        /// Plain objects cannot be opened; Context supplies its own version of this method.
        /// </summary>
        void IVeeObject.MakeVisible()
        {
            throw new NotSupportedException();
        }
    }
}
