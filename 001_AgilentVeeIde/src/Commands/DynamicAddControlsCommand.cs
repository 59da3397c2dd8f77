namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// An entry of a recently-used controls menu: adds its control to the panel through the
	/// engine selector it was given, with one or two arguments.
	/// </summary>
	internal class DynamicAddControlsCommand : RoutedObjcCommand
	{
		/// <summary>
		/// The command is named "category.controlName" and shows the control's name.
		/// </summary>
		internal DynamicAddControlsCommand(string category, string controlName, string toolTipText,
			string selectorName, string execArg, string execArg2)
			: base(category, controlName)
		{
			Caption = controlName;
			m_toolTipText = toolTipText;
			m_toolTipEnabled = toolTipText != null;
			m_enabled = true;
			ExecuteSelectorName = selectorName;
			Arg1 = execArg;
			Arg2 = execArg2;
		}
	}
}
