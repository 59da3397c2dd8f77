using Agilent.Vee.VeerunInterop;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.ToolWindows
{
    /// <summary>
    /// Dialog based on Instrument Manager tool window.
    /// </summary>
    class RuntimeInstrumentManagerDialog : Form
    {
        #region Construction

        /// <summary>
        /// The caller's control becomes a child of this form and fills its client area, so resizing
        /// the dialog resizes the panel.
        /// </summary>
        public RuntimeInstrumentManagerDialog(Control childControl)
        {
            // Add our InstrumentManagerControl to Controls collection of this form.
            Controls.Add(childControl);

            // Make our InstrumentManagerControl consume entire client area of this
            // form.
            childControl.Dock = DockStyle.Fill;

            // Tell Windows to use the same text and icon for the dialog as
            // the tool window it derives from.
            this.Text = Properties.Resources.InstrumentManager_ToolWindowTitle;
            this.Icon = Properties.Resources.iconVeeRuntime;

            // Prevent this form from appearing in the Windows toolbar
            // and prevent it from being minimized or maximized.
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        #endregion
      
        #region Event Handlers Clipped From Base Classes

        /// <summary>
        /// Shown is raised only on first display, so the tree is filled once per dialog instance,
        /// before base.OnShown lets Shown handlers run.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            // Tell Instrument Manager control to initialize its tree view items.
            VeerunNativeMethods.instrumentManager_PopulateTreeView();

            base.OnShown(e);
        }

        #endregion
    }
}
