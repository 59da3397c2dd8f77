using System;
using System.Windows.Forms;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
	// Program Explorer's Presenter
	partial class ProgramExplorerPresenter
	{
		private ProgramExplorerInternal m_programExplorerInternalService;
		private IProgramExplorerView m_programExplorerView;
		private ICommandBarManager m_commandBarManager;
		
		// Flag to decide whether to process program explorer updates or not
		private bool m_isUpdatesEnabled = false;

		/// <summary>
		/// The service, application and view subscriptions are made here, and updates start
		/// disabled. HandleSolutionOpened and HandleSolutionClosed turn them back on, so nothing
		/// reaches the view before a solution is opened or closed.
		/// </summary>
		public ProgramExplorerPresenter(ProgramExplorerInternal progExplInternal, IApplication applicationService, ICommandBarManager commandBarManager, IProgramExplorerView view)
		{
			m_programExplorerInternalService = progExplInternal;
			m_programExplorerInternalService.DescriptionChanged += new EventHandler<ProgramExplorerVeeObjectEventArgs>(HandleDescriptionChanged);
			m_programExplorerInternalService.LibraryLoaded += new EventHandler<LibraryEventArgs>(HandleLibraryLoaded);
			m_programExplorerInternalService.LibraryDeleted += new EventHandler<LibraryEventArgs>(HandleLibraryDeleted);
			m_programExplorerInternalService.NPortDeviceHighlight += new EventHandler<ProgramExplorerVeeObjectEventArgs>(HandleNPortDeviceHighlight);

			applicationService.SolutionClosed += new EventHandler(HandleSolutionClosed);
			applicationService.SolutionClosing += new EventHandler(HandleSolutionClosing);
			applicationService.SolutionOpened += new EventHandler<ApplicationSolutionOpenedEventArgs>(HandleSolutionOpened);
			applicationService.SolutionOpening += new EventHandler(HandleSolutionOpening);
			((IIdeApplicationInternal)applicationService).SolutionPrintRequested += new EventHandler<SolutionPrintEventArgs>(HandleSolutionPrintRequested);
			((IIdeApplicationInternal)applicationService).SolutionNameChangedEvent +=new EventHandler(HandleSolutionNameChangedEvent);
			applicationService.Closing += new EventHandler(HandleApplicationClosing);

			m_commandBarManager = commandBarManager;
			
			m_programExplorerView = view;
			m_programExplorerView.TreeViewNodeMouseClick += new EventHandler<ProgramExplorerTreeNodeMouseClickEventArgs>(HandleTreeViewNodeMouseClick);
			m_programExplorerView.TreeViewNodeMouseDoubleClick += new EventHandler<ProgramExplorerTreeNodeMouseClickEventArgs>(HandleTreeViewNodeMouseDoubleClick);
			m_programExplorerView.TreeViewNodeKeyDownEvent += new EventHandler<ProgramExplorerTreeNodeKeyDownEventArgs>(HandleTreeViewNodeKeyDownEvent);
		}
		
		// Register Event Handlers for the program explorer to respond when variables are
		// added / deleted from functions, objects, drivers 
		private void AddContextEventHandlers(IContext context)
		{
			if (context == null)
				return;
				
			// Handlers are added with new delegate instances. The matching removal with -= works
			// because delegates compare equal by target and method.
			context.ContextVeeObjectAdded += new EventHandler<VeeObjectEventArgs>(HandleContextVeeObjectAdded);
			context.ContextVeeObjectDeleted += new EventHandler<VeeObjectEventArgs>(HandleContextVeeObjectDeleted);
			context.VeeObjectTitleChanged += new EventHandler<VeeObjectEventArgs>(HandleVeeObjectRenamed);
			context.ContextVariableAdded += new EventHandler<VariableEventArgs>(HandleVariableAdded);
			context.ContextVariableDeleted += new EventHandler<VariableEventArgs>(HandleVariableDeleted);
			
			// Walks nested contexts recursively, so that renames and additions anywhere inside a
			// context reach this presenter.
			foreach (IVeeObject veeObj in context.VeeObjects)
			{
				veeObj.VeeObjectTitleChanged += new EventHandler<VeeObjectEventArgs>(HandleVeeObjectRenamed);
				IContext subContext = veeObj as IContext;
				if (subContext != null)
					AddContextEventHandlers(subContext);
			}
		}
		
		// UnRegister Event Handlers for the program explorer to respond when variables are
		// added / deleted from functions, objects, drivers 
		private void DeleteContextEventHandlers(IContext context)
		{
			if (context == null)
				return;
				
			// This mirrors AddContextEventHandlers so that each handler added there is removed at
			// the same depth. Keep the two methods in step.
			context.ContextVeeObjectAdded -= new EventHandler<VeeObjectEventArgs>(HandleContextVeeObjectAdded);
			context.ContextVeeObjectDeleted -= new EventHandler<VeeObjectEventArgs>(HandleContextVeeObjectDeleted);
			context.VeeObjectTitleChanged -= new EventHandler<VeeObjectEventArgs>(HandleVeeObjectRenamed);
			context.ContextVariableAdded -= new EventHandler<VariableEventArgs>(HandleVariableAdded);
			context.ContextVariableDeleted -= new EventHandler<VariableEventArgs>(HandleVariableDeleted);
			
			foreach (IVeeObject veeObj in context.VeeObjects)
			{
				veeObj.VeeObjectTitleChanged -= new EventHandler<VeeObjectEventArgs>(HandleVeeObjectRenamed);
				IContext subContext = veeObj as IContext;
				if (subContext != null)
					DeleteContextEventHandlers(subContext);
			}
		}

		public ProgramExplorerTreeNode ProgramExplorerSelectedNode
		{
			get
			{
				return m_programExplorerView.SelectedNode;
			}
		}

		// Callback for SolutionOpening event. Freeze the Program Explorer's updates until the
		// Solution is finished loading
		private void HandleSolutionOpening(object sender, EventArgs e)
		{
			m_isUpdatesEnabled = false;
		}
		// Callback for SolutionClosing event. Freeze the Program Explorer's updates until the
		// Solution is finished closing
		private void HandleSolutionClosing(object sender, EventArgs ea)
		{
			m_isUpdatesEnabled = false;
		}
		// Callback for SolutionClosed event. Clear the program explorer's contents
		private void HandleSolutionClosed(object sender, EventArgs ea)
		{
			// Updates are enabled before the view is told the solution closed, so events raised
			// after this are processed.
			m_isUpdatesEnabled = true;
			m_programExplorerView.OnSolutionClosed();
		}
		// Callback for SolutionOpened event. Show the opened solution, then register listeners on
		// its code model and pass the view what the code model holds already: Main, the loaded
		// libraries and the global variables
		private void HandleSolutionOpened(object sender, ApplicationSolutionOpenedEventArgs ea)
		{
			m_isUpdatesEnabled = true;
			m_programExplorerView.OnSolutionOpened(ea, m_commandBarManager);
			if (ea.Solution == null)
				return;

			foreach (IProject project in ea.Solution.Projects)
			{
				ICodeModel codeModel = ((ICodeProject)project).CodeModel;
				codeModel.GlobalVariableAdded += new EventHandler<VariableEventArgs>(HandleVariableAdded);
				codeModel.GlobalVariableDeleted += new EventHandler<VariableEventArgs>(HandleVariableDeleted);
				((ICodeModelInternal)codeModel).RefreshLocalUserFunction += new EventHandler<VariableEventArgs>(HandleLocalUserFunctionRefresh);

				HandleContextVeeObjectAdded(codeModel, new VeeObjectEventArgs(codeModel.Main));
				if (codeModel.LocalUserFunctionLibrary != null)
					HandleLibraryLoaded(codeModel, new LibraryEventArgs(codeModel.LocalUserFunctionLibrary));
				foreach (ILibrary library in codeModel.ImportedLibraries)
					HandleLibraryLoaded(codeModel, new LibraryEventArgs(library));
				foreach (IGlobalVariable variable in codeModel.GlobalVariables)
					HandleVariableAdded(codeModel, new VariableEventArgs(variable));
			}
		}
		// Callback for Application Closing event. Freeze the Program Explorer's updates until the
		// Application is finished closing
		private void HandleApplicationClosing(object sender, EventArgs e)
		{
			m_isUpdatesEnabled = false;
		}
		// Callback for LocalLibraryUserFunctionAdded event. Register a listener on the new Function for VariableAdded
		// and VariableDeleted events 
		private void HandleLibraryUserFunctionAdded(object sender, UserFunctionEventArgs ea)
		{
			// Listeners are registered even while updates are frozen, so later changes inside the
			// function are still observed once updates resume.
			AddContextEventHandlers(ea.UserFunction);
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnLocalLibraryUserFunctionAdded(ea);
		}
		
		// Callback for LocalLibraryUserFunctionDeleted event. Unregister the previously registered
		// event listeners ( for VariableAdded and VariableDeleted ) on the existing Function 
		private void HandleLibraryUserFunctionDeleted(object sender, UserFunctionEventArgs ea)
		{
			// Unregistering happens regardless of the flag, so a deleted function keeps no
			// handlers pointing at this presenter.
			DeleteContextEventHandlers(ea.UserFunction);
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnLocalLibraryUserFunctionDeleted(ea);
		}

		// Callback for ContextVeeObjectAdded event. If the Vee object is a context, then register a listener
		// on it for VariableAdded / VariableDeleted events, then send a call to the view to reflect the change
		private void HandleContextVeeObjectAdded(object sender, VeeObjectEventArgs ea)
		{
			IContext context = ea.VeeObject as IContext;
			// Only contexts get listeners; other vee objects are only passed to the view.
			if(context != null)
				AddContextEventHandlers(context);
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnContextVeeObjectAdded(ea);
		}

		// Callback for ContextVeeObject deleted. If the Vee object is a context, then unregister the listeners
		// for VariableAdded / VariableDeleted 	events, then send a call to the view to reflect the change
		private void HandleContextVeeObjectDeleted(object sender, VeeObjectEventArgs ea)
		{
			IContext context = ea.VeeObject as IContext;
			if(context != null)
				DeleteContextEventHandlers(context);
			if (m_isUpdatesEnabled)
				m_programExplorerView.OnContextVeeObjectDeleted(ea);
		}

		// Callback for VariableAdded event. Send a call to the view to reflect the change
		public void HandleVariableAdded(object sender, VariableEventArgs ea)
		{
			IVariable variable = ea.Variable;
			// Events without a variable are ignored even when updates are enabled.
			if (variable == null)
				return;

			if (m_isUpdatesEnabled)
				m_programExplorerView.OnVariableAdded(ea);
		}

		// Callback for VariableDeleted event. Send a call to the view to reflect the change
		public void HandleVariableDeleted(object sender, VariableEventArgs ea)
		{
			IVariable variable = ea.Variable;
			if (variable == null)
				return;

			if (m_isUpdatesEnabled)
				m_programExplorerView.OnVariableDeleted(ea);
		}
		
		// Callback for SolutionPrintRequest, called when the user wants a print out of what the
		// Program Explorer/Solution contains
		public void HandleSolutionPrintRequested(object sender, SolutionPrintEventArgs ea)
		{
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnSolutionPrintRequested(ea);
		}

		// Callback for VeeObjectTitleChanged event, called when a user function's title is changed. Send a call to
		// the view to reflect the change
		private void HandleVeeObjectRenamed(object sender, VeeObjectEventArgs ea)
		{
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnVeeObjectRenamed(ea);
		}

		// Callback for DescriptionChanged event. Send a call to the view to reflect the change
		public void HandleDescriptionChanged(object sender, ProgramExplorerVeeObjectEventArgs ea)
		{
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnDescriptionChanged(ea);
		}

		// Callback for LibraryLoaded event. Register listeners for adding / deleting context (ufs) variables
		// in case the loaded library is a folder-backed library
		public void HandleLibraryLoaded(object sender, LibraryEventArgs ea)
		{
			ILibrary library = ea.Library;
			if (library == null)
				return;

			// register event listeners if the library is a folder backed library
			IUserFunctionLibrary ufLibrary = library as IUserFunctionLibrary;
			// Imported user function libraries and other library types get no listeners. The view
			// is still notified below.
			if ((ufLibrary != null) && (!ufLibrary.IsImported))
			{
				ufLibrary.LocalLibraryUserFunctionAdded += new EventHandler<UserFunctionEventArgs>(HandleLibraryUserFunctionAdded);
				ufLibrary.LocalLibraryUserFunctionDeleted += new EventHandler<UserFunctionEventArgs>(HandleLibraryUserFunctionDeleted);
				ufLibrary.LibraryVariableAdded += new EventHandler<VariableEventArgs>(HandleVariableAdded);
				ufLibrary.LibraryVariableDeleted += new EventHandler<VariableEventArgs>(HandleVariableDeleted);
				
				// register for events for adding / deleting variables on functions, since the functions are held by reference
				foreach (IFunction function in ufLibrary.Functions)
				{
					// A function that is not a user function gives null here, and
					// AddContextEventHandlers returns at once for null.
					AddContextEventHandlers(function as IUserFunction);
				}
			}
			
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnLibraryLoaded(ea);
		}

		// Callback for LibraryDeleted event. Unregister event listeners for adding / deleting context (ufs) variables
		// in case the loaded library is a folder-backed library
		public void HandleLibraryDeleted(object sender, LibraryEventArgs ea)
		{
			ILibrary library = ea.Library;
			if (library == null)
				return;

			// unregister event listeners if the library is a folder backed library
			IUserFunctionLibrary ufLibrary = library as IUserFunctionLibrary;
			if ((ufLibrary != null) && (!ufLibrary.IsImported))
			{
				ufLibrary.LocalLibraryUserFunctionAdded -= new EventHandler<UserFunctionEventArgs>(HandleLibraryUserFunctionAdded);
				ufLibrary.LocalLibraryUserFunctionDeleted -= new EventHandler<UserFunctionEventArgs>(HandleLibraryUserFunctionDeleted);
				
				// unregister for events for adding / deleting variables on functions, since the functions are held by reference
				foreach (IFunction function in ufLibrary.Functions)
				{
					// As on load, functions that are not user functions become null and are
					// skipped.
					DeleteContextEventHandlers(function as IUserFunction);
				}
				
				ufLibrary = null;
			}

			if(m_isUpdatesEnabled)
				m_programExplorerView.OnLibraryDeleted(ea);
		}

		// Callback for NPortDeviceHighlight event. Send a call to the view to reflect the change
		public void HandleNPortDeviceHighlight(object sender, ProgramExplorerVeeObjectEventArgs ea)
		{
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnNPortDeviceHighlighted(ea);
		}

		// Callback for tree node double clicked event. Send a call to the view to reflect the change
		private void HandleTreeViewNodeMouseDoubleClick(object sender, ProgramExplorerTreeNodeMouseClickEventArgs ea)
		{
			// Clicks, double clicks and keys are dropped while a solution is opening or closing,
			// or while the application is closing.
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnTreeViewNodeMouseDoubleClick(ea);
		}

		// Callback for tree node clicked event. Send a call to the view to reflect the change
		private void HandleTreeViewNodeMouseClick(object sender, ProgramExplorerTreeNodeMouseClickEventArgs ea)
		{
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnTreeViewNodeMouseClick(ea, m_commandBarManager);
		}

		private void HandleTreeViewNodeKeyDownEvent(object sender, ProgramExplorerTreeNodeKeyDownEventArgs ea)
		{
			if(m_isUpdatesEnabled)
				m_programExplorerView.OnTreeViewNodeKeyDownEvent(ea, m_commandBarManager);
		}
		// Callback for LocalUserFunctionRefresh event. 
		private void HandleLocalUserFunctionRefresh(object sender, VariableEventArgs ea)
		{
			if(m_isUpdatesEnabled)
				m_programExplorerView.RefreshLocalUserFunction(ea.Variable.Name);
		}

		// Callback for Solution Name changed event.
		private void HandleSolutionNameChangedEvent(object sender, EventArgs e)
		{
			// The application is looked up through the service manager instead of the service
			// passed to the constructor. This handler runs even while updates are frozen.
			IApplication app = Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(Agilent.Vee.ObjectModel.SApplication)) as Agilent.Vee.ObjectModel.IApplication;
			ISolution solution = app.Solution;
			// No solution means there is no name to show, so the view is left unchanged.
			if (solution != null)
			{
				m_programExplorerView.OnSourceFileChanged(solution.Name);
			}
		}
	}
}
