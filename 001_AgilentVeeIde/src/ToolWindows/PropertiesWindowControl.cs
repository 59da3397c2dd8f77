namespace Agilent.Vee.Ide.ToolWindows {
	using System;
	using System.Collections.ObjectModel;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;

	using ActiproSoftware.UIStudio.Bar;

	using Agilent.Vee.Services;
	using Agilent.Vee.ObjectModel;
	using Agilent.Vee.Ide.Services;
	using Agilent.Vee.ObjectProperties;
	using Agilent.Vee.VeerunInterop;

	using Agilent.Vee.Ide.Properties;

	/// <summary>
	/// Shows the selected diagram objects in the property grid as VeePropertyProxy objects. The
	/// combo box above it mirrors the selection, with two placeholder entries for "none" and
	/// "multiple".
	/// </summary>
	public class PropertiesWindowControl : UserControl, IPropertyGridView {
		public event EventHandler ComboBoxDropDown;
		public event EventHandler ComboBoxSelectedIndexChanged;

		#region Constructor
		public PropertiesWindowControl() : base() {
			InitializeComponent();

			// Focus that lands on the user control is passed on to the grid, so keyboard input
			// reaches the properties.
			this.GotFocus += new EventHandler(PropertyGridControl_GotFocus);
		}
		#endregion // Constructor

		#region Private Methods
		private void PropertyGridControl_GotFocus(object sender, EventArgs e) {
			m_propertyGrid.Focus();
		}

		private void m_comboBox_DropDown(object sender, EventArgs e) {
			if (ComboBoxDropDown != null) {
				ComboBoxDropDown(sender, e);
			}
		}

		private void m_comboBox_SelectedIndexChanged(object sender, EventArgs e) {
			if (ComboBoxSelectedIndexChanged != null) {
				ComboBoxSelectedIndexChanged(sender, e);
			}
		}
		#endregion // Private Methods

		#region IPropertyGridView Members
		void IPropertyGridView.OnUpdatePropertyDescriptors() {
			object[] oldProxies = m_propertyGrid.SelectedObjects;
			int nOldLength = oldProxies.Length;
			// With nothing shown there is nothing to rebuild.
			if (nOldLength <= 0) {
				return;
			}

			// For each selected object, create a new proxy that wraps the existing object
			// so that the property grid recognizes the proxy as being changed and subsequently
			// refreshes itself.
			object[] newProxies = new object[nOldLength];
			// A slot whose old object is not a VeePropertyProxy stays null in the new array.
			for (int i = 0; i < nOldLength; i++) {
				VeePropertyProxy proxy = oldProxies[i] as VeePropertyProxy;
				if (proxy != null) {
					IntPtr pTarget = proxy.RealPropertyOwner;
					VeePropertyProxy newProxy = new VeePropertyProxy(pTarget);
					newProxies[i] = newProxy;
				}
			}

			// Repopulate the objects so that the property grid recognizes that the proxies have changed,
			m_propertyGrid.SelectedObjects = newProxies;
		}

		void IPropertyGridView.OnUpdateCarrierRClickContextProperty(PropertiesCarrierEventArgs e)
		{
            ReadOnlyCollection<IVeeSelectedItem> items = m_trackSelectionService.GetSelectedItems(SelectionType.Internal);
			int count = items.Count;
			// Every slot wraps the same carrier point. With three selected items the grid gets
			// three proxies of e.carrierPoint.
			object[] proxies = new object[count];
			for (int i = 0; i < count; i++)
			{
				VeePropertyProxy proxy = new VeePropertyProxy(e.carrierPoint);
				proxies[i] = proxy;
			}
			m_propertyGrid.SelectedObjects = proxies;

            // now update the comboBox
            ReadOnlyCollection<IVeeView> collection = m_trackSelectionService.GetSelectableVeeViews();
            m_comboBox.Items.Clear();
            foreach (IVeeView view in collection)
            {
                m_comboBox.Items.Add(view);
            }
            // select the only object we know about
            foreach (VeeView view in m_comboBox.Items)
            {
                if (view.Target == e.carrierPoint)
                {
                    m_comboBox.SelectedItem = view;
                    break;
                }
            }
		}

		void IPropertyGridView.OnShowContextProperty(PropertiesWindowContextEventArgs e) {
			IVeeView view = e.IContext.ContextWindow;
			if (view == null) {
				return;
			}

			// Only VeeView contexts are shown; any other context leaves the grid and combo as they
			// were.
			VeeView target = view as VeeView;
			if (target == null) {
				return;
			}

			// Show the appropriate proxy for the target.
			object[] proxies = new object[] { new VeePropertyProxy(target.Target) };
			m_propertyGrid.SelectedObjects = proxies;

			// Display the item in the comboBox
			m_comboBox.Items.Clear();
			m_comboBox.Items.Add(target);
			m_comboBox.SelectedItem = target;
		}

		void IPropertyGridView.OnSelectionChanged(SelectionChangedEventArgs e) {
			// NothingSelected comes from the presenter when a solution has opened or closed: the
			// grid then shows what is selected now.
			if (e.SelectionType != SelectionType.Internal && e.SelectionType != SelectionType.NothingSelected) {
				return;
			}

			// If the NoneSelected item is in the comboBox, then others
			// may not be, and this could accidentally undo the NoneSelected selection.
			if (m_refuseRecursion) {
				return;
			}

			ReadOnlyCollection<IVeeSelectedItem> SelectedItems = m_trackSelectionService.GetSelectedItems(SelectionType.Internal);
			int NumOfSelectedItems = SelectedItems.Count;
			object[] proxies = new object[NumOfSelectedItems];
			VeeView selectedThing = null;
			// Items of another type leave null slots. selectedThing ends as whatever the last
			// internal item was, but it is only used when exactly one item is selected.
			for (int i = 0; i < NumOfSelectedItems; i++) {
				IVeeSelectedItem item = SelectedItems[i];
				if (item.Type != SelectionType.Internal) {
					continue;
				}
				IVeeView view = item.VeeView;
				selectedThing = view as VeeView;
				if (selectedThing != null) {
					IntPtr target = selectedThing.Target;
					VeePropertyProxy proxy = new VeePropertyProxy(target);
					proxies[i] = proxy;
				}
			}
			m_propertyGrid.SelectedObjects = Array.FindAll<object>(proxies, delegate(object p) { return p != null; });

            // Now update what the comboBox displays.
            m_comboBox.Items.Clear();
            IVeeView comboChoice;
            // 0 items shows NoneSelected and 2 or more shows MultipleSelected. Exactly 1 shows
            // that view, or NoneSelected if it is not a VeeView. The combo then holds just this
            // one entry.
            if (NumOfSelectedItems <= 0)
            {
                comboChoice = NoneSelected;
            }
            else if(NumOfSelectedItems > 1)
            {
                comboChoice = MultipleSelected;
            }
            else if (selectedThing != null)
            {
              comboChoice = selectedThing;
            }
            else
            {
                comboChoice = NoneSelected;
            }
            m_comboBox.Items.Add(comboChoice);
            m_comboBox.SelectedItem = comboChoice;
        }

		void IPropertyGridView.OnSetFocusToDefaultProperty() {
			GridItem item = m_propertyGrid.SelectedGridItem;
			if (item != null) {
				item.Select();
			}
		}

		/// <summary>
		/// This handler sets SelectedItem itself and calls into native selection code, both of
		/// which raise events that come back here. m_refuseRecursion stops that re-entry.
		/// </summary>
		void IPropertyGridView.OnComboBoxSelectedIndexChanged(EventArgs e) {
			if (m_refuseRecursion) {
				return;
			}
			
			object oSelectedItem = m_comboBox.SelectedItem;
			// SelectedItem is null, for example after the combo was cleared. Setting NoneSelected
			// raises the event again, this time with a non-null item.
			if (oSelectedItem == null) {
				// The user may type something in the combo box and hit return.
				// We need to make sure something selected.
				if (!m_comboBox.Items.Contains(NoneSelected)) {	 // It could already be displayed
					m_comboBox.Items.Add(NoneSelected);
				}
				m_comboBox.SelectedItem = NoneSelected;
				return;		// We'll get called back since we changed the SelectedItem.
			}

			// Only change the selection if we're deliberately changing the dropdown.
			// Otherwise, while watching the selection changing in the active VeeWindow
			// we are adding things to the end of the combobox.
			if (m_comboBox.Focused) {
				// The finally block resets the flag on every path, including the early return for
				// a non-IVeeView item.
				m_refuseRecursion = true;
				try {
					IVeeView chosenItem = oSelectedItem as IVeeView;
					if (chosenItem == null) {
						return;
					}

					// Handle the two special cases of NoneSelected and MultipleSelected as
					// special values in the sense that they aren't really IVeeView items.
					if (chosenItem == NoneSelected) {
						ITrackSelectionInternal trackSelectionInternal = m_trackSelectionService as ITrackSelectionInternal;
						if (trackSelectionInternal != null) {
							IntPtr pVeeWindowClient = trackSelectionInternal.GetActiveWindowClientView();
							VeerunNativeMethods.ctxUnSelectAll(pVeeWindowClient);
							// We know the answer, so why regenerate it by deselecting everything
							// and getting the resulting notification...
							m_propertyGrid.SelectedObjects = null;		// Deletes all the proxies.
							m_comboBox.SelectedItem = NoneSelected;
						}
					}
					else if (chosenItem != MultipleSelected) {
						// Now we are left with a real thing the user clicked on.  Only objects are
						// in this list to select.

						// First unselect everything in both the active VeeWindow
						// and the properties, then select the new thing.
                        VeeView clothesReallyPicked = chosenItem as VeeView;
						if (clothesReallyPicked != null) {
							IntPtr target = clothesReallyPicked.Target;
							ITrackSelectionInternal trackSelectionInternal = m_trackSelectionService as ITrackSelectionInternal;
							if (trackSelectionInternal != null) {
								IntPtr pVeeWindowClient = trackSelectionInternal.GetActiveWindowClientView();
                                VeerunNativeMethods.ctxUnSelectAll(pVeeWindowClient);

								// We do two things here: 
								//	1. send a notification to VB and
								//	2. update my own property grid.		
								// So we can't tell which notifications are coming from me, or from some other client.
								// Since I don't have a wrapper for unselect or select, or change current tab,
								// it just happens and I'm not informed of who initiated it.
								IntPtr iCarrier = trackSelectionInternal.GetActiveWindowContextCarrier();
								// The context carrier is only shown in the grid, not added to the
								// window selection. Any other object is first added to the
								// selection and then shown.
								if (iCarrier == target) {
									// Set it the proper way.
									object[] proxies = new object[] { new VeePropertyProxy(iCarrier) };
									m_propertyGrid.SelectedObjects = proxies;
								}
								else {
                                    VeerunNativeMethods.ctxAddSelection(pVeeWindowClient, target);

									// Just do it my own way, so I can see the notification
									object[] proxies = new object[] { new VeePropertyProxy(target) };
                                    m_propertyGrid.SelectedObjects = proxies;
								}
							}
						}
					}
				}
				finally {
					m_refuseRecursion = false;
				}
			}
		}

        void IPropertyGridView.OnComboBoxDropDown(EventArgs e)
        {
            ReadOnlyCollection<IVeeView> collection = m_trackSelectionService.GetSelectableVeeViews();
            m_comboBox.Items.Clear();
            foreach (IVeeView view in collection)
            {
                m_comboBox.Items.Add(view);
            }
            m_comboBox.Items.Add(NoneSelected);
            ReadOnlyCollection<IVeeSelectedItem> selectedItems = m_trackSelectionService.GetSelectedItems(SelectionType.Internal);
            int count = selectedItems.Count;
            if (count > 1)
            {
                m_comboBox.Items.Add(MultipleSelected);
            }
        }
		#endregion // IPropertyGridView Members

		#region Public Methods
		ITrackSelection IPropertyGridView.TrackSelection
		{
			set { m_trackSelectionService = value; }
		}
		#endregion

		#region Private Static Properties
		/// <summary>
		/// Created on first use and shared by every instance of this control. Code compares combo
		/// items against it by reference.
		/// </summary>
		private static IVeeView NoneSelected {
			get {
				if (m_noneSelectedObject == null) {
					m_noneSelectedObject = new FakeVeeObjectInDropDown(
						Properties.Resources.PropToolWindow_NoneSelectedString);
				}
				return m_noneSelectedObject;
			}
		}
		
		private static IVeeView MultipleSelected {
			get {
				if (m_multipleSelectedObject == null) {
					m_multipleSelectedObject = new FakeVeeObjectInDropDown(
						Properties.Resources.PropToolWindow_MultipleSelectedString);
				}
				return m_multipleSelectedObject;
			}
		}
		#endregion //Private Static Properties

		#region Private Fields
		private ITrackSelection m_trackSelectionService = null;
		private bool m_refuseRecursion = false;
		private static IVeeView m_noneSelectedObject = null;
		private static IVeeView m_multipleSelectedObject = null;
		#endregion // Private Fields

		#region Component Designer Generated Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.m_comboBox = new System.Windows.Forms.ComboBox();
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // m_comboBox
            // 
            this.m_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Location = new System.Drawing.Point(0, 0);
            this.m_comboBox.Name = "m_comboBox";
            this.m_comboBox.Size = new System.Drawing.Size(238, 21);
            this.m_comboBox.Sorted = true;
            this.m_comboBox.TabIndex = 99;
            this.m_comboBox.SelectedIndexChanged += new System.EventHandler(this.m_comboBox_SelectedIndexChanged);
            this.m_comboBox.DropDown += new System.EventHandler(this.m_comboBox_DropDown);
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 21);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(238, 230);
            this.m_propertyGrid.TabIndex = 0;
            // 
            // PropertiesWindowControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_propertyGrid);
            this.Controls.Add(this.m_comboBox);
            this.Name = "PropertyGridControl";
            this.Size = new System.Drawing.Size(238, 251);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		private System.ComponentModel.IContainer components;
        private ComboBox m_comboBox;
        private PropertyGrid m_propertyGrid;
	}
	/// <summary>
	/// Placeholder combo entry around a zero pointer. Reading Target throws, so code must rule
	/// these entries out by reference before touching Target.
	/// </summary>
	internal class FakeVeeObjectInDropDown : Agilent.Vee.Services.VeeView, IVeeView {
		private string m_fullName;
		internal FakeVeeObjectInDropDown(string fullName) : base(new IntPtr()) {
			m_fullName = fullName;
		}
		string IVeeView.FullName {
			get { return m_fullName; }
		}

		public override IntPtr Target {
			get { throw new InvalidOperationException("Cannot ask for Target of a FakeVeeObjectInDropDown"); }
		}
	} // end class FakeVeeObjectInDropDown
} // end namespace
