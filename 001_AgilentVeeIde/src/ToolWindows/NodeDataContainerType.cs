namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// What a watch window node holds. Scope, the default, groups variables; the engine passes
	/// these numbers.
	/// </summary>
	public enum NodeDataContainerType
	{
		Scope,
		Simple,
		Array,
		Collection
	}
}
