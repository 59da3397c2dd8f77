using System;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The Instrument Manager as InstrumentManagerPresenter sees it. The engine keeps its
	/// interfaces and instruments in a tree whose items it reaches by handle, the way it reached
	/// a native tree view.
	/// </summary>
	internal interface IInstrumentManagerView
	{
		/// <summary>
		/// Shows the auto-configuration dialog with the given choices; true when closed with OK.
		/// </summary>
		bool ShowAutoConfigDialog(bool bCheckIDN, bool bMultiDetect);

		/// <summary>
		/// Whether the auto-configuration asks before checking *IDN?.
		/// </summary>
		bool GetAutoConfigCheckIDNResult();

		/// <summary>
		/// Whether the auto-configuration detects several devices.
		/// </summary>
		bool GetAutoConfigMultiDetectResult();

		/// <summary>
		/// Whether the control is visible.
		/// </summary>
		bool GetControlVisibility();

		/// <summary>
		/// Marks the configuration as changed.
		/// </summary>
		void UpdateIOConfig();

		/// <summary>
		/// Removes every item.
		/// </summary>
		void ClearAll();

		/// <summary>
		/// Adds an item under a parent and returns its handle.
		/// </summary>
		IntPtr InsertItem(string tvNodeName, IntPtr param, IntPtr hParent, int iImageIndex);

		/// <summary>
		/// Changes an item's text, data and image.
		/// </summary>
		void SetItem(string tvNodeName, IntPtr param, IntPtr hItem, int iImageIndex);

		/// <summary>
		/// The first child of an item.
		/// </summary>
		IntPtr GetChildItem(IntPtr hParent);

		/// <summary>
		/// The next sibling of an item.
		/// </summary>
		IntPtr GetNextSiblingItem(IntPtr hItem);

		/// <summary>
		/// The previous sibling of an item.
		/// </summary>
		IntPtr GetPrevSiblingItem(IntPtr hItem);

		/// <summary>
		/// The parent of an item.
		/// </summary>
		IntPtr GetParentItem(IntPtr hItem);

		/// <summary>
		/// Removes an item.
		/// </summary>
		void DeleteItem(IntPtr hItem);

		/// <summary>
		/// Selects an item.
		/// </summary>
		void SelectItem(IntPtr hItem);

		/// <summary>
		/// Fills dataInfo from an item; false when there is no such item.
		/// </summary>
		bool GetItem(IntPtr hItem, InstrumentManagerDataInfo dataInfo);

		/// <summary>
		/// The selected item.
		/// </summary>
		InstrumentManagerDataInfo GetSelectedItem();

		/// <summary>
		/// Enables or disables a button, named by its IMCreateType number.
		/// </summary>
		void EnableButton(int btnEnum, bool enable);

		/// <summary>
		/// Shows the instrument context menu.
		/// </summary>
		void ShowIOContextMenu();

		/// <summary>
		/// Whether an item of the context menu was clicked.
		/// </summary>
		bool GetIOContextMenuIsClicked();

		/// <summary>
		/// Offers to save unsaved changes.
		/// </summary>
		void SaveIOSettings();

		/// <summary>
		/// Asks the engine to fill the tree again.
		/// </summary>
		void RefreshTreeView();

		/// <summary>
		/// Draws the tree to an image file and hands its path back.
		/// </summary>
		void OnIOPrintRequested(InstrumentManagerPrintEventArgs e);

		/// <summary>
		/// Shows a message box and hands the answer back.
		/// </summary>
		void OnShowMessageBoxRequest(InstrumentPropertyMessageBoxEventArgs e);
	}
}
