/*
 * Maintains most-recently-used lists of controls as dynamic menu commands under one category entry
 * of the main menu's Device menu. The abstract base finds that entry in its constructor, swaps its
 * first link for an expander that holds the generated commands, and keeps a lowercase name list so
 * each control is added once; the popup is disabled while that list is empty. Each Add creates a
 * DynamicAddControlsCommand, registers it with the command bar manager and links it under an
 * expander chosen by the derived class. The built-in variant sorts known Windows Forms names into
 * five submenus; the other three differ in which tooltip, if any, their Add passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Commands;
using Agilent.Vee.Ide.Properties;

using ActiproSoftware.UIStudio.Bar;
using ActiproSoftware.UIStudio.Dock;

namespace Agilent.Vee.Ide.Services
{
  /// <summary>
  /// Derives from MarshalByRefObject, so callers in another application domain use this instance by
  /// reference rather than a copy. The protected fields set in the constructor are shared with
  /// derived classes, which pass their own expander to the protected Add.
  /// </summary>
  internal abstract class MruControls : MarshalByRefObject, IMruControls
  {
    protected ICommandBarManager m_commandBarManager;
    /// <summary>
    /// The category popup found in the Device menu; Add enables it on the first name and RemoveAll
    /// disables it again.
    /// </summary>
    protected ICommandLinkPopupButton m_controlsPopupButtonLink;
    /// <summary>
    /// Default expander placed inside that popup; the Add overloads without an explicit expander
    /// link their commands here.
    /// </summary>
    protected ICommandExpanderButton m_controlsCommandExpanderButton;

    /// <summary>
    /// Lowercased names of controls already added, newest at index 0; used only for duplicate
    /// checks and to detect when the list goes from empty to one entry.
    /// </summary>
    private List<string> m_controlNames;
    private string m_category;
    /// <summary>
    /// Every expander that Add has put a link under, so RemoveAll empties the submenus too.
    /// </summary>
    private List<ICommandExpanderButton> m_usedExpanderButtons = new List<ICommandExpanderButton>();

    public MruControls(ICommandBarManager commandBarManager, string category)
    {
      m_commandBarManager = commandBarManager;

      m_controlNames = new List<string>();

      ICommandLinkPopupButton deviceMenu = (ICommandLinkPopupButton)((ICommandBar)commandBarManager.MainMenuBar).CommandLinks["MainMenu.Device"];
      // The menu is only rewired when a link with the category key exists in the Device menu.
      int index = deviceMenu.CommandLinks.IndexOf(category);

      m_category = category;
      if (index >= 0)
      {
        m_controlsPopupButtonLink = (ICommandLinkPopupButton)deviceMenu.CommandLinks[index];
        m_controlsCommandExpanderButton = commandBarManager.Commands.AddExpanderButtonCommand(category, "Controls", "Controls");

        // The popup's first existing link is removed and replaced by the expander, so the popup's
        // contents come from the commands later linked under it.
        m_controlsPopupButtonLink.CommandLinks.RemoveAt(0);
        m_controlsPopupButtonLink.CommandLinks.AddExpanderButtonCommandLink(m_controlsCommandExpanderButton);
      }

      // The list was created just above, so it is empty here and the popup starts disabled until
      // the first Add.
      if (m_controlNames.Count == 0)
      {
        m_controlsPopupButtonLink.Command.Enabled = false;
      }
    }

    /// <summary>
    /// Strips every command link from each expander that received one, walking backwards so
    /// RemoveAt never shifts an index still to be visited, then forgets all names so the same
    /// controls can be added again. The expanders stay recorded in m_usedExpanderButtons, and only
    /// links are removed here, not the commands in the manager's command collection.
    /// </summary>
    public void RemoveAll()
    {
      foreach (ICommandExpanderButton expander in m_usedExpanderButtons)
      {
        int count = expander.CommandLinks.Count;
        for (int i = count - 1; i >= 0; i--)
        {
          expander.CommandLinks.RemoveAt(i);
        }
      }
      m_controlNames.Clear();
      m_controlsPopupButtonLink.Command.Enabled = false;
    }

    /// <summary>
    /// Calls the virtual four-argument overload, so in the built-in variant three-argument calls
    /// are also sorted into submenus.
    /// </summary>
    public virtual void Add(string controlname, string selectorName, string execArg)
    {
      Add(controlname, selectorName, execArg, null);
    }

    public virtual void Add(string controlname, string selectorName, string execArg, string execArg2)
    {
      // Base behaviour: no tooltip and the default expander.
      Add(controlname, null, selectorName, execArg, execArg2, m_controlsCommandExpanderButton);
    }

    /// <summary>
    /// Core add shared by all variants. The duplicate check ignores case: adding "Button" after
    /// "button" returns early and creates no second command. A new name is recorded first, then its
    /// command is registered with the manager and linked under the given expander, which is
    /// remembered for RemoveAll.
    /// </summary>
    protected void Add(string controlname, string tooltip, string selectorName, string execArg, string execArg2, ICommandExpanderButton commandExpanderButton)
    {
      string controlNameForCompare = GetControlNameForComparison(controlname);
      if (!m_controlNames.Contains(controlNameForCompare))
      {
        m_controlNames.Insert(0, controlNameForCompare);
      }
      else
      {
        return;
      }

      DynamicAddControlsCommand command = new DynamicAddControlsCommand(m_category, controlname, tooltip, selectorName, execArg, execArg2);
      m_commandBarManager.Commands.AddButtonCommand(command);
      commandExpanderButton.CommandLinks.AddButtonCommandLink(command);
      if (!m_usedExpanderButtons.Contains(commandExpanderButton))
      {
        m_usedExpanderButtons.Add(commandExpanderButton);
      }

      // The count is 1 only for the first name after construction or RemoveAll, so the popup is
      // enabled exactly when the list stops being empty.
      if (m_controlNames.Count == 1)
      {
        m_controlsPopupButtonLink.Command.Enabled = true;
      }
    }

    /// <summary>
    /// ToLowerInvariant keeps the comparison independent of the current culture; a null name throws
    /// NullReferenceException here.
    /// </summary>
    private string GetControlNameForComparison(string controlname)
    {
      //control names are case insensitive
      return controlname.ToLowerInvariant();
    }
  }

  /// <summary>
  /// Adds five fixed submenus beneath the category popup and routes each control name into one of
  /// them, falling back to the default expander.
  /// </summary>
  internal class MruBuiltInDotNetControls : MruControls, SMruBuiltInDotNetControls
  {
    ICommandLinkPopupButton m_commonControlPopupButtonLink;
    ICommandExpanderButton m_commonControlControlsCommandExpanderButton;
    ICommandLinkPopupButton m_containerControlPopupButtonLink;
    ICommandExpanderButton m_containerControlControlsCommandExpanderButton;
    ICommandLinkPopupButton m_dataControlPopupButtonLink;
    ICommandExpanderButton m_dataControlCommandExpanderButton;
    ICommandLinkPopupButton m_menuToolBarPopupButtonLink;
    ICommandExpanderButton m_menuToolBarCommandExpanderButton;
    ICommandLinkPopupButton m_printingControlPopupButtonLink;
    ICommandExpanderButton m_printingControlCommandExpanderButton;

    List<string> m_scrollableControls;
    List<string> m_listControls;
    List<string> m_textBoxControls;

    /// <summary>
    /// Routing lists; List.Contains is case-sensitive, so "button" does not match "Button" and goes
    /// to the default expander, even though duplicate detection in the base ignores case.
    /// </summary>
    private static List<string> s_commonControls
      = new List<string>(new string[] { "Button", "CheckBox", "CheckedListBox", "ComboBox", "DateTimePicker", "DomainUpDown", "Label", "LinkLabel", "ListBox", "ListView", "MaskedTextBox", "MonthCalendar", "NumericUpDown", "PictureBox", "ProgressBar", "RadioButton", "RichTextBox", "TextBox", "TrackBar", "TreeView", "WebBrowser" });
    private static List<string> s_containerControls
      = new List<string>(new string[] {  "ContainerControl", "FlowLayoutPanel", "GroupBox", "Panel", "ScrollableControl", "SplitContainer", "Splitter", "TabControl", "TableLayoutPanel", "TabPage", "ToolStripContainer", "ToolStripContentPanel", "ToolStripPanel" });
    private static List<string> s_menuToolBarControls
      = new List<string>(new string[] {  "ContextMenuStrip", "MenuStrip", "HScrollBar", "StatusBar", "StatusStrip", "ToolBar", "ToolStrip", "ToolStripDropDown", "ToolStripDropDownMenu", "VScrollBar" });
    private static List<string> s_dataControls
      = new List<string>(new string[] { "BindingNavigator", "DataGrid", "DataGridTextBox", "DataGridView", "DataGridViewComboBoxEditingControl", "DataGridViewTextBoxEditingControl", "PropertyGrid" });
    private static List<string> s_printingControls
      = new List<string>(new string[] { "PrintPreviewControl" });

    public MruBuiltInDotNetControls(ICommandBarManager commandBarManager, string category)
      : base(commandBarManager, category)
    {
      m_scrollableControls = new List<string>();
      m_listControls = new List<string>();
      m_textBoxControls = new List<string>();
      // Runs after the base constructor has put the default expander in the popup, so the five
      // submenus are appended after it.
      BuildSubMenus();
    }
        
    /// <summary>
    /// Each submenu is a popup command linked under the category popup, with its own expander
    /// inside that receives the routed control commands; all five popups share the
    /// "WinFormsControls.Controls" category and differ by key.
    /// </summary>
    void BuildSubMenus()
    {
      m_commonControlPopupButtonLink = m_controlsPopupButtonLink.CommandLinks.AddPopupButtonCommandLink(m_commandBarManager.Commands.AddPopupButtonCommand("WinFormsControls.Controls", "CommonControls", "Common Controls"));
      m_commonControlControlsCommandExpanderButton = m_commandBarManager.Commands.AddExpanderButtonCommand("WinFormsControls.Common", "CommonControls", "CommonControls");
      m_commonControlPopupButtonLink.CommandLinks.AddExpanderButtonCommandLink(m_commonControlControlsCommandExpanderButton);

      m_containerControlPopupButtonLink = m_controlsPopupButtonLink.CommandLinks.AddPopupButtonCommandLink(m_commandBarManager.Commands.AddPopupButtonCommand("WinFormsControls.Controls", "ContainerControls", "Containers"));
      m_containerControlControlsCommandExpanderButton = m_commandBarManager.Commands.AddExpanderButtonCommand("WinFormsControls.Container", "ContainerControls", "ContainerControls");
      m_containerControlPopupButtonLink.CommandLinks.AddExpanderButtonCommandLink(m_containerControlControlsCommandExpanderButton);

      m_dataControlPopupButtonLink = m_controlsPopupButtonLink.CommandLinks.AddPopupButtonCommandLink(m_commandBarManager.Commands.AddPopupButtonCommand("WinFormsControls.Controls", "DataControls", "Data Controls"));
      m_dataControlCommandExpanderButton = m_commandBarManager.Commands.AddExpanderButtonCommand("WinFormsControls.Data", "DataControls", "DataControls");
      m_dataControlPopupButtonLink.CommandLinks.AddExpanderButtonCommandLink(m_dataControlCommandExpanderButton);

      m_menuToolBarPopupButtonLink = m_controlsPopupButtonLink.CommandLinks.AddPopupButtonCommandLink(m_commandBarManager.Commands.AddPopupButtonCommand("WinFormsControls.Controls", "MenuToolBarControls", "Menus && ToolBars"));
      m_menuToolBarCommandExpanderButton = m_commandBarManager.Commands.AddExpanderButtonCommand("WinFormsControls.MenuToolBar", "MenuToolBarControls", "MenuToolBarControls");
      m_menuToolBarPopupButtonLink.CommandLinks.AddExpanderButtonCommandLink(m_menuToolBarCommandExpanderButton);

      m_printingControlPopupButtonLink = m_controlsPopupButtonLink.CommandLinks.AddPopupButtonCommandLink(m_commandBarManager.Commands.AddPopupButtonCommand("WinFormsControls.Controls", "PrintingControls", "Printing Controls"));
      m_printingControlCommandExpanderButton = m_commandBarManager.Commands.AddExpanderButtonCommand("WinFormsControls.Printing", "PrintingControls", "PrintingControls");
      m_printingControlPopupButtonLink.CommandLinks.AddExpanderButtonCommandLink(m_printingControlCommandExpanderButton);
    }

    /// <summary>
    /// Checks the lists in a fixed order and passes the first matching submenu's expander with the
    /// .NET tooltip; names in no list go to the default expander. Example: "DataGridView" matches
    /// s_dataControls and is linked under Data Controls.
    /// </summary>
    public override void Add(string controlname, string selectorName, string execArg, string execArg2)
    {
      if (s_commonControls.Contains(controlname))
      {
        Add(controlname, Resources.DynamicMenu_DotNet_ToolTipText, selectorName, execArg, execArg2, m_commonControlControlsCommandExpanderButton);
        return;
      }
      if (s_containerControls.Contains(controlname))
      {
        Add(controlname, Resources.DynamicMenu_DotNet_ToolTipText, selectorName, execArg, execArg2, m_containerControlControlsCommandExpanderButton);
        return;
      }
      if (s_dataControls.Contains(controlname))
      {
        Add(controlname, Resources.DynamicMenu_DotNet_ToolTipText, selectorName, execArg, execArg2, m_dataControlCommandExpanderButton);
        return;
      }
      if (s_menuToolBarControls.Contains(controlname))
      {
        Add(controlname, Resources.DynamicMenu_DotNet_ToolTipText, selectorName, execArg, execArg2, m_menuToolBarCommandExpanderButton);
        return;
      }
      if (s_printingControls.Contains(controlname))
      {
        Add(controlname, Resources.DynamicMenu_DotNet_ToolTipText, selectorName, execArg, execArg2, m_printingControlCommandExpanderButton);
        return;
      }
      Add(controlname, Resources.DynamicMenu_DotNet_ToolTipText, selectorName, execArg, execArg2, m_controlsCommandExpanderButton);
    }
  }

  /// <summary>
  /// Three-argument calls get the .NET tooltip and a null second argument; the four-argument
  /// overload is not overridden, so calls through it take the base path with no tooltip.
  /// </summary>
  internal class MruDotNetControls : MruControls, SMruDotNetControls
  {
    public MruDotNetControls(ICommandBarManager commandBarManager, string category)
      : base(commandBarManager, category)
    {
    }

    public override void Add(string controlname, string selectorName, string execArg)
    {
      Add(controlname, Resources.DynamicMenu_DotNet_ToolTipText, selectorName, execArg, null, m_controlsCommandExpanderButton);
    }
  }

  /// <summary>
  /// Same as the .NET variant, but with the ActiveX tooltip.
  /// </summary>
  internal class MruActiveXControls : MruControls, SMruActiveXControls
  {
    public MruActiveXControls(ICommandBarManager commandBarManager, string category)
      : base(commandBarManager, category)
    {
    }

    public override void Add(string controlname, string selectorName, string execArg)
    {
      Add(controlname, Resources.DynamicMenu_ActiveX_ToolTipText, selectorName, execArg, null, m_controlsCommandExpanderButton);
    }
  }

  /// <summary>
  /// Adds nothing to the base, so its entries carry no tooltip.
  /// </summary>
  internal class MruManagedVeeObjects : MruControls, SMruManagedVeeObjects
  {
    public MruManagedVeeObjects(ICommandBarManager commandBarManager, string category)
      : base(commandBarManager, category)
    {
    }
  }
}
