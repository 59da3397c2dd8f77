namespace Agilent.Vee.Ide.Services
{
    using System;

    using Agilent.Vee;
    using Agilent.Vee.ObjectModel;

    using Agilent.Vee.VeerunInterop;



    /// <summary>
    /// Turns engine calls about the minimap into editor events. Every Raise method does nothing
    /// when no handler is subscribed.
    /// </summary>
    internal class DockableMiniMapInternal : System.MarshalByRefObject, SDockableMiniMapInternal, IDockableMiniMapInternal
    {
        /// <summary>
        /// Event happend when minimap need to be updated .
        /// </summary>
        public event EventHandler UpdateMiniMap;

        /// <summary>
        /// Event happend when minimap need to be created .
        /// </summary>
        public event EventHandler CreateMiniMap;

        /// <summary>
        /// Event happend when minimap need to be destoryed. 
        /// </summary>
        public event EventHandler DestoryMiniMap;

        /// <summary>
        /// Event happend when minimap need to be created , veerun will use this to notify the
        /// dotnet to create windowmanagedata
        /// </summary>
        public event EventHandler<ToolWindowEventArgs> WindowManagerCreateMiniMap;

        /// <summary>
        /// Event happend when minimap need to be destoryed , veerun will use this to notify the
        /// dotnet to destory windowmanagedata
        /// </summary>
        public event EventHandler<ToolWindowEventArgs> WindowManagerDestoryMiniMap;

        /// <summary>
        /// Event happend when minimap need to be shown , veerun will use this to notify the
        /// dotnet to show the Minimap.
        /// </summary>
        public event EventHandler<ToolWindowLastStateEventArgs> ShowMiniMap;

        /// <summary>
        /// Event happend when minimap need to be reset , veerun will use this to notify the
        /// dotnet to reset the Minimap.
        /// </summary>
        public event EventHandler <ToolWindowLastStateEventArgs> ResetMiniMap;

        void IDockableMiniMapInternal.RaiseUpdateMiniMapEvent()
        {
            EventHandler handler = this.UpdateMiniMap;
            if (handler != null)
            {
                System.EventArgs empty = new EventArgs();
                handler(this, empty);
            }
        }

        /// <summary>
        /// Always names the dockable minimap window, so window-manager handlers know which tool
        /// window to create.
        /// </summary>
        void IDockableMiniMapInternal.RaiseWindowManagerCreateMiniMapEvent()
        {
            EventHandler<ToolWindowEventArgs> handler = this.WindowManagerCreateMiniMap;
            if (handler != null)
            {
                ToolWindowEventArgs args = new ToolWindowEventArgs(ToolWindowId.DockableMiniMapWindow); 
                handler(this, args);
            }
        }

        /// <summary>
        /// Uses the same window id as the create event so the window manager removes the matching
        /// entry.
        /// </summary>
        void IDockableMiniMapInternal.RaiseWindowManagerDestoryMiniMapEvent()
        {
            EventHandler<ToolWindowEventArgs> handler = this.WindowManagerDestoryMiniMap;
            if (handler != null)
            {
                ToolWindowEventArgs args = new ToolWindowEventArgs(ToolWindowId.DockableMiniMapWindow);
                handler(this, args);
            }
        }

                void IDockableMiniMapInternal.RaiseCreateMiniMapEvent()
        {
            EventHandler handler = this.CreateMiniMap;
            if (handler != null)
            {
                System.EventArgs empty = new EventArgs();
                handler(this, empty);
            }
        }

        void IDockableMiniMapInternal.RaiseDestoryMiniMapEvent()
        {
            EventHandler handler = this.DestoryMiniMap;
            if (handler != null)
            {
                System.EventArgs empty = new EventArgs();
                handler(this, empty);
            }
        }

        /// <summary>
        /// The flag is passed on unchanged as the last-state value of the args.
        /// </summary>
        void IDockableMiniMapInternal.RaiseShowMiniMapEvent(bool wantMinimap)
        {
            EventHandler<ToolWindowLastStateEventArgs> handler = this.ShowMiniMap;
            if (handler != null)
            {
                ToolWindowLastStateEventArgs args = new ToolWindowLastStateEventArgs(wantMinimap);
                handler(this, args);
            }
        }

        /// <summary>
        /// Uses the same args type as the show event, but here the flag means the home key was
        /// pressed.
        /// </summary>
        void IDockableMiniMapInternal.RaiseResetMiniMapEvent(bool isHomePressed)
        {
            EventHandler<ToolWindowLastStateEventArgs> handler = this.ResetMiniMap;
            if (handler != null)
            {
                ToolWindowLastStateEventArgs args = new ToolWindowLastStateEventArgs(isHomePressed);
                handler(this, args);
            }
        }
    }
}
