/*
 * Adapts an Actipro bar button command to the ICommandButton interface so the IDE can drive it
 * through the object model. Clicks from the bar reach Execute, and the bar's state refresh reaches
 * the parameterless UpdateState. Both run the same pipeline: a cancellable pre event, then the
 * handler given to the constructor, then a post event. The explicit interface properties forward
 * to the Actipro base properties and raise PropertyChanged only when a value actually changes.
 * Links for this command are created as CommandLinkButton instances.
 */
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
	internal class CommandButton : BarButtonCommand, ICommandButton
	{
		/// <summary>
		/// ExecuteImpl invokes this as the command's action. It may be null, and Execute still
		/// raises Executing and Executed around the skipped step.
		/// </summary>
		private EventHandler m_executeHandler;
		/// <summary>
		/// UpdateStateImpl invokes this during each state refresh. It may be null, and
		/// UpdatingState and UpdatedState still fire around the skipped step.
		/// </summary>
		private EventHandler m_updateHandler;

		/// <summary>
		/// Creates a non-checkable command with no execute or update handler, so executing it only
		/// raises the events.
		/// </summary>
		internal CommandButton(string category, string name, string caption)
			: this(category, name, caption, false, null, null)
		{
		}

		internal CommandButton(string category, string name, string caption, bool checkable, EventHandler executeHandler,
			EventHandler updateHandler) : base(category, name, caption, -1)
		{
			this.Checkable = checkable;
			m_executeHandler = executeHandler;
			m_updateHandler = updateHandler;
		}

		#region Overridden Methods

		/// <summary>
		/// The bar calls this to refresh the command. The link argument is ignored, and the same
		/// pipeline runs as for a direct UpdateState call.
		/// </summary>
		public override void UpdateState(BarCommandLinkEventArgs e)
		{
			UpdateState();
		}

		/// <summary>
		/// The base click handling runs before the command's own Execute pipeline.
		/// </summary>
		protected override void OnClick(BarCommandLinkEventArgs e)
		{
			base.OnClick(e);

			Execute();
		}

		/// <summary>
		/// Creates a <see cref="BarCommandLink"/> instance to display this command.
		/// </summary>
		/// <returns>A <see cref="BarCommandLink"/> instance to display this command.</returns>
		public override BarCommandLink CreateCommandLink()
		{
			return new CommandLinkButton(this);
		}

		#endregion

		#region Button Checkable

		bool ICommandButton.Checkable
		{
			get 
			{
				return this.Checkable;
			}
			set 
			{
				if (this.Checkable != value)
				{
					this.Checkable = value;
					OnPropertyChanged("Checkable");
				}
			}
		}

		#endregion 
		#region Button Checked

		bool ICommandButton.Checked
		{
			get 
			{
				return this.Checked;
			}
			set 
			{
				if (this.Checked != value)
				{
					this.Checked = value;
					OnPropertyChanged("Checked");
				}
			}
		}
		#endregion

		#region Execution

		/// <summary>
		/// Executes the command.
		/// </summary>
		public virtual void Execute()
		{
			// A disabled command does nothing and raises no events, even when Execute is called
			// directly rather than through a click.
			if (this.Enabled == false)
				return;

			bool cancelled;
			// If an Executing subscriber leaves Cancel set, neither the handler nor Executed runs.
			PreExecute(out cancelled);
			if (cancelled == false)
			{
				ExecuteImpl();
				PostExecute();
			}
		}

		/// <summary>
		/// Occurs before the command is executed.
		/// </summary>
		public event CancelEventHandler Executing;

		private void PreExecute(out bool cancelled)
		{
			cancelled = false;
			CancelEventArgs e = new CancelEventArgs();
			// Copying the delegate to a local means an unsubscribe on another thread between the
			// null check and the call cannot cause a null invocation.
			CancelEventHandler handler = Executing;
			if (handler != null)
			{
				handler(this, e);
				// All subscribers share one CancelEventArgs, so the value of Cancel after the last
				// subscriber runs decides.
				cancelled = e.Cancel;
			}
		}

		private void ExecuteImpl()
		{
			if (m_executeHandler != null)
				m_executeHandler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs after the command is executed.
		/// </summary>
		public event EventHandler Executed;

		private void PostExecute()
		{
			EventHandler handler = Executed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		#endregion
		#region Command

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
				return FullName;
			}
		}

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
				// Only the first shortcut is reported; with no shortcuts the binding is Keys.None.
				if (KeyboardShortcuts.Count == 0)
					return Keys.None;
				else
					return KeyboardShortcuts[0].Key;
			}
			set
			{
				// Assigning the current value does nothing. For example, setting Ctrl+S when the
				// first shortcut is already Ctrl+S clears nothing and raises no event.
				if (((ICommand)this).KeyBinding != value)
				{
					// Any existing shortcuts are replaced by a single shortcut holding the new
					// key, created with Enabled set to false.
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
		public virtual void UpdateState()
		{
			bool cancelled;
			// Mirrors Execute except that there is no Enabled check, so a disabled command still
			// runs its update handler.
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
			CancelEventHandler handler = UpdatingState;
			if (handler != null)
			{
				handler(this, e);
				cancelled = e.Cancel;
			}
		}

		private void UpdateStateImpl()
		{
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

		/// <summary>
		/// Only the interface setters call this, after a real change. The name passed is the
		/// interface property name, so a caption change is reported as Caption rather than Text.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
