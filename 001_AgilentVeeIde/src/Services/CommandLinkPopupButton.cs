/*
 * Wraps an Actipro popup button link as an ICommandLinkPopupButton. Its child links are exposed
 * through a CommandLinkCollection, and Visible, BeginGroup and Command are forwarded to the base
 * link.
 */
using ActiproSoftware.UIStudio.Bar;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
	internal class CommandLinkPopupButton : BarPopupButtonLink, ICommandLinkPopupButton
	{
		private CommandLinkCollection m_commandLinks;

		/// <summary>
		/// Builds a new CommandCollection over the commands of the command's BarManager, so the
		/// command must already belong to a bar manager.
		/// </summary>
		public CommandLinkPopupButton(BarPopupButtonCommand barPopupButtonCommand)
			: this(barPopupButtonCommand, new CommandCollection(barPopupButtonCommand.BarManager.Commands))
		{
		}

		internal CommandLinkPopupButton(BarPopupButtonCommand barPopupButtonCommand, CommandCollection commands)
			: base(barPopupButtonCommand)
		{
			m_commandLinks = new CommandLinkCollection(this.CommandLinks, commands);
		}

		#region ICommandLinkPopupButton

		ICommandLinkCollection ICommandLinkPopupButton.CommandLinks
		{
			get { return m_commandLinks; }
		}

		#endregion
		#region ICommandLink

		bool ICommandLink.Visible
		{
			get 
			{
				return this.Visible;
			}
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
			get
			{
				return this.BeginAGroup;
			}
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
			// Throws InvalidCastException if the underlying command does not implement ICommand.
			get { return (ICommand)CommandCore; }
		}

		#endregion
	}
}
