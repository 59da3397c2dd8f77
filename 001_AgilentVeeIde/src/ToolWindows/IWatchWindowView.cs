namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// Marks the controls that serve as a watch window's view; WatchWindowPresenter reaches them as
	/// VeeTreeGridView.
	/// </summary>
	internal interface IWatchWindowView
	{
	}
}
