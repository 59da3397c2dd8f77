/*
 * Declares the mini map's events and the Raise methods that fire them. The update, create and
 * destroy events carry no data. The window manager variants use ToolWindowEventArgs, while show
 * and reset use ToolWindowLastStateEventArgs and their Raise methods take one bool each.
 */
using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    public interface IDockableMiniMapInternal
    {
        event EventHandler UpdateMiniMap;

        event EventHandler CreateMiniMap;

        event EventHandler DestoryMiniMap;

        event EventHandler<ToolWindowEventArgs> WindowManagerCreateMiniMap;

        event EventHandler<ToolWindowEventArgs> WindowManagerDestoryMiniMap;

        event EventHandler<ToolWindowLastStateEventArgs> ShowMiniMap;

        event EventHandler<ToolWindowLastStateEventArgs> ResetMiniMap;

        void RaiseUpdateMiniMapEvent();

        void RaiseCreateMiniMapEvent();

        void RaiseShowMiniMapEvent(bool wantMinimap);

        void RaiseResetMiniMapEvent(bool isHomePressed);

        void RaiseDestoryMiniMapEvent();


        void RaiseWindowManagerCreateMiniMapEvent();

        void RaiseWindowManagerDestoryMiniMapEvent();

    }
}
