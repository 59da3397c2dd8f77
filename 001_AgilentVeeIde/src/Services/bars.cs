/*
 * Adapts Actipro bar expander-button commands and links to the IDE's own ICommand and ICommandLink
 * interfaces. CommandExpanderButton implements ICommand explicitly, mapping each property onto the
 * base command and raising PropertyChanged only when a setter actually changes the value. A state
 * refresh runs in order: UpdatingState, which can cancel it, then the update handler given to the
 * constructor, then UpdatedState. The bar's own UpdateState override feeds into this same
 * sequence. The command creates CommandLinkExpanderButton instances as its links, and each link
 * exposes its command back as ICommand.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ActiproSoftware.UIStudio.Bar;

using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Services
{
	internal class CommandExpanderButton : BarExpanderButtonCommand, ICommandExpanderButton
	{
		/// <summary>
		/// Supplied at construction and may be null, in which case the update step does nothing.
		/// </summary>
		private EventHandler m_updateHandler;
		
		internal CommandExpanderButton(string category, string name, string caption, EventHandler updateHandler) : base(category, name, caption, -1)
		{
			m_updateHandler = updateHandler;			
		}
		
		/// <summary>
		/// The bar's event arguments are ignored; bar-driven refreshes go through the same
		/// cancellable sequence as ICommand.UpdateState.
		/// </summary>
		public override void UpdateState(BarCommandLinkEventArgs e)
		{
			((ICommand)this).UpdateState();
		}

		public override BarCommandLink CreateCommandLink()
		{
			return new CommandLinkExpanderButton(this);
		}
		
		ICommandLinkCollection ICommandExpanderButton.CommandLinks
		{
			// Builds a new wrapper on every read, so two reads do not return the same object.
			get { return new CommandLinkCollection(this.CommandLinks, new CommandCollection(this.BarManager.Commands)); }
		}
		
		string ICommand.Category
		{
			get { return base.Category; }
		}
		
		string ICommand.Name
		{
			get { return base.Name; }
		}
		
		string ICommand.FullName
		{
			get { return this.FullName; }
		}
		
		string ICommand.Caption
		{
			get { return base.Text; }
			// Assigning an equal caption changes nothing and raises no PropertyChanged; the other
			// ICommand setters use the same guard.
			set
			{
				if (base.Text != value)
				{
					base.Text = value;
					OnPropertyChanged("Caption");
				}
			}
		}
		
		string ICommand.ToolTipText
		{
			get { return this.ToolTipText; }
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
			get { return base.ToolTipEnabled; }
			set
			{
				if (base.ToolTipEnabled != value)
				{
					base.ToolTipEnabled = value;
					OnPropertyChanged("ToolTipEnabled");
				}
			}
		}
		
		bool ICommand.Enabled
		{
			get { return base.Enabled; }
			set
			{
				if (base.Enabled != value)
				{
					base.Enabled = value;
					OnPropertyChanged("Enabled");
				}
			}
		}
		
		Image ICommand.Image
		{
			get { return base.Image; }
			set
			{
				if (base.Image != value)
				{
					base.Image = value;
					OnPropertyChanged("Image");
				}
			}
		}
		
		Keys ICommand.KeyBinding
		{
			get
			{
				// With no shortcut the binding reads as Keys.None, the same value the setter uses
				// to clear it.
				if (this.KeyboardShortcuts.Count == 0)
				{
					return Keys.None;
				}
				else
				{
					return this.KeyboardShortcuts[0].Key;
				}
			}
			set
			{
				// The list is rebuilt only when the binding changes.
				if (((ICommand)this).KeyBinding != value)
				{
					// Clearing first leaves at most one entry, so index 0 in the getter is the
					// shortcut just set.
					KeyboardShortcuts.Clear();
					if (value != Keys.None)
					{
						BarKeyboardShortcut shortcut = new BarKeyboardShortcut(null, Keys.None, value);
						shortcut.Enabled = false;
						KeyboardShortcuts.Add(shortcut);
					}
					OnPropertyChanged("KeyBinding");
				}
			}
		}
		
		void ICommand.UpdateState()
		{
			bool isCancelled;
			// All UpdatingState handlers share one CancelEventArgs, so cancelled holds Cancel as
			// the last handler left it; when that is true, neither the update handler nor
			// UpdatedState runs.
			PreUpdateState(out isCancelled);
			
			if (!isCancelled)
			{
				UpdateStateImpl();
				PostUpdateState();
			}			
		}

		private void PreUpdateState(out bool cancelled)
		{
			cancelled = false;
			CancelEventArgs e = new CancelEventArgs();
			if (UpdatingState != null)
			{
				UpdatingState(this, e);
				cancelled = e.Cancel;
			}
		}
		
		/// <summary>
		/// Virtual so a subclass can replace the default, which calls the constructor's handler
		/// with this command as sender.
		/// </summary>
		protected virtual void UpdateStateImpl()
		{
			if (m_updateHandler != null)
			{
				m_updateHandler(this, EventArgs.Empty);
			}
		}
		
		private void PostUpdateState()
		{
			if (UpdatedState != null)
			{
				UpdatedState(this, EventArgs.Empty);
			}
		}

		public event CancelEventHandler UpdatingState;
		public event EventHandler UpdatedState;
		public event PropertyChangedEventHandler PropertyChanged;
		
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

	public class CommandLinkExpanderButton : BarExpanderButtonLink, ICommandLinkExpanderButton
	{
		public CommandLinkExpanderButton(BarExpanderButtonCommand command) : base(command)
		{		
		}
		
		internal CommandLinkExpanderButton(string category, string name, string caption, bool enabled) : base(category, name, caption, -1, false, false)
		{
		}

		bool ICommandLink.Visible
		{
			get { return this.Visible; }
			// Writes only on change, like the command's setters, but raises no property
			// notification.
			set
			{
				if (this.Visible != value)
				{
					this.Visible = value;
				}
			}
		}

		bool ICommandLink.BeginGroup
		{
			get { return this.BeginAGroup; }
			set
			{
				if (this.BeginAGroup != value)
				{
					this.BeginAGroup = value;
				}
			}
		}
		
		ICommand ICommandLink.Command
		{
			// If the underlying command does not implement ICommand, this cast throws
			// InvalidCastException.
			get { return (ICommand)this.CommandCore; }
		}
	}
}
