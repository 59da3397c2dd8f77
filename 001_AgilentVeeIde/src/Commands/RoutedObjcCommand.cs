using System;
using System.Drawing;
using System.IO;
using System.Text;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// A menu or toolbar command that the engine carries out. Its selector goes to the first
	/// command target in the engine that answers it, with the argument when the selector ends
	/// in ':'. The engine is also asked whether the command is available (visibleWhen), checked
	/// (checkWhen) and how it is described (getDescFrom); with no target for its selector the
	/// command is disabled.
	/// </summary>
	internal class RoutedObjcCommand : CommandButtonBase
	{
		private const int c_maxDescriptionLength = 512;

		private string m_executeSelectorName;
		private string m_isVisibleWhenSelectorName;
		private string m_isCheckedWhenSelectorName;
		private string m_descriptionSelectorName;
		private string m_arg1;
		private string m_arg2;

		/// <summary>
		/// A command for a menu item: named by its [commandName] if given, else by the category
		/// and the name made from its label. An item without a selector is an error.
		/// </summary>
		internal RoutedObjcCommand(string category, MenuItemInfo menuItemInfo)
			: base(menuItemInfo.FullName != null ? menuItemInfo.FullName : category + "." + menuItemInfo.Name)
		{
			if (menuItemInfo.ExecSel == null)
			{
				throw new MenuParseException(string.Format("{0} ({1})",
					Properties.Resources.MenuParse_NoExecSelSpecified, FullName));
			}

			Caption = menuItemInfo.Text;
			KeyBinding = menuItemInfo.Shortcut;
			m_executeSelectorName = menuItemInfo.ExecSel;
			m_arg1 = menuItemInfo.ExecArg1;
			m_isVisibleWhenSelectorName = menuItemInfo.VisibleWhenSel;
			m_isCheckedWhenSelectorName = menuItemInfo.CheckedWhenSel;
			m_descriptionSelectorName = menuItemInfo.DescriptionSel;
			m_checkable = m_isCheckedWhenSelectorName != null;
			m_toolTipText = menuItemInfo.Description;
			m_toolTipEnabled = menuItemInfo.Description != null;
			m_enabled = true;
			if (menuItemInfo.ImageName != null)
			{
				Bitmap image = Properties.Resources.ResourceManager.GetObject(menuItemInfo.ImageName,
					Properties.Resources.Culture) as Bitmap;
				if (image != null)
					image.MakeTransparent(Color.Magenta);
				m_image = image;
			}
		}

		/// <summary>
		/// A command that its creator configures through the selector properties.
		/// </summary>
		internal RoutedObjcCommand(string category, string name)
			: base(category + "." + name)
		{
		}

		/// <summary>Gets or sets the selector that runs the command, e.g. "open:".</summary>
		public string ExecuteSelectorName
		{
			get { return m_executeSelectorName; }
			set { m_executeSelectorName = value; }
		}

		/// <summary>Gets or sets the selector that says whether the command is available.</summary>
		public string IsVisibleWhenSelectorName
		{
			get { return m_isVisibleWhenSelectorName; }
			set { m_isVisibleWhenSelectorName = value; }
		}

		/// <summary>Gets or sets the argument passed with a selector that ends in ':'.</summary>
		public string Arg1
		{
			get { return m_arg1; }
			set { m_arg1 = value; }
		}

		/// <summary>Gets or sets the second argument; when set both go with the selector.</summary>
		public string Arg2
		{
			get { return m_arg2; }
			set { m_arg2 = value; }
		}

		/// <summary>
		/// Sends the selector to its command target. A file to open or merge that no longer
		/// exists is reported as a caution instead.
		/// </summary>
		protected override void ExecuteCore()
		{
			if ((m_executeSelectorName == "open:" || m_executeSelectorName == "merge:") && !File.Exists(m_arg1))
			{
				VeerunNativeMethods.objectAddCautionInfo(m_arg1);
				VeerunNativeMethods.objectReportCaution(Properties.Resources.File_NotExists);
				return;
			}

			IntPtr selector;
			IntPtr receiver = FindReceiver(m_executeSelectorName, out selector);
			if (receiver == IntPtr.Zero)
				return;

			if (!m_executeSelectorName.EndsWith(":"))
				VeerunNativeMethods.ocmsgCallMethodWithParmsVoidReturningVoid(receiver, selector);
			else if (m_arg2 == null)
				VeerunNativeMethods.ocmsgCallMethodWithParmsStringReturningVoid(receiver, selector, m_arg1);
			else
				VeerunNativeMethods.ocmsgCallMethodWithTwoParmsStringReturningVoid(receiver, selector, m_arg1, m_arg2);
		}

		/// <summary>
		/// Enabled while a target answers the selector and the visibleWhen selector, if any,
		/// answers true; checked as the checkWhen selector answers; described by getDescFrom.
		/// </summary>
		protected override void UpdateStateCore()
		{
			IntPtr selector;
			bool enabled = FindReceiver(m_executeSelectorName, out selector) != IntPtr.Zero;
			if (enabled && m_isVisibleWhenSelectorName != null)
				enabled = AskEngine(m_isVisibleWhenSelectorName);
			Enabled = enabled;

			if (m_isCheckedWhenSelectorName != null)
				Checked = AskEngine(m_isCheckedWhenSelectorName);

			if (m_descriptionSelectorName != null)
			{
				IntPtr receiver = FindReceiver(m_descriptionSelectorName, out selector);
				if (receiver != IntPtr.Zero)
				{
					StringBuilder description = new StringBuilder(c_maxDescriptionLength);
					VeerunNativeMethods.ocmsgCallMethodWithParmsVoidReturningSharedCharPtr(receiver, selector,
						description, c_maxDescriptionLength);
					ToolTipText = description.ToString();
				}
			}
		}

		private static bool AskEngine(string selectorName)
		{
			IntPtr selector;
			IntPtr receiver = FindReceiver(selectorName, out selector);
			return receiver != IntPtr.Zero
				&& VeerunNativeMethods.ocmsgCallMethodWithParmsVoidReturningBool(receiver, selector);
		}

		private static IntPtr FindReceiver(string selectorName, out IntPtr selector)
		{
			selector = IntPtr.Zero;
			if (String.IsNullOrEmpty(selectorName))
				return IntPtr.Zero;

			selector = VeerunNativeMethods.ocmsgGetSelector(selectorName);
			return VeerunNativeMethods.ocmsgFindCmdTargetReceiverForSelector(selector);
		}
	}
}
