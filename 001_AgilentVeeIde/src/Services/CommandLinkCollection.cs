/*
 * Presents an Actipro BarCommandLinkCollection through the ICommandLinkCollection interface and
 * turns object-model commands into Actipro link objects on add and insert. The shared
 * CommandCollection resolves button commands that are not themselves Actipro commands. It is also
 * handed to every popup link, so nested collections resolve against the same command set. Lookups,
 * removal and counting pass straight to the wrapped Actipro collection, while enumeration yields
 * only the links that implement ICommandLink.
 */
using System;
using System.Collections.Generic;
using ActiproSoftware.UIStudio.Bar;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
	internal class CommandLinkCollection : ICommandLinkCollection
	{
		private CommandCollection m_commands;
		private BarCommandLinkCollection m_actiproCommandLinks;

		internal CommandLinkCollection(BarCommandLinkCollection actiproCommandLinks, CommandCollection commands)
		{
			m_actiproCommandLinks = actiproCommandLinks;
			m_commands = commands;
		}

		#region Methods

		/// <summary>
		/// When the command is already a BarButtonCommand it is wrapped directly. Otherwise the
		/// registered command with the same FullName is looked up and cast, which throws
		/// InvalidCastException if that entry is not a BarButtonCommand.
		/// </summary>
		private CommandLinkButton CreateCommandLinkButton(ICommandButton buttonCommand)
		{
			CommandLinkButton newLink = null;
			if (buttonCommand is BarButtonCommand)
				newLink = new CommandLinkButton(buttonCommand as BarButtonCommand);
			else
			{
				BarButtonCommand frameCommand = (BarButtonCommand)m_commands[buttonCommand.FullName];
				newLink = new CommandLinkButton(frameCommand);
			}
			return newLink;
		}

		#endregion
		#region ICommandLinkCollection

		public int Count
		{
			// Counts every link in the Actipro collection, including links the enumerator skips
			// because they do not implement ICommandLink.
			get { return m_actiproCommandLinks.Count; }
		}

		public bool Contains(string commandFullName)
		{
			// Null or empty names report false without querying the Actipro collection.
			if (string.IsNullOrEmpty(commandFullName) == true)
				return false;
			return m_actiproCommandLinks.Contains(commandFullName);
		}

		public int IndexOf(string commandFullName)
		{
			return m_actiproCommandLinks.IndexOf(commandFullName, true);
		}

		public void Remove(ICommandLink commandLink)
		{
			m_actiproCommandLinks.Remove(commandLink as BarCommandLink);
		}

		public void RemoveAt(int index)
		{
			if (index < 0 || index > m_actiproCommandLinks.Count)
				throw new ArgumentOutOfRangeException("index");
			m_actiproCommandLinks.RemoveAt(index);
		}

		public ICommandLink this[int index]
		{
			get
			{
				if (index < 0 || index > m_actiproCommandLinks.Count)
					throw new ArgumentOutOfRangeException("index");
				// Returns null when the link at that position does not implement ICommandLink.
				return m_actiproCommandLinks[index] as ICommandLink;
			}
		}

		public ICommandLink this[string commandFullName]
		{
			// As with the integer indexer, a link that does not implement ICommandLink comes back
			// as null.
			get { return m_actiproCommandLinks[commandFullName] as ICommandLink; }
		}

		public ICommandLink AddCommandLink(ICommand command)
		{
			if (command == null)
				throw new ArgumentNullException("command");

			// ICommandButton is tested first, so a command implementing both interfaces gets a
			// plain button link. Any command matching neither interface adds nothing and returns
			// null.
			if (command is ICommandButton)
			{
				return AddButtonCommandLink(command as ICommandButton);
			}
			else if (command is ICommandPopupButton)
			{
				return AddPopupButtonCommandLink(command as ICommandPopupButton);
			}
			else
				return null;
		}

		public ICommandLinkButton AddButtonCommandLink(ICommandButton buttonCommand)
		{
			if (buttonCommand == null)
				throw new ArgumentNullException("buttonCommand");

			CommandLinkButton theLink = CreateCommandLinkButton(buttonCommand);
			m_actiproCommandLinks.Add(theLink);
			return theLink;
		}

		public ICommandLinkPopupButton AddPopupButtonCommandLink(ICommandPopupButton popupButtonCommand)
		{
			if (popupButtonCommand == null)
				throw new ArgumentNullException("popupButtonCommand");

			// Passing the shared command collection lets the popup's own child links resolve
			// commands the same way this collection does.
			CommandLinkPopupButton theLink =
				new CommandLinkPopupButton(popupButtonCommand as BarPopupButtonCommand, m_commands);
			m_actiproCommandLinks.Add(theLink);
			return theLink;
		}

		public ICommandLinkExpanderButton AddExpanderButtonCommandLink(ICommandExpanderButton expanderButtonCommand)
		{
			if (expanderButtonCommand == null)
				throw new ArgumentNullException("expanderButtonCommand");

			CommandLinkExpanderButton theLink =
				new CommandLinkExpanderButton(expanderButtonCommand as BarExpanderButtonCommand);
			m_actiproCommandLinks.Add(theLink);
			return theLink;
		}

		public ICommandLink InsertCommandLink(int index, ICommand command)
		{
			if (command == null)
				throw new ArgumentNullException("command");

			if (command is ICommandButton)
			{
				// Uses the same dispatch order as AddCommandLink; the chosen insert method
				// validates the index.
				return InsertButtonCommandLink(index, command as ICommandButton);
			}
			else if (command is ICommandPopupButton)
			{
				return InsertPopupButtonCommandLink(index, command as ICommandPopupButton);
			}
			else
				return null;
		}

		public ICommandLinkButton InsertButtonCommandLink(int index, ICommandButton buttonCommand)
		{
			// An index equal to Count is accepted and appends at the end. The index is checked
			// before the command is tested for null.
			if (index < 0 || index > m_actiproCommandLinks.Count)
				throw new ArgumentOutOfRangeException("index");

			if (buttonCommand == null)
				throw new ArgumentNullException("buttonCommand");

			CommandLinkButton theLink = CreateCommandLinkButton(buttonCommand);
			m_actiproCommandLinks.Insert(index, theLink);
			return theLink;
		}

		public ICommandLinkPopupButton InsertPopupButtonCommandLink(int index, ICommandPopupButton popupButtonCommand)
		{
			if (index < 0 || index > m_actiproCommandLinks.Count)
				throw new ArgumentOutOfRangeException("index");

			if (popupButtonCommand == null)
				throw new ArgumentNullException("popupButtonCommand");

			CommandLinkPopupButton theLink =
				new CommandLinkPopupButton(popupButtonCommand as BarPopupButtonCommand, m_commands);
			m_actiproCommandLinks.Insert(index, theLink);
			return theLink;
		}

		public ICommandLinkExpanderButton InsertExpanderButtonCommandLink(int index,
			ICommandExpanderButton expanderButtonCommand)
		{
			if (index < 0 || index > m_actiproCommandLinks.Count)
				throw new ArgumentOutOfRangeException("index");

			if (expanderButtonCommand == null)
				throw new ArgumentNullException("expanderButtonCommand");

			CommandLinkExpanderButton theLink =
				new CommandLinkExpanderButton(expanderButtonCommand as BarExpanderButtonCommand);
			m_actiproCommandLinks.Insert(index, theLink);
			return theLink;
		}

		#endregion

		#region IEnumerable<ICommandLink> Members

		IEnumerator<ICommandLink> IEnumerable<ICommandLink>.GetEnumerator()
		{
			// Links that do not implement ICommandLink are skipped, so fewer items can be
			// enumerated than Count reports.
			foreach (object o in m_actiproCommandLinks)
			{
				BarCommandLink link = (BarCommandLink)o;
				ICommandLink cl = link as ICommandLink;
				if (cl != null)
					yield return cl;
			}
		}

		#endregion
		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Delegates to the generic enumerator so both enumeration paths skip the same links.
			return ((IEnumerable<ICommandLink>)this).GetEnumerator();
		}

		#endregion
	}
}
