using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.Bar;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Wraps one Actipro tool window and hides or restores it when a program runs or panel view is
    /// entered.
    /// </summary>
    class ToolWindow : IToolWindow, IToolWindowInternal
    {
        DockManager m_dockManager;      // this ToolWindow belongs to this DockManager instance
        VeeToolWindow m_toolWindowImpl; // the 'Implementation' of the ToolWindow
        Control m_childControl;         // each ToolWindow should have a Control (UserControl, Control, etc.) attached
		Guid m_id;						// our internal ID.
		bool m_isHiddenWhenRunning;		// whether this ToolWindow goes away as soon as execution starts
		bool m_isHiddenWhenPanelView;	// whether this ToolWindow goes away when in panel view
		/// <summary>
		/// Records that this window was closed by a run or panel-view change, so it is reopened
		/// only in that case.
		/// </summary>
		bool m_isActiveBefore;			// did it become inactive because of state change (running,panel)
		
		internal ToolWindow(DockManager dockManager, VeeToolWindow toolWindowImpl, Control childControl, Guid id)
        {
            m_dockManager = dockManager;
			// Assigning here replaces the renderer of the whole shared DockManager every time a
			// tool window is created.
			m_dockManager.DockRenderer = new VisualStudio2005DockRenderer();
            m_toolWindowImpl = toolWindowImpl;
            m_childControl = childControl;
            // Fill makes the child control fill the tool window.
            m_childControl.Dock = DockStyle.Fill;   // expand ChildControl to fit the ToolWindow
			m_id = id;
			m_isHiddenWhenRunning = false;
			m_isHiddenWhenPanelView = false;
			m_isActiveBefore = false;

			// Subscribe to windowManagerInternal for 814989
			IWindowManagerInternal windowManagerInternal = ServiceManager.Instance.GetService(typeof(SWindowManager)) as IWindowManagerInternal;
			if (windowManagerInternal != null)
				windowManagerInternal.VeeMainClientViewChanged += new EventHandler(windowManagerInternal_VeeMainClientViewChanged);
        }

		internal VeeToolWindow VeeToolWindow
		{
			get
			{
				return m_toolWindowImpl;
			}
		}
	
		#region IToolWindow members
		string IToolWindow.Caption
		{
			get
			{
				return m_toolWindowImpl.Text;
			}
			set
			{
				m_toolWindowImpl.Text = value;
			}
		} // IToolWindow.Caption
		
		Point IToolWindow.FloatingLocation
		{
			get
			{
				return m_toolWindowImpl.FloatingLocation;
			}
			set
			{
				m_toolWindowImpl.FloatingLocation = value;
			}
		} // IToolWindow.FloatingLocation

		Size IToolWindow.FloatingSize
		{
			get
			{
				return m_toolWindowImpl.FloatingSize;
			}
			set
			{
				m_toolWindowImpl.FloatingSize = value;
			}
		} // IToolWindow.FloatingSize

		Image IToolWindow.Image
		{
			get
			{
				return m_toolWindowImpl.Image;
			}
			set
			{
				m_toolWindowImpl.Image = value;
			}
		} // IToolWindow.Image

		Guid IToolWindow.Id
		{
			get
			{
				return m_id;
			}
		} // IToolWindow.Id

		Agilent.Vee.ObjectModel.ToolWindowState IToolWindow.State
		{
			get
			{
				// A window docked to the top or bottom is docked inside the host; any other
				// unmapped state throws.
				ActiproSoftware.UIStudio.Dock.ToolWindowState state = this.m_toolWindowImpl.State;
				switch(state)
				{
					case ActiproSoftware.UIStudio.Dock.ToolWindowState.Floating:
						return Agilent.Vee.ObjectModel.ToolWindowState.Floating;
					case ActiproSoftware.UIStudio.Dock.ToolWindowState.DockedLeft:
						return Agilent.Vee.ObjectModel.ToolWindowState.DockedLeft;
					case ActiproSoftware.UIStudio.Dock.ToolWindowState.AutoHide:
						return Agilent.Vee.ObjectModel.ToolWindowState.AutoHide;
					case ActiproSoftware.UIStudio.Dock.ToolWindowState.Closed:
						return Agilent.Vee.ObjectModel.ToolWindowState.Closed;
					case ActiproSoftware.UIStudio.Dock.ToolWindowState.DockedRight:
						return Agilent.Vee.ObjectModel.ToolWindowState.DockedRight;
					case ActiproSoftware.UIStudio.Dock.ToolWindowState.DockedTop:
					case ActiproSoftware.UIStudio.Dock.ToolWindowState.DockedBottom:
						return Agilent.Vee.ObjectModel.ToolWindowState.DockableInsideHost;
					default:
						throw new System.NotImplementedException("Unknown ToolWindow state");
				}
			}
		} // IToolWindow.State

		bool IToolWindow.Active 
		{
			get
			{
				return this.m_toolWindowImpl.Active;
			}
		}

		void IToolWindow.Activate()
		{
			this.m_toolWindowImpl.Activate();
		} // IToolWindow.Activate()

		void IToolWindow.Activate(bool focus)
		{
			this.m_toolWindowImpl.Activate(focus);
		} // IToolWindow.Activate(bool focus)

		void IToolWindow.AutoHide()
		{
			this.m_toolWindowImpl.AutoHide();
		} // IToolWindow.AutoHide()

		void IToolWindow.Close()
		{
			this.m_toolWindowImpl.Close();
		} // IToolWindow.Close()

		void IToolWindow.DockTo(Guid dockTargetId, ToolWindowDockPosition dockPosition)
		{
            IDockObject dockTarget;
            // MdiInterface stands for the DockManager itself; other ids must name a tool window
            // keyed by the Guid string, or ArgumentException is thrown.
            if (dockTargetId == Agilent.Vee.ObjectModel.ToolWindowDockTarget.MdiInterface)
            {
                dockTarget = this.m_dockManager;
            }
            else if (this.m_dockManager.ToolWindows.Contains(dockTargetId.ToString()))
            {
                dockTarget = this.m_dockManager.ToolWindows[dockTargetId.ToString()];
            }
            else
            {
                throw new System.ArgumentException(Properties.Resources.WindowManager_ToolWindowDoesntExist, "dockTargetId");
            }
            // A VeeToolWindow target is docked to only when it is active; the DockManager is always
            // a valid target.
            VeeToolWindow veeTarget = dockTarget as VeeToolWindow;
			if (veeTarget == null || veeTarget.Active == true)
			{
				this.m_toolWindowImpl.DockTo(dockTarget, ConvertToActiproDockOperationType(dockPosition));
			}
		} // IToolWindow.DockTo(Guid dockTargetId, ToolWindowDockPosition dockPosition)

		void IToolWindow.Undock()
		{
			this.m_toolWindowImpl.Undock();
		} // IToolWindow.Undock()
		#endregion

		#region IToolWindowInternal members

		bool IToolWindowInternal.IsHiddenWhenRunning
		{
			get { return m_isHiddenWhenRunning; }
			set { m_isHiddenWhenRunning = value; }
		}

		bool IToolWindowInternal.IsHiddenWhenPanelView
		{
			get { return m_isHiddenWhenPanelView; }
			set { m_isHiddenWhenPanelView = value; }
		}

		/// <summary>
		/// hideWindow true means execution started, false means it went idle.
		/// </summary>
		void  IToolWindowInternal.OnStateChanged(bool hideWindow)
		{
			IToolWindowInternal toolWindowImpl = this;
			if( toolWindowImpl.IsHiddenWhenRunning == true) 
			{
				// In panel view the panel-view handler owns visibility, so run changes are ignored
				// here.
				if (toolWindowImpl.IsHiddenWhenPanelView == true && VeerunInterop.VeerunNativeMethods.isPanelView()) 
				{
					return;
				}

				if (hideWindow == true)
				{
					if(this.m_toolWindowImpl.Active == true)
					{
						// Only a window that was open is remembered, so idle does not reopen one
						// the user closed.
						m_isActiveBefore = true;
						this.m_toolWindowImpl.Close();
					}
				} 
				else 
				{
					// When the state become idle, the LDM (ActiproWindow) will set ToolWindow visible too late after
					// my program. To solve it, I must activate my view twice. I have a control-statement to prevent it, 
					// when activate ourself.
					if(m_isActiveBefore == true && this.m_toolWindowImpl.Active == false)
					{
						// Cleared before Activate so a second idle notification does not activate
						// it again.
						m_isActiveBefore = false;
						this.m_toolWindowImpl.Activate(false);
					}
				}
			}
		}

		#endregion
		#region Private
		static private DockOperationType ConvertToActiproDockOperationType(ToolWindowDockPosition dockPosition)
		{
			// Converts by enum name, so every ToolWindowDockPosition name must also exist in
			// DockOperationType or Enum.Parse throws.
			return (DockOperationType)System.Enum.Parse(typeof(DockOperationType), System.Enum.GetName(typeof(ToolWindowDockPosition), dockPosition));
		}

		static private ActiproSoftware.UIStudio.Dock.ToolWindowState ConvertToActiproToolWindowStateType(Agilent.Vee.ObjectModel.ToolWindowState state)
		{
			return (ActiproSoftware.UIStudio.Dock.ToolWindowState)System.Enum.Parse(typeof(ActiproSoftware.UIStudio.Dock.ToolWindowState), System.Enum.GetName(typeof(Agilent.Vee.ObjectModel.ToolWindowState), state));
		}

		/// <summary>
		/// I used this for 814989. When maximized the Vee canvas gets to be parent VeeMain window. At this time the ToolWindows should be invisible.
		/// They will be visible again when the canvas is changed to idle.
		/// </summary>
		void windowManagerInternal_VeeMainClientViewChanged(object sender, EventArgs e)
		{
			// Runs whenever the main client view changes; acts only for windows that hide in panel
			// view.
			if (((IToolWindowInternal)this).IsHiddenWhenPanelView == true)
			{
				// this is not active yet when entering program canvas!
				if (VeerunInterop.VeerunNativeMethods.isPanelView() )
				{
					// An already inactive window is left alone, so m_isActiveBefore is not
					// overwritten with false.
					if (this.m_toolWindowImpl.Active == false)
						return;
					this.m_isActiveBefore = this.m_toolWindowImpl.Active;
					this.m_toolWindowImpl.Close();
				}
				else 
				{
					// Leaving panel view reopens the window only when not running; during a run
					// OnStateChanged restores it at idle.
					if(!VeerunInterop.VeerunNativeMethods.dbgGetRunStateIsRunning() && m_isActiveBefore == true)
					{
						// Stores the state before activating; the window was closed here, so this
						// normally clears the flag.
						m_isActiveBefore = this.m_toolWindowImpl.Active;
						this.m_toolWindowImpl.Activate(false);
					}
				}
			}
		} // windowManagerInternal_VeeMainClientViewChanged
		#endregion
	}
} // Agilent.Vee.Ide.Services
