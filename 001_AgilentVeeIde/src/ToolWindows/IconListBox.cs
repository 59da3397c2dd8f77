using System.Windows.Forms;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// The function and object browser's function list: a list view whose items show an icon from
	/// the browser's image list beside their text.
	/// </summary>
	public class IconListBox : ListView
	{
	}
}
