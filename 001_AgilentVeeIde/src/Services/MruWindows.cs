/*
 * Lists the IDE's open windows as commands in an expander that replaces the first link of the
 * Window menu's active-windows popup. Add registers and links one command per call, enabling the
 * popup; RemoveAll removes each linked command from the manager's command collection, last to
 * first, and disables the popup.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Commands;

using ActiproSoftware.UIStudio.Bar;
using ActiproSoftware.UIStudio.Dock;
using Agilent.Vee.Ide.Properties;

namespace Agilent.Vee.Ide.Services
{
  internal class MruWindows : MarshalByRefObject, SMruWindowsInternal, IMruWindowsInternal
  {
    const String category = "Window.ActiveWindows";
    ICommandBarManager m_commandBarManager;
    ICommandLinkPopupButton m_popupButtonLink;
    ICommandExpanderButton m_expanderButtonCommand;

    public MruWindows(ICommandBarManager commandBarManager)
    {
      m_commandBarManager = commandBarManager;

      ICommandLinkPopupButton windowMenu = (ICommandLinkPopupButton)((ICommandBar)commandBarManager.MainMenuBar).CommandLinks["MainMenu.Window"];
      int index = windowMenu.CommandLinks.IndexOf(category);
      if ( index >= 0 )
      {
        m_popupButtonLink = (ICommandLinkPopupButton)windowMenu.CommandLinks[index];
        m_expanderButtonCommand = commandBarManager.Commands.AddExpanderButtonCommand(category, "Windows", "Windows");
        m_popupButtonLink.CommandLinks.RemoveAt(0);
        m_popupButtonLink.CommandLinks.AddExpanderButtonCommandLink(m_expanderButtonCommand);
      }
      // Starts disabled until the first Add.
      m_popupButtonLink.Command.Enabled = false;
    }

    public void RemoveAll()
    {
      int length = m_expanderButtonCommand.CommandLinks.Count - 1;
      for (int i = length; i > -1; i--)
      {
        ICommand command = m_expanderButtonCommand.CommandLinks[i].Command;
        m_commandBarManager.Commands.Remove(command);
      } 

      m_popupButtonLink.Command.Enabled = false;
    }

    public void Add(Int32 index, IntPtr aVeeWindow)
    {
      CommandButtonBase command;
      // Example: index 9 gets its own ActiveWindowCommand carrying the window handle; index 10 or
      // above gets an ActiveWindowsCommand without a handle.
      if (index < 10)
      {
        command = new ActiveWindowCommand(index, aVeeWindow);
      }
      else
      {
        command = new ActiveWindowsCommand();
      }
      m_commandBarManager.Commands.AddButtonCommand(command);
      m_expanderButtonCommand.CommandLinks.AddButtonCommandLink(command);

      m_popupButtonLink.Command.Enabled = true;
    }
  }
}
