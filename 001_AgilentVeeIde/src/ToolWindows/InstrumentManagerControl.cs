/*
 * A tool window that shows the instrument I/O configuration as a tree of root, interface and
 * instrument nodes, and passes user actions on to an IInstrumentManagerInternal service. The
 * service builds and reads the tree through the IInstrumentManagerView methods, which name nodes
 * by their native TreeView handles and use IntPtr.Zero to mean "no node". Selection, click and key
 * events choose which of three context menus is attached and which buttons are enabled. The
 * create-object menu items and toolbar buttons share one handler per device type, and that handler
 * records the type in m_defaultCreateDeviceType. InitializeConfiguration must run after
 * InitializeComponent, because it configures controls that the designer code creates.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.Properties;
using Agilent.Vee.InstrumentManager;
using System.Drawing;
using Agilent.Vee.Win32Interop;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.ToolWindows {
	public class InstrumentManagerControl : UserControl, IInstrumentManagerView {
		private IInstrumentManagerInternal m_imService;
		/// <summary>
		/// Device type that m_createIOSplitButton_ButtonClick creates. Each create handler
		/// overwrites it, AfterSelect resets it to DirectIO when an instrument node is selected,
		/// and EnableButton switches it to NiDaq whenever the NI-DAQ entry is enabled.
		/// </summary>
		private IMCreateDeviceType m_defaultCreateDeviceType;
		/// <summary>
		/// Created once in InitializeConfiguration and reused by every ShowAutoConfigDialog call,
		/// so its checkbox states persist between calls and are what the GetAutoConfig...Result
		/// methods return.
		/// </summary>
		private IOInstrumentSetting m_settingDialog;
		/// <summary>
		/// Set by ItemDrag just before RequestDoDragDrop. Cleared by each create handler and by the
		/// instrument menu's Closed event. The service reads it through GetIOContextMenuIsClicked,
		/// and while it is true the Opening handler hides the untagged menu items.
		/// </summary>
		private bool m_isContextMenuOpened;
		/// <summary>
		/// Cached from the service in SetItem. Together with m_isEmbedded it decides whether
		/// SaveIOSettings prompts the user.
		/// </summary>
		private bool m_isIOModified;
		/// <summary>
		/// Refreshed from the service each time a root node is inserted. It chooses between the
		/// temporary and the reloaded configuration when the restore button is used.
		/// </summary>
		private bool m_isEmbedded;
		/// <summary>
		/// Runtime mode hides the tool panel, disables help, blocks creation by double-click and
		/// keeps the load-sample menu item disabled.
		/// </summary>
		private bool m_isRuntime;
		/// <summary>
		/// Visibility of the tool panel as it was after initialization; AfterSelect reapplies it on
		/// every selection.
		/// </summary>
		private bool m_flowLayoutPanelToolVisible;
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip m_contextMenuForInstrumentNode;
		private ToolStripMenuItem m_propertiesMenu;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem m_removeInstrumentMenu;
		private ToolStripMenuItem m_loadSampleMenu;
		private ImageList m_imImageList;
		private ContextMenuStrip m_contextMenuForInterfaceNode;
		private ToolStripMenuItem m_propertiesOfInterface;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem m_addInstrumentsMenu;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripMenuItem m_createDirectIOObjectMenu;
		private ToolStripMenuItem m_createPlugPlayDriverObjectMenu;
		private ToolStripMenuItem m_createNIDaqObjectMenu;
		private ToolStripMenuItem m_createIVIComObjectMenu;
		private ToolStripMenuItem m_createPanelDriverObjectMenu;
		private ToolStripMenuItem m_createComponentDriverObjectMenu;
		private ContextMenuStrip m_contextMenuForRootNode;
		private ToolStripMenuItem m_addInstrFromRootNodeContextMenu;
		private ToolStripMenuItem m_configureDriversToolStripMenuItem;
		private ToolStripMenuItem m_addInstruments;
		private ToolTip m_toolTip;
		private ToolStripMenuItem m_findInstrumentsToolStripMenuItem;
		private PrintDialog m_printDialog;
		private PrintDocument m_printDocument;
		private ToolStripMenuItem m_findInterfaceInstrumentsToolStripMenuItem;
		private TreeView m_instrumentListTreeView;
		private ToolStripMenuItem m_settingsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripPanel BottomToolStripPanel;
		private ToolStripPanel TopToolStripPanel;
		private ToolStripPanel RightToolStripPanel;
		private ToolStripPanel LeftToolStripPanel;
		private ToolStripContentPanel ContentPanel;
		private TableLayoutPanel m_tableLayoutPanel;
		private FlowLayoutPanel m_flowLayoutPanelMain;
		private Button m_findInstrumentToolStripButton;
		private PictureBox m_separator1;
		private Button m_loadSampleToolStripButton;
		private Button m_addInstrumentButton;
		private Button m_instrumentPropertiesButton;
		private Button m_saveButton;
		private Button m_printIOButton;
		private Button m_loadDefaultConfigButton;
		private Button m_helpIMButton;
		private PictureBox m_separator2;
		private PictureBox m_separator3;
		private Button m_createDirectIOObjectToolStripButton;
		private Button m_createIVICOMDriverObjectToolStripButton;
		private Button m_createPlugPlayDriverObjectToolStripButton;
		private Button m_createPanelDriverObjectToolStripButton;
		private Button m_createComponentDriverObjectToolStripButton;
		private Button m_createNIDAQDriverObjectToolStripButton;
		private PictureBox m_separator4;
		private FlowLayoutPanel m_flowLayoutPanelTool;

		#region Constructors
		/// <summary>
		/// Skips InitializeConfiguration, so m_imService and m_settingDialog stay null until no
		/// handler that uses them can be relied on.
		/// </summary>
		public InstrumentManagerControl() {
			InitializeComponent();
		}

		public InstrumentManagerControl(IInstrumentManagerInternal imService) {
			InitializeComponent();
			this.InitializeConfiguration(imService);
		}

		/// <summary>
		/// m_isRuntime is assigned before InitializeConfiguration runs, because that method reads
		/// it to decide whether the tool panel is shown.
		/// </summary>
		public InstrumentManagerControl(IInstrumentManagerInternal imService, bool isRuntime) {
			m_isRuntime = isRuntime;
			InitializeComponent();
			this.InitializeConfiguration(imService);

			if (isRuntime) {
				m_helpIMButton.Enabled = false;
			}
		}
		#endregion Constructors

		/// <summary>
		/// The root-node menu replaces the interface-node menu that the designer assigns. Sorted
		/// makes the tree order children by text, so the order in which nodes are inserted is not
		/// the order in which they are shown.
		/// </summary>
		private void InitializeConfiguration(IInstrumentManagerInternal imService) {
			m_imService = imService;
			m_instrumentListTreeView.Sorted = true;
			m_defaultCreateDeviceType = IMCreateDeviceType.DirectIODevice;
			// The restore button starts disabled and is enabled only after SetItem learns from the
			// service that the I/O configuration was modified.
			m_loadDefaultConfigButton.Enabled = false;
			m_settingDialog = new IOInstrumentSetting();
			m_isContextMenuOpened = false;
			m_isIOModified = false;
			m_isEmbedded = false;
			m_instrumentListTreeView.ContextMenuStrip = m_contextMenuForRootNode;
			m_instrumentListTreeView.SelectedNode = m_instrumentListTreeView.TopNode;
			m_flowLayoutPanelTool.Visible = !m_isRuntime;
			m_flowLayoutPanelToolVisible = m_flowLayoutPanelTool.Visible;
		}

		#region IIMView Interface
		/// <summary>
		/// Seeds the dialog's two checkboxes and opens it at the cursor's screen position. It
		/// returns true only on OK; the caller then reads the possibly changed states through the
		/// two Get...Result methods.
		/// </summary>
		bool IInstrumentManagerView.ShowAutoConfigDialog(bool bCheckIDN, bool bMultiDetect) {
			m_settingDialog.AskBeforeIDNChecked = bCheckIDN;
			m_settingDialog.MultiDevConfigChecked = bMultiDetect;
			m_settingDialog.Location = MousePosition;
			if (m_settingDialog.ShowDialog() == DialogResult.OK) {
				return true;
			} else {
				return false;
			}
		}

		bool IInstrumentManagerView.GetAutoConfigCheckIDNResult() {
			return m_settingDialog.AskBeforeIDNChecked;
		}

		bool IInstrumentManagerView.GetAutoConfigMultiDetectResult() {
			return m_settingDialog.MultiDevConfigChecked;
		}

		bool IInstrumentManagerView.GetControlVisibility() {
			return this.Visible;
		}

		void IInstrumentManagerView.UpdateIOConfig() {
		}

		void IInstrumentManagerView.ClearAll() {
			m_instrumentListTreeView.Nodes.Clear();
		}

		/// <summary>
		/// The parent decides the node type. A zero parent creates a root node, a root parent gets
		/// an interface child, and an interface parent gets an instrument child. Any other parent,
		/// such as an instrument, adds nothing and returns Zero. param is kept in Tag, and GetItem
		/// and GetSelectedItem cast it back to IntPtr, so every Tag must hold an IntPtr.
		/// </summary>
		IntPtr IInstrumentManagerView.InsertItem(string tvNodeName, IntPtr param, IntPtr hParent, int iImageIndex) {
			InstrumentManagerRootTreeNode node;

			if (hParent == IntPtr.Zero) {
				node = new InstrumentManagerRootTreeNode(tvNodeName, iImageIndex);
				node.Tag = param;
				m_instrumentListTreeView.Nodes.Add(node);
				// Expanding after every insertion keeps the whole tree open; BeforeCollapse also
				// stops the root from being collapsed.
				m_instrumentListTreeView.ExpandAll();

				m_isEmbedded = m_imService.RequestIsEmbeddedIO();
				// The returned node handle is only meaningful once the tree has a native window,
				// so Zero is returned when the tree has none.
				if (m_instrumentListTreeView.Handle == IntPtr.Zero) {
					return IntPtr.Zero;
				} else {
					return node.Handle;
				}
			} else {
				TreeNode parentNode = TreeNode.FromHandle(m_instrumentListTreeView, hParent);

				if (parentNode is InstrumentManagerInterfaceTreeNode) {
					InstrumentManagerInstrumentTreeNode childNode;
					childNode = new InstrumentManagerInstrumentTreeNode(tvNodeName, iImageIndex);
					childNode.Tag = param;
					parentNode.Nodes.Add(childNode);
					m_instrumentListTreeView.ExpandAll();

					return childNode.Handle;
				} else if (parentNode is InstrumentManagerRootTreeNode) {
					InstrumentManagerInterfaceTreeNode childNode;
					childNode = new InstrumentManagerInterfaceTreeNode(tvNodeName, iImageIndex);
					childNode.Tag = param;
					parentNode.Nodes.Add(childNode);
					m_instrumentListTreeView.ExpandAll();

					return childNode.Handle;
				}
			}

			return IntPtr.Zero;
		}

		/// <summary>
		/// A zero handle is ignored. Setting both image indexes keeps the icon the same when the
		/// node is selected. After each update the service is asked whether the configuration is
		/// now modified, and the restore button follows that answer.
		/// </summary>
		void IInstrumentManagerView.SetItem(string tvNodeName, IntPtr param, IntPtr hItem, 
											int iImageIndex) {

			if (hItem == IntPtr.Zero) {
				return;
			}

			TreeNode tNode = TreeNode.FromHandle(m_instrumentListTreeView, hItem);
			tNode.Text = tvNodeName;
			tNode.ImageIndex = iImageIndex;
			tNode.SelectedImageIndex = iImageIndex;

			m_isIOModified = m_imService.RequestIsIOModified();
			m_loadDefaultConfigButton.Enabled = m_isIOModified;
		}

		/// <summary>
		/// Together with GetNextSiblingItem this lets the service walk a node's children: it takes
		/// the first child, then the next sibling, until Zero comes back. Because the tree is
		/// sorted, the walk is in alphabetical order of node text.
		/// </summary>
		IntPtr IInstrumentManagerView.GetChildItem(IntPtr hParent) {
			if (hParent == IntPtr.Zero) {
				return IntPtr.Zero;
			}

			TreeNode parentNode = TreeNode.FromHandle(m_instrumentListTreeView, hParent);
			if (parentNode.Nodes.Count == 0) {
				return IntPtr.Zero;
			}
			return parentNode.FirstNode.Handle;
		}

		IntPtr IInstrumentManagerView.GetNextSiblingItem(IntPtr hItem) {
			if (hItem == IntPtr.Zero) {
				return IntPtr.Zero;
			}

			TreeNode tNode = TreeNode.FromHandle(m_instrumentListTreeView, hItem);
			if (tNode.NextNode == null) {
				return IntPtr.Zero;
			}
			return tNode.NextNode.Handle;
		}

		IntPtr IInstrumentManagerView.GetPrevSiblingItem(IntPtr hItem) {
			if (hItem == IntPtr.Zero) {
				return IntPtr.Zero;
			}

			TreeNode tNode = TreeNode.FromHandle(m_instrumentListTreeView, hItem);
			if (tNode.PrevNode == null) {
				return IntPtr.Zero;
			}
			return tNode.PrevNode.Handle;
		}

		IntPtr IInstrumentManagerView.GetParentItem(IntPtr hItem) {
			if (hItem == IntPtr.Zero) {
				return IntPtr.Zero;
			}

			TreeNode tNode = TreeNode.FromHandle(m_instrumentListTreeView, hItem);

			if (tNode.Parent == null) {
				return IntPtr.Zero;
			}
			return tNode.Parent.Handle;
		}

		/// <summary>
		/// The next sibling is captured before removal so that selection moves to it, or to the
		/// parent when the deleted node was the last child. For children A, B and C, deleting B
		/// selects C and deleting C selects the parent. The handle must name a node that has a
		/// parent, since the parent's Nodes collection is used for the removal.
		/// </summary>
		void IInstrumentManagerView.DeleteItem(IntPtr hItem) {
			if (hItem == IntPtr.Zero) {
				return;
			}

			TreeNode nodeToDelete = TreeNode.FromHandle(m_instrumentListTreeView, hItem);
			TreeNode nodeToDeleteParent = nodeToDelete.Parent;
			TreeNode nodeToSelect = nodeToDelete.NextNode;
			nodeToDeleteParent.Nodes.Remove(nodeToDelete);
			if (nodeToSelect == null) {
				m_instrumentListTreeView.SelectedNode = nodeToDeleteParent;
			} else {
				m_instrumentListTreeView.SelectedNode = nodeToSelect;
			}
		}

		void IInstrumentManagerView.SelectItem(IntPtr hItem) {
			if (hItem == IntPtr.Zero) {
				return;
			}

			TreeNode tNode = TreeNode.FromHandle(m_instrumentListTreeView, hItem);
			m_instrumentListTreeView.SelectedNode = tNode;
		}

		/// <summary>
		/// Fills the caller's object in place rather than creating one, and returns false only for
		/// a zero handle.
		/// </summary>
		bool IInstrumentManagerView.GetItem(IntPtr hItem, InstrumentManagerDataInfo dataInfo) {
			if (hItem == IntPtr.Zero) {
				return false;
			}

			TreeNode tNode = TreeNode.FromHandle(m_instrumentListTreeView, hItem);
			dataInfo.Parameter = (IntPtr) tNode.Tag;
			dataInfo.Name = tNode.Text;
			dataInfo.ImageIndex = tNode.ImageIndex;
			dataInfo.Handle = tNode.Handle;

			return true;
		}

		/// <summary>
		/// Returns null when nothing is selected; otherwise it returns a new snapshot of the
		/// selected node's text, image, Tag and handle.
		/// </summary>
		InstrumentManagerDataInfo IInstrumentManagerView.GetSelectedItem() {
			InstrumentManagerDataInfo dataInfo;
			TreeNode tNode;

			tNode = m_instrumentListTreeView.SelectedNode;
			if (tNode == null) {
				return null;
			}

			dataInfo = new InstrumentManagerDataInfo();
			dataInfo.Name = tNode.Text;
			dataInfo.ImageIndex = tNode.ImageIndex;
			dataInfo.Parameter = (IntPtr) tNode.Tag;
			dataInfo.Handle = tNode.Handle;

			return dataInfo;
		}

		/// <summary>
		/// btnEnum is cast to IMCreateType, and values with no case are ignored. Most cases update
		/// both the context menu item and the toolbar button so the two stay in step. Enabling
		/// NI-DAQ also makes it the default device type, but disabling it does not restore the
		/// previous default.
		/// </summary>
		void IInstrumentManagerView.EnableButton(int btnEnum, bool enable) {
			switch ((IMCreateType) btnEnum) {
				case IMCreateType.RefreshButton:
					m_configureDriversToolStripMenuItem.Enabled = enable;
					break;
				case IMCreateType.FindAllButton:
					m_findInstrumentToolStripButton.Enabled = enable;
					break;
				case IMCreateType.EditDeviceButton:
					m_propertiesOfInterface.Enabled = enable;
					break;
				case IMCreateType.PlugPlayButton:
					m_createPlugPlayDriverObjectMenu.Enabled = enable;
					m_createPlugPlayDriverObjectToolStripButton.Enabled = enable;
					break;
				case IMCreateType.PanelButton:
					m_createPanelDriverObjectMenu.Enabled = enable;
					m_createPanelDriverObjectToolStripButton.Enabled = enable;
					break;
				case IMCreateType.IviComButton:
					m_createIVIComObjectMenu.Enabled = enable;
					m_createIVICOMDriverObjectToolStripButton.Enabled = enable;
					break;
				case IMCreateType.ComponentButton:
					m_createComponentDriverObjectMenu.Enabled = enable;
					m_createComponentDriverObjectToolStripButton.Enabled = enable;
					break;
				case IMCreateType.DirectIOButton:
					m_createDirectIOObjectMenu.Enabled = enable;
					m_createDirectIOObjectToolStripButton.Enabled = enable;
					break;
				case IMCreateType.NiDaqButton:
					m_createNIDaqObjectMenu.Enabled = enable;
					m_createNIDAQDriverObjectToolStripButton.Enabled = enable;
					if (enable) {
						m_defaultCreateDeviceType = IMCreateDeviceType.NiDaqDevice;
					}
					break;
				case IMCreateType.LoadSampleButton:
					// In runtime mode the menu item stays disabled even when enable is requested,
					// while the toolbar button still follows enable.
					m_loadSampleMenu.Enabled = enable && !m_isRuntime;
					m_loadSampleToolStripButton.Enabled = enable;
					break;
				case IMCreateType.SaveButton:
					m_saveButton.Enabled = enable;
					break;
			}
		}

		/// <summary>
		/// Of the tagged items, only enabled create-device items are shown and all other tagged
		/// items are hidden; untagged items keep their visibility. The Closed handler later makes
		/// every item visible again.
		/// </summary>
		void IInstrumentManagerView.ShowIOContextMenu() {
			foreach (ToolStripItem item in m_contextMenuForInstrumentNode.Items) {
				if (item.Tag != null) {
					if (item.Tag.ToString() == Resources.InstrumentManager_CreateDeviceTag) {
						item.Visible = item.Enabled;
					} else {
						item.Visible = false;
					}
				}
			}
			m_contextMenuForInstrumentNode.Show(MousePosition);
		}

		bool IInstrumentManagerView.GetIOContextMenuIsClicked() {
			return m_isContextMenuOpened;
		}

		/// <summary>
		/// Prompts only when the configuration is modified and not embedded. Yes goes through the
		/// save button's click so saving follows the same path as a user click. No reloads the
		/// stored configuration and clears the modified state.
		/// </summary>
		void IInstrumentManagerView.SaveIOSettings() {
			if (m_isIOModified && !m_isEmbedded) {
				if (DialogResult.Yes == MessageBox.Show(Resources.InstrumentManager_SaveIOSettings,
									Resources.InstrumentManager_ToolWindowTitle,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Exclamation,
									MessageBoxDefaultButton.Button1)) {
					m_saveButton.PerformClick();
				} else {
					m_imService.RequestReloadIOConfig();
					m_loadDefaultConfigButton.Enabled = false;
					m_isIOModified = false;
				}
			}
		}

		void IInstrumentManagerView.RefreshTreeView() {
			m_imService.RequestPopulateTreeView();
		}

		/// <summary>
		/// Renders the tree to an image file and hands the file path back through the event
		/// arguments; the utility's resources are released once the path has been read.
		/// </summary>
		void IInstrumentManagerView.OnIOPrintRequested(InstrumentManagerPrintEventArgs e) {
			PrintTreeViewUtil printUtility = new PrintTreeViewUtil();
			printUtility.Initialize(m_instrumentListTreeView);
			e.FilePath = printUtility.GetImageFilePath();
			printUtility.ReleaseResources();
		}

		/// <summary>
		/// The integer fields of the event arguments are cast to the WinForms message box enums,
		/// and the button the user pressed goes back as an int.
		/// </summary>
		void IInstrumentManagerView.OnShowMessageBoxRequest(InstrumentPropertyMessageBoxEventArgs e) {
			e.Return = (int) MessageBox.Show(e.Message,  e.Title, 
									(MessageBoxButtons) e.Button, 
									(MessageBoxIcon) e.Icon,
									(MessageBoxDefaultButton) e.DefaultButton);

		}
		#endregion IIMView Interface

		#region Private Methods		
		private void FindInstrumentInternal() {
			m_imService.RequestRefreshDevice();
		}

		/// <summary>
		/// Acts only on an instrument node. The format receives the instrument name and a newline
		/// character as its two arguments. RequestDeleteInstrument is given no node; the selection
		/// has already been reported to the service by AfterSelect through RequestSelectNodeChange.
		/// </summary>
		private void DeleteInstrumentRequest() {
			if (!(m_instrumentListTreeView.SelectedNode is InstrumentManagerInstrumentTreeNode)) {
				return;
			}

			InstrumentManagerInstrumentTreeNode node = m_instrumentListTreeView.SelectedNode as InstrumentManagerInstrumentTreeNode;
			string msg = string.Format(Resources.InstrumentManager_DeleteInstrumentMessage, node.InstrumentName, '\n');

			if (DialogResult.OK == MessageBox.Show(msg, Resources.InstrumentManager_ToolWindowTitle,
										MessageBoxButtons.OKCancel,
										MessageBoxIcon.Exclamation,
										MessageBoxDefaultButton.Button1)) {
				m_imService.RequestDeleteInstrument();
			}
		}

		/// <summary>
		/// When the selection is null or another node type, the menu currently attached stays as it
		/// is.
		/// </summary>
		private void AssignContextMenu() {
			if (m_instrumentListTreeView.SelectedNode is InstrumentManagerInstrumentTreeNode) {
				m_instrumentListTreeView.ContextMenuStrip = m_contextMenuForInstrumentNode;
			} else if (m_instrumentListTreeView.SelectedNode is InstrumentManagerInterfaceTreeNode) {
				m_instrumentListTreeView.ContextMenuStrip = m_contextMenuForInterfaceNode;
			} else if (m_instrumentListTreeView.SelectedNode is InstrumentManagerRootTreeNode) {
				m_instrumentListTreeView.ContextMenuStrip = m_contextMenuForRootNode;
			}
		}
		#endregion Private Methods

		#region Event Handlers
		/// <summary>
		/// Each create handler records its type as the new default, sends the type to the service
		/// as an int and clears the drag flag.
		/// </summary>
		private void m_createDirectIOObjectMenu_Click(object sender, EventArgs e) {
			m_defaultCreateDeviceType = IMCreateDeviceType.DirectIODevice;
			m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.DirectIODevice));
			this.m_isContextMenuOpened = false;
		}

		private void m_createPlugPlayDriverObjectMenu_Click(object sender, EventArgs e) {
			m_defaultCreateDeviceType = IMCreateDeviceType.VxiPnpDevice;
			m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.VxiPnpDevice));
			this.m_isContextMenuOpened = false;
		}

		private void m_createNIDaqObjectMenu_Click(object sender, EventArgs e)	{
			m_defaultCreateDeviceType = IMCreateDeviceType.NiDaqDevice;
			m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.NiDaqDevice));
			this.m_isContextMenuOpened = false;
		}

		private void m_createIVIComObjectMenu_Click(object sender, EventArgs e) {
			m_defaultCreateDeviceType = IMCreateDeviceType.IviComDevice;
			m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.IviComDevice));
			this.m_isContextMenuOpened = false;
		}

		private void m_createPanelDriverObjectMenu_Click(object sender, EventArgs e) {
			m_defaultCreateDeviceType = IMCreateDeviceType.VeeIdDevice;
			m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.VeeIdDevice));
			this.m_isContextMenuOpened = false;
		}

		private void m_createComponentDriverObjectMenu_Click(object sender, EventArgs e) {
			m_defaultCreateDeviceType = IMCreateDeviceType.ComponentDevice;
			m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.ComponentDevice));
			this.m_isContextMenuOpened = false;
		}

		private void m_findInstrumentMenu_Click(object sender, EventArgs e) {
			this.FindInstrumentInternal();
		}

		private void m_addInstrumentButton_Click(object sender, EventArgs e) {
			m_imService.RequestAddInstrument();
		}

		private void m_saveButton_Click(object sender, EventArgs e) {
			m_imService.RequestSaveConfig();
		}

		private void m_propertiesMenu_Click(object sender, EventArgs e) {
			m_imService.RequestProperties();
		}

		private void m_addInstrumentManagerMenu_Click(object sender, EventArgs e) {
				m_imService.RequestAddInstrument();
		}

		private void m_removeInstrumentMenu_Click(object sender, EventArgs e) {
			this.DeleteInstrumentRequest();
		}

		/// <summary>
		/// The guard makes the root menu's find item respect the toolbar find button's enabled
		/// state.
		/// </summary>
		private void m_findInstrSplitButton_ButtonClick(object sender, EventArgs e) {
			if (m_findInstrumentToolStripButton.Enabled) {
				this.FindInstrumentInternal();
			}
		}

		private void m_settingsToolStripMenuItem_Click(object sender, EventArgs e) {
			m_imService.RequestOptionDialog();
		}

		/// <summary>
		/// Every case passes the same value it matched, so this creates a device of the current
		/// default type. A default outside the six listed types sends nothing.
		/// </summary>
		private void m_createIOSplitButton_ButtonClick(object sender, EventArgs e) {
			switch (m_defaultCreateDeviceType) {
				case IMCreateDeviceType.DirectIODevice:
					m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.DirectIODevice));
					break;
				case IMCreateDeviceType.VxiPnpDevice:
					m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.VxiPnpDevice));
					break;
				case IMCreateDeviceType.NiDaqDevice:
					m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.NiDaqDevice));
					break;
				case IMCreateDeviceType.IviComDevice:
					m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.IviComDevice));
					break;
				case IMCreateDeviceType.VeeIdDevice:
					m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.VeeIdDevice));
					break;
				case IMCreateDeviceType.ComponentDevice:
					m_imService.RequestCreateDevice(Convert.ToInt32(IMCreateDeviceType.ComponentDevice));
					break;
			}
		}

		private void m_propertiesOfInterface_Click(object sender, EventArgs e) {
			m_imService.RaiseIOInterfaceEditShowDialogEvent();
		}

		private void m_addInstrumentsMenu_Click(object sender, EventArgs e) {
			m_imService.RequestAddInstrument();
		}

		/// <summary>
		/// The image from Initialize is disposed only after Print has used it.
		/// </summary>
		private void m_printIOButton_Click(object sender, EventArgs e) {
			PrintTreeViewUtil printUtility = new PrintTreeViewUtil();
			TreeViewInfo tvInfo = printUtility.Initialize(m_instrumentListTreeView);
			printUtility.Print(Resources.InstrumentManager_PrintTitle, true);
			tvInfo.TreeViewImage.Dispose();
		}

		/// <summary>
		/// Renders the whole expanded tree into a bitmap, then draws the current time, the title
		/// and that bitmap on the page. The selection is cleared first so no highlight is printed,
		/// and it is restored in the finally block. An empty tree prints nothing.
		/// </summary>
		private void m_printDocument_PrintPage(object sender, PrintPageEventArgs e) {
			if (m_instrumentListTreeView.Nodes.Count == 0) {
				return;
			}
			IntPtr desktopHdc = IntPtr.Zero;
			IntPtr bitmapHandle = IntPtr.Zero;
			Image clientImage = null;
			Graphics imageGraphic = null;
			Graphics tempGraphic = null;
			Brush WhiteBrush = new SolidBrush(Color.White);
			Brush BlackBrush = new SolidBrush(Color.Black);
			TreeNode firstNode = null;
			TreeNode selectedNode = m_instrumentListTreeView.SelectedNode;
			BorderStyle oldBorderStyle = m_instrumentListTreeView.BorderStyle;
			DockStyle oldDockStyle = m_instrumentListTreeView.Dock;
			Size oldSize = m_instrumentListTreeView.Size;
			m_instrumentListTreeView.SelectedNode = null;

			m_instrumentListTreeView.ExpandAll();

			Cursor = Cursors.WaitCursor;
			tempGraphic = e.Graphics;

			firstNode = m_instrumentListTreeView.Nodes[0];
			firstNode.EnsureVisible();

			int treeWidth;
			int treeHeight;
			TreeNode lastNode;

			// Width is the largest node Right over all visible rows. Height is the sum of the row
			// heights plus one extra first-row height. For example, five rows of 16 pixels whose
			// widest Right is 120 give a 120 by 96 bitmap (16 + 64 + 16).
			treeWidth = firstNode.Bounds.Right;
			treeHeight = firstNode.Bounds.Height;

			for (lastNode = firstNode.NextVisibleNode; lastNode != null; lastNode = lastNode.NextVisibleNode) {
				treeHeight += lastNode.Bounds.Height;
				if (lastNode.Bounds.Right > treeWidth) {
					treeWidth = lastNode.Bounds.Right;
				}
			}
			treeHeight += firstNode.Bounds.Height;

			// Ok, now that we know the dimensions of the tree, set all appropriate things to it.
			m_instrumentListTreeView.BorderStyle = BorderStyle.None;
			// The tree is undocked and resized to the measured size so that its client area covers
			// every node while it paints.
			m_instrumentListTreeView.Dock = DockStyle.None;
			m_instrumentListTreeView.Size = new Size(treeWidth, treeHeight);
			try {
				// The desktop device context serves only as the source for a compatible bitmap of
				// the measured size.
				desktopHdc = Win32NativeMethods.GetDC(IntPtr.Zero);
				bitmapHandle = Win32NativeMethods.CreateCompatibleBitmap(desktopHdc, treeWidth, treeHeight);
				clientImage = Image.FromHbitmap(bitmapHandle);
				imageGraphic = Graphics.FromImage(clientImage);
				imageGraphic.FillRectangle(WhiteBrush, new Rectangle(0, 0, treeWidth, treeHeight));
				IntPtr imageHdc = imageGraphic.GetHdc();
				// The tree window is asked through SendMessage to paint into the image's device
				// context. The HDC is released before the Graphics object draws again, as GetHdc
				// and ReleaseHdc require.
				Win32NativeMethods.SendMessage(m_instrumentListTreeView.Handle, 0x0318, imageHdc, (IntPtr) 0x16);
				imageGraphic.ReleaseHdc(imageHdc);
				Win32NativeMethods.ReleaseDC(IntPtr.Zero, desktopHdc);
				imageGraphic.DrawImage(clientImage, new Point(18, 0));
				// Page layout: the timestamp at the top left, the title 24 units below it, and the
				// tree image at offset (12, 46).
				tempGraphic.DrawString(DateTime.Now.ToString(),
							new Font(Resources.InstrumentManager_PrintFontType, 14),
							BlackBrush,
							new PointF(0, 0));
				tempGraphic.DrawString(Resources.InstrumentManager_PrintTitle,
							new Font(Resources.InstrumentManager_PrintFontType, 12),
							BlackBrush,
							new PointF(0, 24));
				tempGraphic.DrawImageUnscaled(clientImage, 12, 46);
			} finally {
				WhiteBrush.Dispose();
				BlackBrush.Dispose();
				clientImage.Dispose();
				imageGraphic.Dispose();
				m_instrumentListTreeView.SelectedNode = selectedNode;
				m_instrumentListTreeView.BorderStyle = oldBorderStyle;
				m_instrumentListTreeView.Dock = oldDockStyle;
				m_instrumentListTreeView.Size = oldSize;
				Cursor = Cursors.Arrow;
			}
		}

		private void m_helpIMButton_Click(object sender, EventArgs e) {
			m_imService.RequestHelp();
		}

		private void m_loadSampleMenu_Click(object sender, EventArgs e) {
			m_imService.RequestLoadSample();
		}

		/// <summary>
		/// The configure-drivers item sends the same refresh request as find instruments.
		/// </summary>
		private void m_configDriversMenu_Click(object sender, EventArgs e) {
			m_imService.RequestRefreshDevice();
		}

		private void m_findInstrumentToolStripButton_Click(object sender, System.EventArgs e) {
			this.FindInstrumentInternal();
		}

		/// <summary>
		/// Clears the drag flag and makes every item visible again, undoing the hiding done by
		/// ShowIOContextMenu and the Opening handler.
		/// </summary>
		private void m_contextMenuForInstrumentNode_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
			this.m_isContextMenuOpened = false;
			foreach (ToolStripItem item in this.m_contextMenuForInstrumentNode.Items) {
				item.Visible = true;
			}
		}

		/// <summary>
		/// In detail view, create-device items show only when enabled. Otherwise they are hidden,
		/// along with separator 8. Untagged items are hidden only while the drag flag is set, so a
		/// menu opened from a drag lists only create items.
		/// </summary>
		private void m_contextMenuForInstrumentNode_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			foreach (ToolStripItem item in this.m_contextMenuForInstrumentNode.Items) {
				if (item.Tag != null) {
					if (VeerunNativeMethods.isDetailView()) {
						if (item.Tag.ToString() == Resources.InstrumentManager_CreateDeviceTag) {
							item.Visible = item.Enabled;
						}
					} else {
						if (item.Tag.ToString() == Resources.InstrumentManager_CreateDeviceTag) {
							item.Visible = false;
						}
						toolStripSeparator8.Visible = false;
					}
				} else if (m_isContextMenuOpened) {
					item.Visible = false;
				}
			}
		}

		/// <summary>
		/// The default button is No. An embedded configuration is replaced from the temporary copy,
		/// any other from the stored file, and the modified state is then cleared.
		/// </summary>
		private void m_loadDefaultConfigButton_Click(object sender, System.EventArgs e) {
			if (DialogResult.Yes == MessageBox.Show(Resources.InstrumentManager_DiscardIOSettings,
											Resources.InstrumentManager_ToolWindowTitle,
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Exclamation,
											MessageBoxDefaultButton.Button2)) {
				if (m_isEmbedded) {
					m_imService.RequestLoadTempIOConfig();
				} else {
					m_imService.RequestReloadIOConfig();
				}
				m_loadDefaultConfigButton.Enabled = false;
				m_isIOModified = false;
			}
		}

		/// <summary>
		/// Subscribes to the parent's ParentChanged each time this control gets a non-null parent,
		/// so that changes further up the hierarchy can be followed.
		/// </summary>
		private void InstrumentManagerControl_ParentChanged(object sender, EventArgs e) {
			if (this.Parent != null) {
				this.Parent.ParentChanged += new EventHandler(Parent_ParentChanged);
			}
		}

		/// <summary>
		/// Once a grandparent exists, the tool strip is rebuilt and the grandparent's dock changes
		/// are followed as well.
		/// </summary>
		private void Parent_ParentChanged(object sender, EventArgs e) {
			if (this.Parent != null && this.Parent.Parent != null) {
				RecreateToolStrip();
				this.Parent.Parent.DockChanged += new EventHandler(InstrumentManagerControl_DockChanged);
			}
		}

		private void InstrumentManagerControl_DockChanged(object sender, EventArgs e) {
			RecreateToolStrip();
		}

		public void RecreateToolStrip() {
		}

		/// <summary>
		/// Each MouseEnter handler clears all tooltips and sets only the hovered button's text, and
		/// it does so only when that button is enabled; a disabled button gets no tooltip.
		/// </summary>
		private void m_findInstrumentToolStripButton_MouseEnter(object sender, EventArgs e) {
			if (m_findInstrumentToolStripButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_findInstrumentToolStripButton,Resources.FindInstrumentButton_ToolTipText);
			}
		}

		private void m_loadSampleToolStripButton_MouseEnter(object sender, EventArgs e) {
			if (m_loadSampleToolStripButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_loadSampleToolStripButton, Resources.LoadSampleButton_ToolTipText);
			}
		}

		private void m_addInstrumentButton_MouseEnter(object sender, EventArgs e) {
			if (m_addInstrumentButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_addInstrumentButton, Resources.AddInstrumentButton_ToolTipText);
			}
		}

		private void m_instrumentPropertiesButton_MouseEnter(object sender, EventArgs e) {
			if (m_instrumentPropertiesButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_instrumentPropertiesButton, Resources.InstrumentPropertiesButton_ToolTipText);
			}
		}

		private void m_saveButton_MouseEnter(object sender, EventArgs e) {
			if (m_saveButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_saveButton, Resources.SaveButton_ToolTipText);
			}
		}

		private void m_printIOButton_MouseEnter(object sender, EventArgs e) {
			if (m_printIOButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_printIOButton, Resources.PrintIOButton_ToolTipText);
			}
		}

		private void m_loadDefaultConfigButton_MouseEnter(object sender, EventArgs e) {
			if (m_loadDefaultConfigButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_loadDefaultConfigButton, Resources.LoadDefaultConfigButton_ToolTipText);
			}
		}

		private void m_helpIMButton_MouseEnter(object sender, EventArgs e) {
			if (m_helpIMButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_helpIMButton, Resources.HelpIMButton_ToolTipText);
			}
		}

		private void m_createDirectIOObjectToolStripButton_MouseEnter(object sender, EventArgs e) {
			if (m_createDirectIOObjectToolStripButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_createDirectIOObjectToolStripButton, Resources.CreateDirectIOObjectButton_ToolTipText);
			}
		}

		private void m_createIVICOMDriverObjectToolStripButton_MouseEnter(object sender, EventArgs e) {
			if (m_createIVICOMDriverObjectToolStripButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_createIVICOMDriverObjectToolStripButton, Resources.CreateIVICOMDriverObjectButton_ToolTipText);
			}
		}

		private void m_createPlugPlayDriverObjectToolStripButton_MouseEnter(object sender, EventArgs e) {
			if (m_createPlugPlayDriverObjectToolStripButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_createPlugPlayDriverObjectToolStripButton, Resources.CreatePlugPlayDriverObjectButton_ToolTipText);
			}
		}

		private void m_createPanelDriverObjectToolStripButton_MouseEnter(object sender, EventArgs e) {
			if (m_createPanelDriverObjectToolStripButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_createPanelDriverObjectToolStripButton, Resources.CreatePanelDriverObjectButton_ToolTipText);
			}
		}

		private void m_createComponentDriverObjectToolStripButton_MouseEnter(object sender, EventArgs e) {
			if (m_createComponentDriverObjectToolStripButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_createComponentDriverObjectToolStripButton, Resources.CreateComponentDriverObjectButton_ToolTipText);
			}
		}

		private void m_createNIDAQDriverObjectToolStripButton_MouseEnter(object sender, EventArgs e) {
			if (m_createNIDAQDriverObjectToolStripButton.Enabled) {
				m_toolTip.RemoveAll();
				m_toolTip.SetToolTip(m_createNIDAQDriverObjectToolStripButton, Resources.CreateNIDAQDriverObjectButton_ToolTipText);
			}
		}

		/// <summary>
		/// Only a left double-click on an instrument node outside runtime creates an object. An
		/// instrument under the interface whose text matches the NI-DAQ resource gets an NI-DAQ
		/// object, and every other instrument gets a Direct I/O object. The No cursor is shown
		/// while the synchronous click runs.
		/// </summary>
		private void m_instrumentListTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				if (e.Node is InstrumentManagerInstrumentTreeNode) {
					if (m_isRuntime) {
						return;
					}
					this.Cursor = Cursors.No;
					if (e.Node.Parent.Text == Resources.InstrumentManager_NIDAQ) {
						m_createNIDaqObjectMenu.PerformClick();
					} else {
						m_createDirectIOObjectMenu.PerformClick();
					}
					this.Cursor = Cursors.Arrow;
				}
			}
		}

		/// <summary>
		/// Selecting the clicked node on any mouse button makes a right-click open the menu that
		/// fits that node.
		/// </summary>
		private void m_instrumentListTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
			m_instrumentListTreeView.SelectedNode = e.Node;
			AssignContextMenu();
		}

		/// <summary>
		/// Sets enabled states by node type. Only interface and instrument nodes report to the
		/// service, with Level + 1 giving 2 for an interface and 3 for an instrument. Load sample
		/// is enabled for an instrument unless its parent's text matches the NI-DAQ resource or
		/// runtime mode is on.
		/// </summary>
		private void m_instrumentListTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
			AssignContextMenu();
			bool isVisaDllLoadSuccessful = m_imService.RequestIsVisaDllLoadSuccessful();
			if (e.Node is InstrumentManagerRootTreeNode) {
				m_addInstrumentButton.Enabled = true;
				m_findInstrumentToolStripButton.Enabled = isVisaDllLoadSuccessful;
				m_findInstrumentsToolStripMenuItem.Enabled = isVisaDllLoadSuccessful;
				m_loadSampleToolStripButton.Enabled = false;
				m_instrumentPropertiesButton.Enabled = false;
			} else if (e.Node is InstrumentManagerInterfaceTreeNode) {
				m_propertiesMenu.Enabled = true;
				m_imService.RequestSelectNodeChange(e.Node.Level + 1, (IntPtr) e.Node.Tag, e.Node.Handle);
				m_findInterfaceInstrumentsToolStripMenuItem.Enabled = isVisaDllLoadSuccessful;
				m_loadSampleToolStripButton.Enabled = false;
				m_instrumentPropertiesButton.Enabled = false;
			} else if (e.Node is InstrumentManagerInstrumentTreeNode) {
				m_addInstrumentsMenu.Enabled = true;
				m_addInstrumentButton.Enabled = true;
				m_findInstrumentToolStripButton.Enabled = false;
				m_defaultCreateDeviceType = IMCreateDeviceType.DirectIODevice;
				m_createDirectIOObjectMenu.Enabled = true;
				m_createDirectIOObjectToolStripButton.Enabled = true;
				m_instrumentPropertiesButton.Enabled = true;
				m_imService.RequestSelectNodeChange(e.Node.Level + 1, (IntPtr) e.Node.Tag, e.Node.Handle);
				if (e.Node.Parent.Text != Resources.InstrumentManager_NIDAQ && !m_isRuntime) {
					m_loadSampleToolStripButton.Enabled = true;
				} else {
					m_loadSampleToolStripButton.Enabled = false;
				}
			}
			// Selecting anything other than an instrument disables every control in the tool
			// panel, separators included. Selecting an instrument leaves them as EnableButton last
			// set them.
			if (!(e.Node is InstrumentManagerInstrumentTreeNode)) {
				foreach (Control item in m_flowLayoutPanelTool.Controls) {
					item.Enabled = false;
				}
			}
			m_flowLayoutPanelTool.Visible = !m_isRuntime && m_flowLayoutPanelToolVisible;
		}

		/// <summary>
		/// Arrow keys reattach the context menu for the node reached by keyboard. Delete asks for
		/// confirmation, while Shift+Delete deletes at once. Ctrl+S calls the service directly,
		/// whatever the save button's state. Ctrl+F, Ctrl+P and F1 go through their buttons'
		/// clicks. Numpad multiply or the 8 key, with or without Shift, expands the tree.
		/// </summary>
		private void m_instrumentListTreeView_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
						e.KeyCode == Keys.Right) {
				AssignContextMenu();
			}

			if (m_instrumentListTreeView.SelectedNode is InstrumentManagerInstrumentTreeNode) {
				if (!e.Shift && e.KeyCode == Keys.Delete) {
					DeleteInstrumentRequest();
				}

				if (e.Shift && e.KeyCode == Keys.Delete) {
					m_imService.RequestDeleteInstrument();
				}
			}

			if (e.Control && e.KeyCode == Keys.S) {
				m_imService.RequestSaveConfig();
			}

			if (e.Control && e.KeyCode == Keys.F) {
				m_findInstrumentToolStripButton.PerformClick();
			}

			if (e.Control && e.KeyCode == Keys.P) {
				m_printIOButton.PerformClick();
			}

			if (e.KeyCode == Keys.F1) {
				m_helpIMButton.PerformClick();
			}

			if (e.KeyCode == Keys.Multiply || e.KeyCode == Keys.D8) {
				m_instrumentListTreeView.ExpandAll();
			}
		}

		/// <summary>
		/// Works only for an instrument node in detail view. It counts the enabled create-device
		/// items and stops at the second. Exactly one item is clicked directly. Zero items, or two
		/// or more, set the drag flag and start a drag through the service. For example, with only
		/// Direct I/O and IVI enabled the count reaches 2, the loop breaks and a drag starts.
		/// </summary>
		private void m_instrumentListTreeView_ItemDrag(object sender, ItemDragEventArgs e) {
			int menuItemCounter = 0;
			ToolStripItem childMenu = null;
			if (m_instrumentListTreeView.SelectedNode is InstrumentManagerInstrumentTreeNode && VeerunNativeMethods.isDetailView()) {
				foreach (ToolStripItem item in this.m_contextMenuForInstrumentNode.Items) {
					if (item.Tag != null && item.Tag.ToString() == Resources.InstrumentManager_CreateDeviceTag && item.Enabled) {
						menuItemCounter++;
						childMenu = item;
					}
					if (menuItemCounter > 1) {
						break;
					}
				}
				this.Cursor = Cursors.No;
				if (menuItemCounter == 1) {
					childMenu.PerformClick();
				} else {
					m_isContextMenuOpened = true;
					m_imService.RequestDoDragDrop();
				}
				this.Cursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Selects the node under the pointer for any mouse button before other mouse events run; a
		/// press on empty space keeps the current selection.
		/// </summary>
		private void m_instrumentListTreeView_MouseDown(object sender, MouseEventArgs e) {
			if (m_instrumentListTreeView.GetNodeAt(e.X, e.Y) != null) {
				m_instrumentListTreeView.SelectedNode = m_instrumentListTreeView.GetNodeAt(e.X, e.Y);
			}
		}

		private void m_instrumentListTreeView_MouseMove(object sender, MouseEventArgs e) {
		}

		/// <summary>
		/// The root node can never collapse, so the interface level always stays visible.
		/// </summary>
		private void m_instrumentListTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e) {
			if (e.Node is InstrumentManagerRootTreeNode) {
				e.Cancel = true;
			}
		}
		#endregion Event Handlers

		#region Component Designer generated code
		/// <summary>
		/// The components container holds the context menus, the image list and the tooltip; the
		/// base call disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout. The table puts the main toolbar in row 0, the tool panel in row 1
		/// and the tree in row 2. Create-device menu items carry Tag "CreateDevice", which
		/// ShowIOContextMenu, the Opening handler and ItemDrag compare with a resource string.
		/// Toolbar create buttons reuse the menu handlers, and both add-instrument menu items share
		/// m_addInstrumentsMenu_Click. Image list positions 0 to 6 are the indexes the service
		/// passes as iImageIndex.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstrumentManagerControl));
			this.m_instrumentListTreeView = new TreeView();
			this.m_contextMenuForInterfaceNode = new ContextMenuStrip(this.components);
			this.m_findInterfaceInstrumentsToolStripMenuItem = new ToolStripMenuItem();
			this.m_propertiesOfInterface = new ToolStripMenuItem();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this.m_addInstrumentsMenu = new ToolStripMenuItem();
			this.m_imImageList = new ImageList(this.components);
			this.m_contextMenuForInstrumentNode = new ContextMenuStrip(this.components);
			this.m_createDirectIOObjectMenu = new ToolStripMenuItem();
			this.m_createIVIComObjectMenu = new ToolStripMenuItem();
			this.m_createPlugPlayDriverObjectMenu = new ToolStripMenuItem();
			this.m_createPanelDriverObjectMenu = new ToolStripMenuItem();
			this.m_createComponentDriverObjectMenu = new ToolStripMenuItem();
			this.m_createNIDaqObjectMenu = new ToolStripMenuItem();
			this.toolStripSeparator8 = new ToolStripSeparator();
			this.m_addInstruments = new ToolStripMenuItem();
			this.m_configureDriversToolStripMenuItem = new ToolStripMenuItem();
			this.m_loadSampleMenu = new ToolStripMenuItem();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.m_removeInstrumentMenu = new ToolStripMenuItem();
			this.m_propertiesMenu = new ToolStripMenuItem();
			this.m_contextMenuForRootNode = new ContextMenuStrip(this.components);
			this.m_findInstrumentsToolStripMenuItem = new ToolStripMenuItem();
			this.m_settingsToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.m_addInstrFromRootNodeContextMenu = new ToolStripMenuItem();
			this.m_toolTip = new ToolTip(this.components);
			this.m_printDialog = new PrintDialog();
			this.m_printDocument = new PrintDocument();
			this.BottomToolStripPanel = new ToolStripPanel();
			this.TopToolStripPanel = new ToolStripPanel();
			this.RightToolStripPanel = new ToolStripPanel();
			this.LeftToolStripPanel = new ToolStripPanel();
			this.ContentPanel = new ToolStripContentPanel();
			this.m_tableLayoutPanel = new TableLayoutPanel();
			this.m_flowLayoutPanelMain = new FlowLayoutPanel();
			this.m_findInstrumentToolStripButton = new Button();
			this.m_loadSampleToolStripButton = new Button();
			this.m_addInstrumentButton = new Button();
			this.m_instrumentPropertiesButton = new Button();
			this.m_separator1 = new PictureBox();
			this.m_saveButton = new Button();
			this.m_printIOButton = new Button();
			this.m_separator2 = new PictureBox();
			this.m_loadDefaultConfigButton = new Button();
			this.m_helpIMButton = new Button();
			this.m_flowLayoutPanelTool = new FlowLayoutPanel();
			this.m_createDirectIOObjectToolStripButton = new Button();
			this.m_createIVICOMDriverObjectToolStripButton = new Button();
			this.m_createPlugPlayDriverObjectToolStripButton = new Button();
			this.m_separator3 = new PictureBox();
			this.m_createPanelDriverObjectToolStripButton = new Button();
			this.m_createComponentDriverObjectToolStripButton = new Button();
			this.m_separator4 = new PictureBox();
			this.m_createNIDAQDriverObjectToolStripButton = new Button();
			this.m_contextMenuForInterfaceNode.SuspendLayout();
			this.m_contextMenuForInstrumentNode.SuspendLayout();
			this.m_contextMenuForRootNode.SuspendLayout();
			this.m_tableLayoutPanel.SuspendLayout();
			this.m_flowLayoutPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.m_separator1)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.m_separator2)).BeginInit();
			this.m_flowLayoutPanelTool.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.m_separator3)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.m_separator4)).BeginInit();
			this.SuspendLayout();
			// 
			// m_instrumentListTreeView
			// 
			this.m_instrumentListTreeView.AllowDrop = true;
			this.m_instrumentListTreeView.ContextMenuStrip = this.m_contextMenuForInterfaceNode;
			resources.ApplyResources(this.m_instrumentListTreeView, "m_instrumentListTreeView");
			this.m_instrumentListTreeView.HideSelection = false;
			this.m_instrumentListTreeView.ImageList = this.m_imImageList;
			this.m_instrumentListTreeView.Name = "m_instrumentListTreeView";
			this.m_instrumentListTreeView.ShowRootLines = false;
			this.m_instrumentListTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.m_instrumentListTreeView_NodeMouseDoubleClick);
			this.m_instrumentListTreeView.BeforeCollapse += new TreeViewCancelEventHandler(this.m_instrumentListTreeView_BeforeCollapse);
			this.m_instrumentListTreeView.AfterSelect += new TreeViewEventHandler(this.m_instrumentListTreeView_AfterSelect);
			this.m_instrumentListTreeView.MouseMove += new MouseEventHandler(this.m_instrumentListTreeView_MouseMove);
			this.m_instrumentListTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.m_instrumentListTreeView_NodeMouseClick);
			this.m_instrumentListTreeView.KeyUp += new KeyEventHandler(this.m_instrumentListTreeView_KeyUp);
			this.m_instrumentListTreeView.ItemDrag += new ItemDragEventHandler(this.m_instrumentListTreeView_ItemDrag);
			this.m_instrumentListTreeView.MouseDown += new MouseEventHandler(this.m_instrumentListTreeView_MouseDown);
			// 
			// m_contextMenuForInterfaceNode
			// 
			this.m_contextMenuForInterfaceNode.Items.AddRange(new ToolStripItem[] {
				this.m_findInterfaceInstrumentsToolStripMenuItem,
				this.m_propertiesOfInterface,
				this.toolStripSeparator7,
				this.m_addInstrumentsMenu});
			this.m_contextMenuForInterfaceNode.Name = "m_contextMenuForInterfaceNode";
			resources.ApplyResources(this.m_contextMenuForInterfaceNode, "m_contextMenuForInterfaceNode");
			// 
			// m_findInterfaceInstrumentsToolStripMenuItem
			// 
			this.m_findInterfaceInstrumentsToolStripMenuItem.Image = Resources.IMFindInstruments;
			resources.ApplyResources(this.m_findInterfaceInstrumentsToolStripMenuItem, "m_findInterfaceInstrumentsToolStripMenuItem");
			this.m_findInterfaceInstrumentsToolStripMenuItem.Name = "m_findInterfaceInstrumentsToolStripMenuItem";
			this.m_findInterfaceInstrumentsToolStripMenuItem.Click += new EventHandler(this.m_findInstrumentMenu_Click);
			// 
			// m_propertiesOfInterface
			// 
			this.m_propertiesOfInterface.Image = Resources.bmpViewProperties;
			resources.ApplyResources(this.m_propertiesOfInterface, "m_propertiesOfInterface");
			this.m_propertiesOfInterface.Name = "m_propertiesOfInterface";
			this.m_propertiesOfInterface.Click += new EventHandler(this.m_propertiesOfInterface_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// m_addInstrumentsMenu
			// 
			this.m_addInstrumentsMenu.Image = Resources.IMAddInstrument;
			resources.ApplyResources(this.m_addInstrumentsMenu, "m_addInstrumentsMenu");
			this.m_addInstrumentsMenu.Name = "m_addInstrumentsMenu";
			this.m_addInstrumentsMenu.Click += new EventHandler(this.m_addInstrumentsMenu_Click);
			// 
			// m_imImageList
			// 
			this.m_imImageList.ImageStream = ((ImageListStreamer) (resources.GetObject("m_imImageList.ImageStream")));
			this.m_imImageList.TransparentColor = Color.Magenta;
			this.m_imImageList.Images.SetKeyName(0, "IMPendingInstr.bmp");
			this.m_imImageList.Images.SetKeyName(1, "IMVerifiedInstr.bmp");
			this.m_imImageList.Images.SetKeyName(2, "IMPendingInstr.bmp");
			this.m_imImageList.Images.SetKeyName(3, "computer.bmp");
			this.m_imImageList.Images.SetKeyName(4, "veeexpressdoc.bmp");
			this.m_imImageList.Images.SetKeyName(5, "veeprodoc.bmp");
			this.m_imImageList.Images.SetKeyName(6, "intf.bmp");
			// 
			// m_contextMenuForInstrumentNode
			// 
			this.m_contextMenuForInstrumentNode.Items.AddRange(new ToolStripItem[] {
				this.m_createDirectIOObjectMenu,
				this.m_createIVIComObjectMenu,
				this.m_createPlugPlayDriverObjectMenu,
				this.m_createPanelDriverObjectMenu,
				this.m_createComponentDriverObjectMenu,
				this.m_createNIDaqObjectMenu,
				this.toolStripSeparator8,
				this.m_addInstruments,
				this.m_configureDriversToolStripMenuItem,
				this.m_loadSampleMenu,
				this.toolStripSeparator5,
				this.m_removeInstrumentMenu,
				this.m_propertiesMenu});
			this.m_contextMenuForInstrumentNode.Name = "contextMenuForInstrumentNode";
			resources.ApplyResources(this.m_contextMenuForInstrumentNode, "m_contextMenuForInstrumentNode");
			this.m_contextMenuForInstrumentNode.Closed += new ToolStripDropDownClosedEventHandler(this.m_contextMenuForInstrumentNode_Closed);
			this.m_contextMenuForInstrumentNode.Opening += new System.ComponentModel.CancelEventHandler(this.m_contextMenuForInstrumentNode_Opening);
			// 
			// m_createDirectIOObjectMenu
			// 
			this.m_createDirectIOObjectMenu.Image = Resources.IMCreateDIOObj;
			resources.ApplyResources(this.m_createDirectIOObjectMenu, "m_createDirectIOObjectMenu");
			this.m_createDirectIOObjectMenu.Name = "m_createDirectIOObjectMenu";
			this.m_createDirectIOObjectMenu.Tag = "CreateDevice";
			this.m_createDirectIOObjectMenu.Click += new EventHandler(this.m_createDirectIOObjectMenu_Click);
			// 
			// m_createIVIComObjectMenu
			// 
			this.m_createIVIComObjectMenu.Image = Resources.IMCreateIVIObj;
			resources.ApplyResources(this.m_createIVIComObjectMenu, "m_createIVIComObjectMenu");
			this.m_createIVIComObjectMenu.Name = "m_createIVIComObjectMenu";
			this.m_createIVIComObjectMenu.Tag = "CreateDevice";
			this.m_createIVIComObjectMenu.Click += new EventHandler(this.m_createIVIComObjectMenu_Click);
			// 
			// m_createPlugPlayDriverObjectMenu
			// 
			this.m_createPlugPlayDriverObjectMenu.Image = Resources.IMCreatePnPObj;
			resources.ApplyResources(this.m_createPlugPlayDriverObjectMenu, "m_createPlugPlayDriverObjectMenu");
			this.m_createPlugPlayDriverObjectMenu.Name = "m_createPlugPlayDriverObjectMenu";
			this.m_createPlugPlayDriverObjectMenu.Tag = "CreateDevice";
			this.m_createPlugPlayDriverObjectMenu.Click += new EventHandler(this.m_createPlugPlayDriverObjectMenu_Click);
			// 
			// m_createPanelDriverObjectMenu
			// 
			this.m_createPanelDriverObjectMenu.Image = Resources.IMCreatePanObj;
			resources.ApplyResources(this.m_createPanelDriverObjectMenu, "m_createPanelDriverObjectMenu");
			this.m_createPanelDriverObjectMenu.Name = "m_createPanelDriverObjectMenu";
			this.m_createPanelDriverObjectMenu.Tag = "CreateDevice";
			this.m_createPanelDriverObjectMenu.Click += new EventHandler(this.m_createPanelDriverObjectMenu_Click);
			// 
			// m_createComponentDriverObjectMenu
			// 
			this.m_createComponentDriverObjectMenu.Image = Resources.IMCreateCptObj;
			resources.ApplyResources(this.m_createComponentDriverObjectMenu, "m_createComponentDriverObjectMenu");
			this.m_createComponentDriverObjectMenu.Name = "m_createComponentDriverObjectMenu";
			this.m_createComponentDriverObjectMenu.Tag = "CreateDevice";
			this.m_createComponentDriverObjectMenu.Click += new EventHandler(this.m_createComponentDriverObjectMenu_Click);
			// 
			// m_createNIDaqObjectMenu
			// 
			this.m_createNIDaqObjectMenu.Image = Resources.IMCreateNIDObj;
			resources.ApplyResources(this.m_createNIDaqObjectMenu, "m_createNIDaqObjectMenu");
			this.m_createNIDaqObjectMenu.Name = "m_createNIDaqObjectMenu";
			this.m_createNIDaqObjectMenu.Tag = "CreateDevice";
			this.m_createNIDaqObjectMenu.Click += new EventHandler(this.m_createNIDaqObjectMenu_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// m_addInstruments
			// 
			this.m_addInstruments.Image = Resources.IMAddInstrument;
			resources.ApplyResources(this.m_addInstruments, "m_addInstruments");
			this.m_addInstruments.Name = "m_addInstruments";
			this.m_addInstruments.Click += new EventHandler(this.m_addInstrumentsMenu_Click);
			// 
			// m_configureDriversToolStripMenuItem
			// 
			this.m_configureDriversToolStripMenuItem.Name = "m_configureDriversToolStripMenuItem";
			resources.ApplyResources(this.m_configureDriversToolStripMenuItem, "m_configureDriversToolStripMenuItem");
			this.m_configureDriversToolStripMenuItem.Click += new EventHandler(this.m_configDriversMenu_Click);
			// 
			// m_loadSampleMenu
			// 
			resources.ApplyResources(this.m_loadSampleMenu, "m_loadSampleMenu");
			this.m_loadSampleMenu.Image = Resources.bmpIMLoadSample;
			this.m_loadSampleMenu.Name = "m_loadSampleMenu";
			this.m_loadSampleMenu.Click += new EventHandler(this.m_loadSampleMenu_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// m_removeInstrumentMenu
			// 
			this.m_removeInstrumentMenu.Image = Resources.IMDelInstrument;
			resources.ApplyResources(this.m_removeInstrumentMenu, "m_removeInstrumentMenu");
			this.m_removeInstrumentMenu.Name = "m_removeInstrumentMenu";
			this.m_removeInstrumentMenu.Click += new EventHandler(this.m_removeInstrumentMenu_Click);
			// 
			// m_propertiesMenu
			// 
			this.m_propertiesMenu.Image = Resources.bmpViewProperties;
			resources.ApplyResources(this.m_propertiesMenu, "m_propertiesMenu");
			this.m_propertiesMenu.Name = "m_propertiesMenu";
			this.m_propertiesMenu.Click += new EventHandler(this.m_propertiesMenu_Click);
			// 
			// m_contextMenuForRootNode
			// 
			this.m_contextMenuForRootNode.Items.AddRange(new ToolStripItem[] {
				this.m_findInstrumentsToolStripMenuItem,
				this.m_settingsToolStripMenuItem,
				this.toolStripSeparator1,
				this.m_addInstrFromRootNodeContextMenu});
			this.m_contextMenuForRootNode.Name = "m_contextMenuForRootNode";
			resources.ApplyResources(this.m_contextMenuForRootNode, "m_contextMenuForRootNode");
			// 
			// m_findInstrumentsToolStripMenuItem
			// 
			this.m_findInstrumentsToolStripMenuItem.Image = Resources.IMFindInstruments;
			resources.ApplyResources(this.m_findInstrumentsToolStripMenuItem, "m_findInstrumentsToolStripMenuItem");
			this.m_findInstrumentsToolStripMenuItem.Name = "m_findInstrumentsToolStripMenuItem";
			this.m_findInstrumentsToolStripMenuItem.Click += new EventHandler(this.m_findInstrSplitButton_ButtonClick);
			// 
			// m_settingsToolStripMenuItem
			// 
			this.m_settingsToolStripMenuItem.Image = Resources.bmpPreferences;
			resources.ApplyResources(this.m_settingsToolStripMenuItem, "m_settingsToolStripMenuItem");
			this.m_settingsToolStripMenuItem.Name = "m_settingsToolStripMenuItem";
			this.m_settingsToolStripMenuItem.Click += new EventHandler(this.m_settingsToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// m_addInstrFromRootNodeContextMenu
			// 
			this.m_addInstrFromRootNodeContextMenu.Image = Resources.IMAddInstrument;
			resources.ApplyResources(this.m_addInstrFromRootNodeContextMenu, "m_addInstrFromRootNodeContextMenu");
			this.m_addInstrFromRootNodeContextMenu.Name = "m_addInstrFromRootNodeContextMenu";
			this.m_addInstrFromRootNodeContextMenu.Click += new EventHandler(this.m_addInstrumentButton_Click);
			// 
			// m_printDialog
			// 
			this.m_printDialog.UseEXDialog = true;
			// 
			// m_printDocument
			// 
			this.m_printDocument.PrintPage += new PrintPageEventHandler(this.m_printDocument_PrintPage);
			// 
			// BottomToolStripPanel
			// 
			resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
			this.BottomToolStripPanel.Name = "BottomToolStripPanel";
			this.BottomToolStripPanel.Orientation = Orientation.Horizontal;
			this.BottomToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			// 
			// TopToolStripPanel
			// 
			resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
			this.TopToolStripPanel.Name = "TopToolStripPanel";
			this.TopToolStripPanel.Orientation = Orientation.Horizontal;
			this.TopToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			// 
			// RightToolStripPanel
			// 
			resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
			this.RightToolStripPanel.Name = "RightToolStripPanel";
			this.RightToolStripPanel.Orientation = Orientation.Horizontal;
			this.RightToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			// 
			// LeftToolStripPanel
			// 
			resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
			this.LeftToolStripPanel.Name = "LeftToolStripPanel";
			this.LeftToolStripPanel.Orientation = Orientation.Horizontal;
			this.LeftToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			// 
			// ContentPanel
			// 
			resources.ApplyResources(this.ContentPanel, "ContentPanel");
			// 
			// m_tableLayoutPanel
			// 
			resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
			this.m_tableLayoutPanel.Controls.Add(this.m_instrumentListTreeView, 0, 2);
			this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutPanelMain, 0, 0);
			this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutPanelTool, 0, 1);
			this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			// 
			// m_flowLayoutPanelMain
			// 
			this.m_flowLayoutPanelMain.Controls.Add(this.m_findInstrumentToolStripButton);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_loadSampleToolStripButton);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_addInstrumentButton);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_instrumentPropertiesButton);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_separator1);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_saveButton);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_printIOButton);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_separator2);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_loadDefaultConfigButton);
			this.m_flowLayoutPanelMain.Controls.Add(this.m_helpIMButton);
			resources.ApplyResources(this.m_flowLayoutPanelMain, "m_flowLayoutPanelMain");
			this.m_flowLayoutPanelMain.MaximumSize = new Size(0, 25);
			this.m_flowLayoutPanelMain.Name = "m_flowLayoutPanelMain";
			// 
			// m_findInstrumentToolStripButton
			// 
			this.m_findInstrumentToolStripButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_findInstrumentToolStripButton, "m_findInstrumentToolStripButton");
			this.m_findInstrumentToolStripButton.Image = Resources.pngIMFindInstruments;
			this.m_findInstrumentToolStripButton.Name = "m_findInstrumentToolStripButton";
			this.m_findInstrumentToolStripButton.UseVisualStyleBackColor = true;
			this.m_findInstrumentToolStripButton.Click += new EventHandler(this.m_findInstrumentMenu_Click);
			this.m_findInstrumentToolStripButton.MouseEnter += new EventHandler(this.m_findInstrumentToolStripButton_MouseEnter);
			// 
			// m_loadSampleToolStripButton
			// 
			this.m_loadSampleToolStripButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_loadSampleToolStripButton, "m_loadSampleToolStripButton");
			this.m_loadSampleToolStripButton.Image = Resources.pngIMLoadSample;
			this.m_loadSampleToolStripButton.Name = "m_loadSampleToolStripButton";
			this.m_loadSampleToolStripButton.UseVisualStyleBackColor = true;
			this.m_loadSampleToolStripButton.Click += new EventHandler(this.m_loadSampleMenu_Click);
			this.m_loadSampleToolStripButton.MouseEnter += new EventHandler(this.m_loadSampleToolStripButton_MouseEnter);
			// 
			// m_addInstrumentButton
			// 
			this.m_addInstrumentButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_addInstrumentButton, "m_addInstrumentButton");
			this.m_addInstrumentButton.Image = Resources.pngIMAddInstrument;
			this.m_addInstrumentButton.Name = "m_addInstrumentButton";
			this.m_addInstrumentButton.UseVisualStyleBackColor = true;
			this.m_addInstrumentButton.Click += new EventHandler(this.m_addInstrumentManagerMenu_Click);
			this.m_addInstrumentButton.MouseEnter += new EventHandler(this.m_addInstrumentButton_MouseEnter);
			// 
			// m_instrumentPropertiesButton
			// 
			this.m_instrumentPropertiesButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_instrumentPropertiesButton, "m_instrumentPropertiesButton");
			this.m_instrumentPropertiesButton.Image = Resources.pngViewProperties;
			this.m_instrumentPropertiesButton.Name = "m_instrumentPropertiesButton";
			this.m_instrumentPropertiesButton.UseVisualStyleBackColor = true;
			this.m_instrumentPropertiesButton.Click += new EventHandler(this.m_propertiesMenu_Click);
			this.m_instrumentPropertiesButton.MouseEnter += new EventHandler(this.m_instrumentPropertiesButton_MouseEnter);
			// 
			// m_separator1
			// 
			this.m_separator1.Image = Resources.bmpSeparator;
			resources.ApplyResources(this.m_separator1, "m_separator1");
			this.m_separator1.Name = "m_separator1";
			this.m_separator1.TabStop = false;
			// 
			// m_saveButton
			// 
			this.m_saveButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_saveButton, "m_saveButton");
			this.m_saveButton.Image = Resources.pngFileSave;
			this.m_saveButton.Name = "m_saveButton";
			this.m_saveButton.UseVisualStyleBackColor = true;
			this.m_saveButton.Click += new EventHandler(this.m_saveButton_Click);
			this.m_saveButton.MouseEnter += new EventHandler(this.m_saveButton_MouseEnter);
			// 
			// m_printIOButton
			// 
			this.m_printIOButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_printIOButton, "m_printIOButton");
			this.m_printIOButton.Image = Resources.pngFilePrintScreen;
			this.m_printIOButton.Name = "m_printIOButton";
			this.m_printIOButton.UseVisualStyleBackColor = true;
			this.m_printIOButton.Click += new EventHandler(this.m_printIOButton_Click);
			this.m_printIOButton.MouseEnter += new EventHandler(this.m_printIOButton_MouseEnter);
			// 
			// m_separator2
			// 
			this.m_separator2.Image = Resources.bmpSeparator;
			resources.ApplyResources(this.m_separator2, "m_separator2");
			this.m_separator2.Name = "m_separator2";
			this.m_separator2.TabStop = false;
			// 
			// m_loadDefaultConfigButton
			// 
			this.m_loadDefaultConfigButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_loadDefaultConfigButton, "m_loadDefaultConfigButton");
			this.m_loadDefaultConfigButton.Image = Resources.pngIMRestoreConfig;
			this.m_loadDefaultConfigButton.Name = "m_loadDefaultConfigButton";
			this.m_loadDefaultConfigButton.UseVisualStyleBackColor = true;
			this.m_loadDefaultConfigButton.Click += new EventHandler(this.m_loadDefaultConfigButton_Click);
			this.m_loadDefaultConfigButton.MouseEnter += new EventHandler(this.m_loadDefaultConfigButton_MouseEnter);
			// 
			// m_helpIMButton
			// 
			this.m_helpIMButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_helpIMButton, "m_helpIMButton");
			this.m_helpIMButton.Image = Resources.pngHelpContents;
			this.m_helpIMButton.Name = "m_helpIMButton";
			this.m_helpIMButton.UseVisualStyleBackColor = true;
			this.m_helpIMButton.Click += new EventHandler(this.m_helpIMButton_Click);
			this.m_helpIMButton.MouseEnter += new EventHandler(this.m_helpIMButton_MouseEnter);
			// 
			// m_flowLayoutPanelTool
			// 
			this.m_flowLayoutPanelTool.Controls.Add(this.m_createDirectIOObjectToolStripButton);
			this.m_flowLayoutPanelTool.Controls.Add(this.m_createIVICOMDriverObjectToolStripButton);
			this.m_flowLayoutPanelTool.Controls.Add(this.m_createPlugPlayDriverObjectToolStripButton);
			this.m_flowLayoutPanelTool.Controls.Add(this.m_separator3);
			this.m_flowLayoutPanelTool.Controls.Add(this.m_createPanelDriverObjectToolStripButton);
			this.m_flowLayoutPanelTool.Controls.Add(this.m_createComponentDriverObjectToolStripButton);
			this.m_flowLayoutPanelTool.Controls.Add(this.m_separator4);
			this.m_flowLayoutPanelTool.Controls.Add(this.m_createNIDAQDriverObjectToolStripButton);
			resources.ApplyResources(this.m_flowLayoutPanelTool, "m_flowLayoutPanelTool");
			this.m_flowLayoutPanelTool.MaximumSize = new Size(0, 25);
			this.m_flowLayoutPanelTool.Name = "m_flowLayoutPanelTool";
			// 
			// m_createDirectIOObjectToolStripButton
			// 
			this.m_createDirectIOObjectToolStripButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_createDirectIOObjectToolStripButton, "m_createDirectIOObjectToolStripButton");
			this.m_createDirectIOObjectToolStripButton.Image = Resources.pngIMCreateDIOObj;
			this.m_createDirectIOObjectToolStripButton.Name = "m_createDirectIOObjectToolStripButton";
			this.m_createDirectIOObjectToolStripButton.UseVisualStyleBackColor = true;
			this.m_createDirectIOObjectToolStripButton.Click += new EventHandler(this.m_createDirectIOObjectMenu_Click);
			this.m_createDirectIOObjectToolStripButton.MouseEnter += new EventHandler(this.m_createDirectIOObjectToolStripButton_MouseEnter);
			// 
			// m_createIVICOMDriverObjectToolStripButton
			// 
			this.m_createIVICOMDriverObjectToolStripButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_createIVICOMDriverObjectToolStripButton, "m_createIVICOMDriverObjectToolStripButton");
			this.m_createIVICOMDriverObjectToolStripButton.Image = Resources.pngIMCreateIVIObj;
			this.m_createIVICOMDriverObjectToolStripButton.Name = "m_createIVICOMDriverObjectToolStripButton";
			this.m_createIVICOMDriverObjectToolStripButton.UseVisualStyleBackColor = true;
			this.m_createIVICOMDriverObjectToolStripButton.Click += new EventHandler(this.m_createIVIComObjectMenu_Click);
			this.m_createIVICOMDriverObjectToolStripButton.MouseEnter += new EventHandler(this.m_createIVICOMDriverObjectToolStripButton_MouseEnter);
			// 
			// m_createPlugPlayDriverObjectToolStripButton
			// 
			this.m_createPlugPlayDriverObjectToolStripButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_createPlugPlayDriverObjectToolStripButton, "m_createPlugPlayDriverObjectToolStripButton");
			this.m_createPlugPlayDriverObjectToolStripButton.Image = Resources.pngIMCreatePnPObj;
			this.m_createPlugPlayDriverObjectToolStripButton.Name = "m_createPlugPlayDriverObjectToolStripButton";
			this.m_createPlugPlayDriverObjectToolStripButton.UseVisualStyleBackColor = true;
			this.m_createPlugPlayDriverObjectToolStripButton.Click += new EventHandler(this.m_createPlugPlayDriverObjectMenu_Click);
			this.m_createPlugPlayDriverObjectToolStripButton.MouseEnter += new EventHandler(this.m_createPlugPlayDriverObjectToolStripButton_MouseEnter);
			// 
			// m_separator3
			// 
			this.m_separator3.Image = Resources.bmpSeparator;
			resources.ApplyResources(this.m_separator3, "m_separator3");
			this.m_separator3.Name = "m_separator3";
			this.m_separator3.TabStop = false;
			// 
			// m_createPanelDriverObjectToolStripButton
			// 
			this.m_createPanelDriverObjectToolStripButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_createPanelDriverObjectToolStripButton, "m_createPanelDriverObjectToolStripButton");
			this.m_createPanelDriverObjectToolStripButton.Image = Resources.pngIMCreatePanObj;
			this.m_createPanelDriverObjectToolStripButton.Name = "m_createPanelDriverObjectToolStripButton";
			this.m_createPanelDriverObjectToolStripButton.UseVisualStyleBackColor = true;
			this.m_createPanelDriverObjectToolStripButton.Click += new EventHandler(this.m_createPanelDriverObjectMenu_Click);
			this.m_createPanelDriverObjectToolStripButton.MouseEnter += new EventHandler(this.m_createPanelDriverObjectToolStripButton_MouseEnter);
			// 
			// m_createComponentDriverObjectToolStripButton
			// 
			this.m_createComponentDriverObjectToolStripButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_createComponentDriverObjectToolStripButton, "m_createComponentDriverObjectToolStripButton");
			this.m_createComponentDriverObjectToolStripButton.Image = Resources.pngIMCreateCptObj;
			this.m_createComponentDriverObjectToolStripButton.Name = "m_createComponentDriverObjectToolStripButton";
			this.m_createComponentDriverObjectToolStripButton.UseVisualStyleBackColor = true;
			this.m_createComponentDriverObjectToolStripButton.Click += new EventHandler(this.m_createComponentDriverObjectMenu_Click);
			this.m_createComponentDriverObjectToolStripButton.MouseEnter += new EventHandler(this.m_createComponentDriverObjectToolStripButton_MouseEnter);
			// 
			// m_separator4
			// 
			this.m_separator4.Image = Resources.bmpSeparator;
			resources.ApplyResources(this.m_separator4, "m_separator4");
			this.m_separator4.Name = "m_separator4";
			this.m_separator4.TabStop = false;
			// 
			// m_createNIDAQDriverObjectToolStripButton
			// 
			this.m_createNIDAQDriverObjectToolStripButton.FlatAppearance.BorderColor = SystemColors.Control;
			resources.ApplyResources(this.m_createNIDAQDriverObjectToolStripButton, "m_createNIDAQDriverObjectToolStripButton");
			this.m_createNIDAQDriverObjectToolStripButton.Image = Resources.pngIMCreateNIDObj;
			this.m_createNIDAQDriverObjectToolStripButton.Name = "m_createNIDAQDriverObjectToolStripButton";
			this.m_createNIDAQDriverObjectToolStripButton.UseVisualStyleBackColor = true;
			this.m_createNIDAQDriverObjectToolStripButton.Click += new EventHandler(this.m_createNIDaqObjectMenu_Click);
			this.m_createNIDAQDriverObjectToolStripButton.MouseEnter += new EventHandler(this.m_createNIDAQDriverObjectToolStripButton_MouseEnter);
			// 
			// InstrumentManagerControl
			// 
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.m_tableLayoutPanel);
			this.Name = "InstrumentManagerControl";
			this.DockChanged += new EventHandler(this.InstrumentManagerControl_DockChanged);
			this.ParentChanged += new EventHandler(this.InstrumentManagerControl_ParentChanged);
			this.m_contextMenuForInterfaceNode.ResumeLayout(false);
			this.m_contextMenuForInstrumentNode.ResumeLayout(false);
			this.m_contextMenuForRootNode.ResumeLayout(false);
			this.m_tableLayoutPanel.ResumeLayout(false);
			this.m_flowLayoutPanelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.m_separator1)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.m_separator2)).EndInit();
			this.m_flowLayoutPanelTool.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.m_separator3)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.m_separator4)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
