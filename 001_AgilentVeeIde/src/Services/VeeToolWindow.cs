using System;
using ActiproSoftware.UIStudio.Dock;
using System.Windows.Forms;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Services
{
	/// <summary>
	/// Actipro tool window that disables the top-level window while modal behavior is on.
	/// </summary>
	class VeeToolWindow : ActiproSoftware.UIStudio.Dock.ToolWindow
	{
		/// <summary>
		/// This class overrides the active proToolWindow, to be able to change its modal behavior.
		/// </summary>
		public VeeToolWindow(DockManager dockManager, string key, string text, System.Drawing.Image image, Control childControl)
			: base(dockManager, key, text, image, childControl)
		{
			IModalBehaviorInternal modalService = ServiceManager.Instance.GetService(typeof(SModalBehavior)) as IModalBehaviorInternal;
			if (modalService != null)
				modalService.ModalBehavoirChanged += new EventHandler<ModalEventAgrs>(modalService_ModalBehavoirChanged);
		}

		void modalService_ModalBehavoirChanged(object sender, ModalEventAgrs e)
		{
			// Only auto-hidden or closed tool windows react, so each modal change toggles the top
			// window from those windows only.
			if (this.State == ToolWindowState.AutoHide || this.State == ToolWindowState.Closed)
			{
				if (e.IsModalBehavior == true)
					EnableForModalBehavior(false);
				else 
					EnableForModalBehavior(true);
			}
		}

	
		// This is according to the problem description of screw 911027
		private void EnableForModalBehavior(bool doIt)
		{
			// search the top control
			Control parentControl;
			// Walks Parent links up to the outermost control, which gets disabled to block program
			// editing.
			for (parentControl = this; parentControl.Parent != null; parentControl = parentControl.Parent);

			// to block the program edit
			parentControl.Enabled = doIt;
		}
	}
}
