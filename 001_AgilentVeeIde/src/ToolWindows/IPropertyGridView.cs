using System;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The properties window as PropertiesWindowPresenter sees it: an object selector above a
	/// property grid.
	/// </summary>
	internal interface IPropertyGridView
	{
		/// <summary>
		/// Raised when the object selector drops down.
		/// </summary>
		event EventHandler ComboBoxDropDown;

		/// <summary>
		/// Raised when another object is picked in the selector.
		/// </summary>
		event EventHandler ComboBoxSelectedIndexChanged;

		/// <summary>
		/// The selection service the view reads the selected objects from.
		/// </summary>
		ITrackSelection TrackSelection { set; }

		/// <summary>
		/// Rebuilds the grid's objects, as their properties have changed.
		/// </summary>
		void OnUpdatePropertyDescriptors();

		/// <summary>
		/// Shows the carriers of a right-click context.
		/// </summary>
		void OnUpdateCarrierRClickContextProperty(PropertiesCarrierEventArgs e);

		/// <summary>
		/// Shows a context's own properties.
		/// </summary>
		void OnShowContextProperty(PropertiesWindowContextEventArgs e);

		/// <summary>
		/// Shows the objects now selected.
		/// </summary>
		void OnSelectionChanged(SelectionChangedEventArgs e);

		/// <summary>
		/// Moves the focus to the default property.
		/// </summary>
		void OnSetFocusToDefaultProperty();

		/// <summary>
		/// Selects the object picked in the selector.
		/// </summary>
		void OnComboBoxSelectedIndexChanged(EventArgs e);

		/// <summary>
		/// Fills the selector before it drops down.
		/// </summary>
		void OnComboBoxDropDown(EventArgs e);
	}
}
