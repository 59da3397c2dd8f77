using System;
using System.ComponentModel;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.UIStudio;
using ActiproSoftware.UIStudio.Bar;
using Drawing = System.Drawing;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
	/// <summary>
	/// Popup counterpart of CommandButton. It has an update handler but no execute handler or
	/// Executing/Executed events.
	/// </summary>
	internal class CommandPopupButton : BarPopupButtonCommand, ICommandPopupButton
	{
		private EventHandler m_updateHandler;

		internal CommandPopupButton(string category, string name, string caption, EventHandler updateHandler)
			: base(category, name, caption, -1)
		{
			m_updateHandler = updateHandler;
		}

		#region Overridden Methods

		/// <summary>
		/// UpdateState is implemented explicitly for ICommand, so the bar refresh must go through a
		/// cast to reach it.
		/// </summary>
		public override void UpdateState(BarCommandLinkEventArgs e)
		{
			((ICommand)this).UpdateState();
		}

		/// <summary>
		/// Creates a <see cref="BarCommandLink"/> instance to display this command.
		/// </summary>
		/// <returns>A <see cref="BarCommandLink"/> instance to display this command.</returns>
		public override BarCommandLink CreateCommandLink()
		{
			return new CommandLinkPopupButton(this);
		}

		#endregion

		#region ICommand

		string ICommand.Category
		{
			get
			{
				return this.Category;
			}
		}

		string ICommand.Name
		{
			get
			{
				return this.Name;
			}
		}

		string ICommand.FullName
		{
			get
			{
				return this.FullName;
			}
		}

		/// <summary>
		/// The interface Caption maps to the bar Text, and notifications use the name "Caption".
		/// </summary>
		string ICommand.Caption
		{
			get
			{
				return this.Text;
			}
			set
			{
				if (this.Text != value)
				{
					this.Text = value;
					OnPropertyChanged("Caption");
				}
			}
		}

		string ICommand.ToolTipText
		{
			get
			{
				return this.ToolTipText;
			}
			set
			{
				if (this.ToolTipText != value)
				{
					this.ToolTipText = value;
					OnPropertyChanged("ToolTipText");
				}
			}
		}

		bool ICommand.ToolTipEnabled
		{
			get
			{
				return this.ToolTipEnabled;
			}
			set
			{
				if (this.ToolTipEnabled != value)
				{
					this.ToolTipEnabled = value;
					OnPropertyChanged("ToolTipEnabled");
				}
			}
		}

		bool ICommand.Enabled
		{
			get
			{
				return this.Enabled;
			}
			set
			{
				if (this.Enabled != value)
				{
					this.Enabled = value;
					OnPropertyChanged("Enabled");
				}
			}
		}

		Drawing.Image ICommand.Image
		{
			get
			{
				return this.Image;
			}
			set
			{
				if (this.Image != value)
				{
					this.Image = value;
					OnPropertyChanged("Image");
				}
			}
		}

		Keys ICommand.KeyBinding
		{
			get
			{
				// Only the first shortcut is reported. An empty list reads as Keys.None.
				if (KeyboardShortcuts.Count == 0)
					return Keys.None;
				else
					return KeyboardShortcuts[0].Key;
			}
			set
			{
				if (((ICommand)this).KeyBinding != value)
				{
					KeyboardShortcuts.Clear();
					BarKeyboardShortcut sc = new BarKeyboardShortcut(null
						, Keys.None, value);
					sc.Enabled = false;
					KeyboardShortcuts.Add(sc);
					OnPropertyChanged("KeyBinding");
				}
			}
		}

		#endregion

		#region Update State

		/// <summary>
		/// Updates the state of the command.
		/// </summary>
		void ICommand.UpdateState()
		{
			bool cancelled;
			// An UpdatingState handler that sets Cancel skips both UpdateStateImpl and
			// UpdatedState.
			PreUpdateState(out cancelled);
			if (cancelled == false)
			{
				UpdateStateImpl();
				PostUpdateState();
			}
		}

		/// <summary>
		/// Occurs before the state of the command is updated.
		/// </summary>
		public event CancelEventHandler UpdatingState;

		private void PreUpdateState(out bool cancelled)
		{
			cancelled = false;
			CancelEventArgs e = new CancelEventArgs();
			// Copying to a local keeps an unsubscribe between the null check and the call from
			// causing a null reference.
			CancelEventHandler handler = UpdatingState;
			if (handler != null)
			{
				handler(this, e);
				cancelled = e.Cancel;
			}
		}

		/// <summary>
		/// Handles the actual work of updating the state of the command.
		/// </summary>
		/// <remarks>
		/// This method MUST be called from derived classes even if the state hasn't
		/// been changed.  This is the method that calls the associated Update event.
		/// </remarks>
		protected virtual void UpdateStateImpl()
		{
			// An override that does not call this base method silently drops the handler passed to
			// the constructor.
			if (m_updateHandler != null)
				m_updateHandler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs after the state of the command is updated.
		/// </summary>
		public event EventHandler UpdatedState;

		private void PostUpdateState()
		{
			EventHandler handler = UpdatedState;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		#endregion

		#region Notification

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			// The name passed is the interface property name, not the base property name.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
