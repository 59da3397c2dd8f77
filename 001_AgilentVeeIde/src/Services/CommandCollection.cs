using System;
using System.Collections.Generic;
using Agilent.Vee.ObjectModel;

using aUI = ActiproSoftware.UIStudio;
using aBar = ActiproSoftware.UIStudio.Bar;
using Msg = Agilent.Vee.Ide.Properties.Resources;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Gets a collection of <see cref='ICommand'/> objects.
    /// </summary>
    internal class CommandCollection : ICommandCollection, IEnumerable<ICommand>
    {
        /// <summary>
        /// Holds the BarManager's live command collection, which can hold plain Actipro commands.
        /// Count and the int indexer include them, while enumeration skips them.
        /// </summary>
        private aBar.BarCommandCollection m_actiproCommands;

        /// <summary>
        /// Initializes a new instance of the CommandCollection class.
        /// </summary>
        /// <param name="actiproCommandCollection"></param>
        public CommandCollection(aBar.BarCommandCollection actiproCommandCollection)
        {
            m_actiproCommands = actiproCommandCollection;
        }

        /// <summary>
        /// Gets the number of commands in the collection.
        /// </summary>
        public int Count
        {
            get { return m_actiproCommands.Count; }
        }

        /// <summary>
        /// Determines whether the specified string, which represent full name, 
        /// is contained in this collection.
        /// </summary>
        /// <param name="commandFullName"></param>
        /// <returns></returns>
        public bool Contains(string commandFullName)
        {
            // A null or empty name returns false before the Actipro collection sees it.
            if (String.IsNullOrEmpty(commandFullName))
            {
                return false;
            }
            return m_actiproCommands.Contains(commandFullName);
        }

        /// <summary>
        /// Returns the index at which the specified full name object appears.
        /// </summary>
        /// <param name="commandFullName"></param>
        /// <returns></returns>
        public int IndexOf(string commandFullName)
        {
            // The name is passed through without the null or empty check that Contains makes.
            return m_actiproCommands.IndexOf(commandFullName);
        }

        /// <summary>
        /// Removes the specified command from the collection.
        /// </summary>
        /// <param name="command">The command to remove.</param>
        public void Remove(ICommand command)
        {
            // The ICommandButton handed to AddButtonCommand is stored inside a wrapper, so that
            // wrapper is the entry removed.
            aBar.BarCommand barCommand = command as aBar.BarCommand;
            foreach (aBar.BarCommand candidate in m_actiproCommands)
            {
                CustomICommandButtonImplWrapper wrapper = candidate as CustomICommandButtonImplWrapper;
                if (barCommand == null && wrapper != null && wrapper.WrappedObject == command)
                {
                    barCommand = wrapper;
                }
            }
            m_actiproCommands.Remove(barCommand);
        }

        /// <summary>
        /// Removes the command from the collection at the specified index.
        /// </summary>
        /// <param name="index">The index at which to remove the command.</param>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= m_actiproCommands.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            m_actiproCommands.RemoveAt(index);
        }

        /// <summary>
        /// Gets the command from the collection at the specified index.
        /// </summary>
        public ICommand this[int index]
        {
            get 
            {
                if (index < 0 || index >= m_actiproCommands.Count)
                {
                    throw new ArgumentOutOfRangeException("index");   
                }

                // The cast throws InvalidCastException when the command at this index does not
                // implement ICommand.
                return (ICommand)m_actiproCommands[index]; 
            }
        }

        /// <summary>
        /// Gets the command from the collection with the specified full name.
        /// </summary>
        public ICommand this[string fullName]
        {
            get 
            {
                // A missing name and a command without ICommand both raise the same
                // ArgumentException.
                aBar.BarCommand barCommand = m_actiproCommands[fullName];
                if (barCommand == null || !(barCommand is ICommand))
                {
                    string msg = string.Format(Msg.CmdBar_CommandDoesntExistFmt1, fullName);
                    throw new ArgumentException(msg, "fullName");
                }

                return (ICommand)barCommand;
            }
        }

        /// <summary>
        /// Adds a popup button command to the collection.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="name"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public ICommandPopupButton AddPopupButtonCommand(string category, string name, string caption)
        {
            // The cast to EventHandler picks the overload with an update handler and passes null,
            // so no update handler is attached.
            return AddPopupButtonCommand(category, name, caption, (EventHandler)null);
        }

        /// <summary>
        /// Adds a popup button command to the collection.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="name"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public ICommandPopupButton AddPopupButtonCommand(string category, string name, string caption, EventHandler updateHandler)
        {
            CommandPopupButton popupButton = new CommandPopupButton(category, name, caption, updateHandler);
            m_actiproCommands.Add(popupButton);
            return popupButton;
        }

        /// <summary>
        /// Adds an expander button command to the collection.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="name"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public ICommandExpanderButton AddExpanderButtonCommand(string category, string name, string caption)
        {
            return AddExpanderButtonCommand(category, name, caption, (EventHandler)null);
        }

        /// <summary>
        /// Adds an expander button command to the collection.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="name"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public ICommandExpanderButton AddExpanderButtonCommand(string category, string name, string caption, EventHandler updateHandler)
        {
            CommandExpanderButton expanderButton = new CommandExpanderButton(category, name, caption, updateHandler);
            m_actiproCommands.Add(expanderButton);
            return expanderButton;
        }

        /// <summary>
        /// Adds a custom button command, wrapped for the command bars.
        /// </summary>
        /// <param name="buttonCommand"></param>
        public void AddButtonCommand(ICommandButton buttonCommand)
        {
            // An outside ICommandButton is wrapped in a BarCommand subclass so the Actipro
            // collection can hold it. Lookups return the wrapper, not the original object.
            CustomICommandButtonImplWrapper concreteCommand = new CustomICommandButtonImplWrapper(buttonCommand);
            m_actiproCommands.Add(concreteCommand);
        }
 
        /// <summary>
        /// Adds a button command to the collection.
        /// </summary>
        public ICommandButton AddButtonCommand(string category, string name, string caption, EventHandler executeHandler)
        {
            // This overload makes a command that cannot be checked and has no update handler.
            return AddButtonCommand(category, name, caption, false, executeHandler, (EventHandler)null);
        }

        public ICommandButton AddButtonCommand(string category, string name, string caption, bool checkable, EventHandler executeHandler)
        {
            return AddButtonCommand(category, name, caption, checkable, executeHandler, (EventHandler)null);
        }

        public ICommandButton AddButtonCommand(string category, string name, string caption, bool checkable, EventHandler executeHandler, EventHandler updateHandler)
        {
            CommandButton button = new CommandButton(category, name, caption, checkable, executeHandler, updateHandler);
            // Nothing here checks for an existing name before adding.
            m_actiproCommands.Add(button);
            return button;
        }
        #region IEnumerable<ICommand> Members

        /// <summary>
        /// Yields only entries that implement ICommand, so its count can be smaller than Count.
        /// </summary>
        IEnumerator<ICommand> IEnumerable<ICommand>.GetEnumerator()
        {
            foreach (aBar.BarCommand barCommand in m_actiproCommands)
            {
                ICommand cmd = barCommand as ICommand;
                if (cmd == null)
                {
                    continue;
                }
                yield return cmd;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ICommand>)this).GetEnumerator();
        }

        #endregion
    }
}
