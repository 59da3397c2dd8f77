/*
 * Relays events from the properties window service, the debugger, the selection tracker and the
 * view itself to the property grid view, but only while m_updatesEnabled is true. The flag is
 * cleared when a solution starts opening or closing and when the application closes, and set again
 * once a solution has opened or closed, at which point the grid is reset to show nothing selected.
 * Events that arrive while the flag is clear are dropped, not queued; ShowContextProperty still
 * activates the properties tool window.
 */
using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.Ide;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Presenter for PropertiesWindowLegacyControl
    /// </summary>
	internal class PropertiesWindowPresenter
	{
		private PropertiesWindowInternal m_propertyGridInternalService;
		private Agilent.Vee.Services.VeeDebugger m_debuggerService;
		private IPropertyGridView m_propertyGridView;
		/// <summary>
		/// Starts true, so events are passed on until a solution starts opening or closing or the
		/// application closes.
		/// </summary>
		private bool m_updatesEnabled = true;

		/// <summary>
		/// Initializes a new instance of the Properties Window class.
		/// </summary>
		public PropertiesWindowPresenter(PropertiesWindowInternal propertyGridInternalService, TrackSelection trackSelectionService, 
					Agilent.Vee.Services.VeeDebugger debuggerService, IdeApplication applicationService, 
					IPropertyGridView propertyGridView)
		{
			m_propertyGridInternalService = propertyGridInternalService;
			m_propertyGridInternalService.UpdatePropertyDescriptors += this.m_propertyGridInternalService_UpdatePropertyDescriptors;
			m_propertyGridInternalService.UpdateCarrierRClickContextProperty += this.m_propertyGridInternalService_UpdateCarrierRClickContextProperty;
			m_propertyGridInternalService.SetFocusToDefaultProperty += this.m_propertyGridInternalService_SetFocusToDefaultProperty;
			m_propertyGridInternalService.ShowContextProperty += this.m_propertyGridInternalService_ShowContextProperty;
			m_debuggerService = debuggerService;
			m_debuggerService.RunStateChanged += this.m_debuggerService_RunStateChanged;
			trackSelectionService.SelectionChanged += this.m_trackSelectionService_SelectionChanged;

			m_propertyGridView = propertyGridView;
			// The view is handed the selection tracker itself, besides the presenter's own gated
			// SelectionChanged subscription above.
			m_propertyGridView.TrackSelection = trackSelectionService;
			// The view's own combo-box events come back here and are returned to the view only
			// while updates are enabled.
			m_propertyGridView.ComboBoxDropDown += this.HandleComboBoxDropDown;
			m_propertyGridView.ComboBoxSelectedIndexChanged += this.HandleComboBoxSelectedIndexChanged; 

			applicationService.SolutionClosed += this.HandleSolutionClosed;
			applicationService.SolutionClosing += this.HandleSolutionClosing;
			applicationService.SolutionOpened += this.HandleSolutionOpened;
			applicationService.SolutionOpening += this.HandleSolutionOpening;
			applicationService.Closing += this.HandleApplicationClosing;

		}

        #region EventHandlers

		//Do not update the PropertyWindow if a Solution is in the process of opening.
		private void HandleSolutionOpening(object sender, EventArgs e)
		{
			// From here until SolutionOpened, every relayed event is dropped.
			m_updatesEnabled = false;
		}

		//When a solution is finished opening update the properties window 
		private void HandleSolutionOpened(object sender, EventArgs e)
		{
			m_updatesEnabled = true;
			// Because events were dropped while opening, the grid is reset with a NothingSelected
			// selection instead of replaying them.
			SelectionChangedEventArgs e2 = new SelectionChangedEventArgs(SelectionType.NothingSelected);
			m_propertyGridView.OnSelectionChanged(e2);
		}

		//Do not update the PropertyWindow if a Solution is in the process of closinging.
		private void HandleSolutionClosing(object sender, EventArgs e)
		{
			m_updatesEnabled = false;
		}

		//When a solution is finished closing update the properties window.
		private void HandleSolutionClosed(object sender, EventArgs e)
		{
			m_updatesEnabled = true;
			// Same reset as after opening: the grid shows nothing selected once the close
			// completes.
			SelectionChangedEventArgs e2 = new SelectionChangedEventArgs(SelectionType.NothingSelected);
			m_propertyGridView.OnSelectionChanged(e2);
		}

		//The Application is being closed do not update the PropertyGridWindow
		private void HandleApplicationClosing(object sender, EventArgs e)
		{
			// Nothing in this class sets the flag back after this except a later SolutionOpened or
			// SolutionClosed.
			m_updatesEnabled = false;
		}

		private void m_propertyGridInternalService_UpdatePropertyDescriptors(object sender, System.EventArgs e)
		{
			if (m_updatesEnabled == true)
			{
                m_propertyGridView.OnUpdatePropertyDescriptors();
			}
		}

		private void m_propertyGridInternalService_UpdateCarrierRClickContextProperty(object sender, PropertiesCarrierEventArgs e)
		{
			if (m_updatesEnabled == true)
			{
                m_propertyGridView.OnUpdateCarrierRClickContextProperty(e);
			}
		}

		private void m_propertyGridInternalService_SetFocusToDefaultProperty(object sender, System.EventArgs e)
		{
			if (m_updatesEnabled == true)
			{
                m_propertyGridView.OnSetFocusToDefaultProperty();
			}
		}

		private void m_propertyGridInternalService_ShowContextProperty(object sender, PropertiesWindowContextEventArgs e)
		{
			if (m_updatesEnabled == true)
			{
                m_propertyGridView.OnShowContextProperty(e);
			}

			// This runs whether or not the flag let the context property through to the view.
			IWindowManager windowManager = (IWindowManager)Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SWindowManager));
			windowManager.GetToolWindow(ToolWindowId.PropertyGridWindow).Activate();
		}

		private void m_trackSelectionService_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (m_updatesEnabled == true)
			{
                m_propertyGridView.OnSelectionChanged(e);
			}
		}

		private void m_debuggerService_RunStateChanged(object sender, RunStateChangedEventArgs e)
		{
			if (m_updatesEnabled == true)
			{
				// Every run-state change, whatever the new state, refreshes the descriptors just
				// as UpdatePropertyDescriptors does.
				m_propertyGridView.OnUpdatePropertyDescriptors();
			}
		}

        #endregion

		#region PropertyGridView Event Handlers
		private void HandleComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_updatesEnabled == true)
			{
				m_propertyGridView.OnComboBoxSelectedIndexChanged(e);
			}
		}

		private void HandleComboBoxDropDown(object sender, EventArgs e)
		{
			if (m_updatesEnabled == true)
			{
				m_propertyGridView.OnComboBoxDropDown(e);
			}
		}
		#endregion
	}
}
