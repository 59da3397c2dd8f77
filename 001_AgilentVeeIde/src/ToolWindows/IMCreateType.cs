namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The Instrument Manager buttons that the engine enables and disables by number
	/// (IInstrumentManagerView.EnableButton).
	/// </summary>
	public enum IMCreateType
	{
		RefreshButton,
		FindAllButton,
		EditDeviceButton,
		PlugPlayButton,
		PanelButton,
		IviComButton,
		ComponentButton,
		DirectIOButton,
		NiDaqButton,
		LoadSampleButton,
		SaveButton
	}

	/// <summary>
	/// The kinds of device object the Instrument Manager asks the engine to create, passed to it by
	/// number.
	/// </summary>
	public enum IMCreateDeviceType
	{
		DirectIODevice,
		VxiPnpDevice,
		NiDaqDevice,
		IviComDevice,
		VeeIdDevice,
		ComponentDevice
	}
}
