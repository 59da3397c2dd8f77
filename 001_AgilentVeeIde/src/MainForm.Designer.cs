namespace Agilent.Vee.Ide
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;
        private DispDriverSite m_dispDriverSite;
        private ActiproSoftware.UIStudio.Bar.BarManager m_barManager;
        private ActiproSoftware.UIStudio.Dock.DockManager m_dockManager;
        private ActiproSoftware.UIStudio.Bar.StatusBar m_statusBar;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_statusBar = new ActiproSoftware.UIStudio.Bar.StatusBar();
            this.SuspendLayout();
            // 
            // m_dispDriverSite
            // 
            this.m_dispDriverSite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dispDriverSite.Name = "m_dispDriverSite";
            this.m_dispDriverSite.TabIndex = 0;
            // 
            // m_dockManager
            // 
            this.m_dockManager = new ActiproSoftware.UIStudio.Dock.DockManager(this);
            // 
            // m_barManager
            // 
            this.m_barManager = new ActiproSoftware.UIStudio.Bar.BarManager(this, "MainMenu");
            // 
            // m_statusBar
            // 
            this.m_statusBar.Name = "m_statusBar";
            this.m_statusBar.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 716);
            this.Controls.Add(this.m_dispDriverSite);
            this.Controls.Add(this.m_statusBar);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
