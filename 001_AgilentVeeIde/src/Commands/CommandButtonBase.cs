using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Commands
{
	/// <summary>
	/// Base of the IDE's own button commands. A derived command sets the protected fields in its
	/// constructor, before the command collection wraps it for the bars; after that it changes
	/// its state through the properties, which tell the wrapper. It does its work in ExecuteCore
	/// and refreshes its state in UpdateStateCore.
	/// </summary>
	internal abstract class CommandButtonBase : ICommandButton
	{
		private readonly string m_category;
		private readonly string m_name;
		private string m_caption;
		private Keys m_keyBinding;
		private bool m_checked;

		/// <summary>The image shown on toolbars and menus.</summary>
		protected Image m_image;
		/// <summary>Whether the command shows a check mark.</summary>
		protected bool m_checkable;
		/// <summary>Whether the command can run.</summary>
		protected bool m_enabled;
		/// <summary>Whether the tool tip shows.</summary>
		protected bool m_toolTipEnabled;
		/// <summary>The tool tip text.</summary>
		protected string m_toolTipText;

		/// <summary>
		/// The full name is "Category.Name": everything before the last '.' is the category.
		/// The caption comes later, from the menu item that links the command.
		/// </summary>
		protected CommandButtonBase(string fullName)
		{
			int lastDot = fullName.LastIndexOf('.');
			m_category = lastDot < 0 ? String.Empty : fullName.Substring(0, lastDot);
			m_name = fullName.Substring(lastDot + 1);
		}

		/// <summary>Does the command's work; called by Execute when no handler cancels it.</summary>
		protected abstract void ExecuteCore();

		/// <summary>Refreshes the command's state; the base does nothing.</summary>
		protected virtual void UpdateStateCore()
		{
		}

		/// <summary>Gets the category, the part of the full name before its last '.'.</summary>
		public string Category
		{
			get { return m_category; }
		}

		/// <summary>Gets the name within the category.</summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>Gets "Category.Name".</summary>
		public string FullName
		{
			get { return m_category.Length == 0 ? m_name : m_category + "." + m_name; }
		}

		/// <summary>Gets or sets the caption.</summary>
		public string Caption
		{
			get { return m_caption; }
			set { SetField(ref m_caption, value, "Caption"); }
		}

		/// <summary>Gets or sets the tool tip text.</summary>
		public string ToolTipText
		{
			get { return m_toolTipText; }
			set { SetField(ref m_toolTipText, value, "ToolTipText"); }
		}

		/// <summary>Gets or sets whether the tool tip shows.</summary>
		public bool ToolTipEnabled
		{
			get { return m_toolTipEnabled; }
			set { SetField(ref m_toolTipEnabled, value, "ToolTipEnabled"); }
		}

		/// <summary>Gets or sets whether the command can run.</summary>
		public bool Enabled
		{
			get { return m_enabled; }
			set { SetField(ref m_enabled, value, "Enabled"); }
		}

		/// <summary>Gets or sets the image.</summary>
		public Image Image
		{
			get { return m_image; }
			set { SetField(ref m_image, value, "Image"); }
		}

		/// <summary>Gets or sets the keyboard shortcut.</summary>
		public Keys KeyBinding
		{
			get { return m_keyBinding; }
			set { SetField(ref m_keyBinding, value, "KeyBinding"); }
		}

		/// <summary>Gets or sets whether the command shows a check mark.</summary>
		public bool Checkable
		{
			get { return m_checkable; }
			set { SetField(ref m_checkable, value, "Checkable"); }
		}

		/// <summary>Gets or sets the check mark.</summary>
		public bool Checked
		{
			get { return m_checked; }
			set { SetField(ref m_checked, value, "Checked"); }
		}

		/// <summary>
		/// Runs ExecuteCore between Executing and Executed, unless the command is disabled or an
		/// Executing handler cancels it.
		/// </summary>
		public void Execute()
		{
			if (!m_enabled)
				return;

			CancelEventArgs e = new CancelEventArgs();
			CancelEventHandler executing = Executing;
			if (executing != null)
				executing(this, e);
			if (e.Cancel)
				return;

			ExecuteCore();

			EventHandler executed = Executed;
			if (executed != null)
				executed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Runs UpdateStateCore between UpdatingState and UpdatedState, unless an UpdatingState
		/// handler cancels it.
		/// </summary>
		public void UpdateState()
		{
			CancelEventArgs e = new CancelEventArgs();
			CancelEventHandler updating = UpdatingState;
			if (updating != null)
				updating(this, e);
			if (e.Cancel)
				return;

			UpdateStateCore();

			EventHandler updated = UpdatedState;
			if (updated != null)
				updated(this, EventArgs.Empty);
		}

		/// <summary>Occurs before the command runs; a handler can cancel it.</summary>
		public event CancelEventHandler Executing;

		/// <summary>Occurs after the command has run.</summary>
		public event EventHandler Executed;

		/// <summary>Occurs before the state is refreshed; a handler can cancel it.</summary>
		public event CancelEventHandler UpdatingState;

		/// <summary>Occurs after the state is refreshed.</summary>
		public event EventHandler UpdatedState;

		/// <summary>Occurs when a property changes, under the property's name.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		private void SetField<T>(ref T field, T value, string propertyName)
		{
			if (Equals(field, value))
				return;

			field = value;
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
