namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The icon of a watch window node: its index in WatchWindowInternal's image list, whose images
	/// are added in this order. The engine passes these numbers.
	/// </summary>
	public enum IconType
	{
		NodeGlobal,
		NodeLocal,
		NodeInput,
		NodeOutput,
		NodeAttribute,
		NodeStatic,
		NodeReadonly,
		NodeProperty,
		NodeNormal
	}
}
