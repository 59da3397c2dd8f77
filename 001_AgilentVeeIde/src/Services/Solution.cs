/*
 * Solution holding a single project. The constructor subscribes to the application's open and
 * close events and builds an ApplicationProject from the native root carrier filename; closing
 * unsubscribes and drops the project list. Its name is the root carrier filename, refreshed by
 * UpdateSolutionName, while Modified is read and written on the native side. Carrier pointers
 * become views in two steps: the native layer gives the carrier's model pointer, and then each
 * project's code model is searched for the matching object.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.ObjectModel;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Internal Services API implementation
    /// </summary>
    public class Solution : SolutionElement, ISolution, ISolutionInternal, ICodeModelGetVeeObjectInternal
    {
        /// <summary>
        /// Filled only by CreateSolutionInfo, so ActiveProject and the lookups see that one
        /// project.
        /// </summary>
        private Collection<IProject> m_projects = new Collection<IProject>();

        public Solution()
        {
            // Create the Project for the root carrier.
            IApplication application = ServiceManager.Instance.GetService(typeof(SApplication)) as IApplication;
            // Both handlers are removed again in HandleSolutionClosed, so a closed solution no
            // longer receives application events.
            application.SolutionOpened += HandleSolutionOpened;
            application.SolutionClosed += HandleSolutionClosed;

            CreateSolutionInfo();
        }

        private void CreateSolutionInfo()
        {
            // PtrToStringAnsi yields null for a null pointer, and unlike UpdateSolutionName, no
            // untitled name is substituted here.
            m_sourceFileName = Marshal.PtrToStringAnsi
                                    (VeerunNativeMethods.slnGetRootCarrierFilename());
            IApplicationProject applicationProject = new ApplicationProject(this, m_sourceFileName);
            m_projects.Add(applicationProject);
        }

        private void HandleSolutionClosed(object sender, EventArgs e)
        {
            IApplication application = ServiceManager.Instance.GetService(typeof(SApplication)) as IApplication;
            application.SolutionOpened -= HandleSolutionOpened;
            application.SolutionClosed -= HandleSolutionClosed;
            m_projects = null;
        }

        private void HandleSolutionOpened(object sender, ApplicationSolutionOpenedEventArgs e)
        {
        }

        #region ISolution Members

        bool ISolution.Modified
        {
            get
            {
                this.CheckSolutionValid();
                // Reading uses the root context's modified flag, while writing sets the solution
                // flag in the native layer.
                return VeerunNativeMethods.rootCtxIsModified();
            }
            set
            {
                this.CheckSolutionValid();
                VeerunNativeMethods.slnSetModified(value);
            }
        }

        string ISolution.Name
        {
            get
            {
                this.CheckSolutionValid();

                return m_sourceFileName;
            }
        }

        IProject ISolution.ActiveProject
        {
            // Returns the first project, the one created in CreateSolutionInfo.
            get { return m_projects[0]; }
        }

        ReadOnlyCollection<IProject> ISolution.Projects
        {
            get
            {
                this.CheckSolutionValid();

                // A read-only wrapper over the live list: callers cannot add or remove items, but
                // they see any later change to it.
                return new ReadOnlyCollection<IProject>(m_projects);
            }
        }

        #endregion

        #region ISolutionInternal Members

        private string m_name = string.Empty;
        private string m_sourceFileName = string.Empty;

        IVeeObjectView ISolutionInternal.GetVeeObjectViewForIntPtr(IntPtr carrier)
        {
            this.CheckSolutionValid();

            // Casts to its own interface to reach the explicit GetVeeObjectForIntPtr below.
            ICodeModelGetVeeObjectInternal codeModel = this as ICodeModelGetVeeObjectInternal;
            IntPtr pModel = VeerunNativeMethods.carrierGetModel(carrier);
            IVeeObject veeObject = codeModel.GetVeeObjectForIntPtr(pModel);
            return new VeeObjectView(carrier, veeObject);
        }

        IContextWindow ISolutionInternal.GetUserObjectViewForIntPtr(IntPtr contextCarrier)
        {
            this.CheckSolutionValid();

            ICodeModelGetVeeObjectInternal codeModel = this as ICodeModelGetVeeObjectInternal;
            IntPtr pModel = VeerunNativeMethods.carrierGetModel(contextCarrier);
            IVeeObject veeObject = codeModel.GetVeeObjectForIntPtr(pModel);
            // The as cast yields null when the found object is not a context, and the window is
            // then built with a null context.
            IContext context = veeObject as IContext;
            return new ContextWindow(contextCarrier, context);
        }

        /// <summary>
        /// Called back to update the Solution name.  Executed in VEE Engine's context
        /// </summary>
        void ISolutionInternal.UpdateSolutionName()
        {
            // This version doesn't support multiple projects
            m_sourceFileName = Marshal.PtrToStringAnsi
                                    (VeerunNativeMethods.slnGetRootCarrierFilename());
            if (m_sourceFileName == null)
            {
                // A null pointer from the native side leaves no filename, so the localized
                // untitled name is used instead.
                m_sourceFileName = Resources.MainForm_UntitledSolution;
            }
        }

        #endregion

        #region ICodeModelGetVeeObjectInternal Members

        /// <summary>
        /// Asks each code project's model in list order and returns the first non-null match.
        /// Projects that are not code projects, or whose model lacks this interface, are skipped.
        /// Null means no model recognised the pointer.
        /// </summary>
        IVeeObject ICodeModelGetVeeObjectInternal.GetVeeObjectForIntPtr(IntPtr anNPortDevice)
        {
            foreach (IProject project in m_projects)
            {
                ICodeProject codeProject = project as ICodeProject;
                if (codeProject != null)
                {
                    ICodeModelGetVeeObjectInternal codeModel = codeProject.CodeModel as ICodeModelGetVeeObjectInternal;
                    if (codeModel != null)
                    {
                        IVeeObject veeObject = codeModel.GetVeeObjectForIntPtr(anNPortDevice);
                        if (veeObject != null)
                        {
                            return veeObject;
                        }
                    }
                }
            }
            return null;
        }

        IContext ICodeModelGetVeeObjectInternal.GetVeeContextForIntPtr(IntPtr aContext)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
