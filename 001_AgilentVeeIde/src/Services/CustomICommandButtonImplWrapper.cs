using Agilent.Vee.ObjectModel;
using ActiproSoftware.UIStudio.Bar;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Wrapper class for custom ICommandButtonImpl that implements ICommand.
    /// Uses the CommandButton base class as
    /// their appearance is rather well defined (so why duplicate all that view stuff in here)
    /// </summary>
    /// 
    internal class CustomICommandButtonImplWrapper : CommandButton
    {
        private ICommandButton m_buttonCommand;

        /// <summary>
        /// Special Constructor that will take an underlying ICommandButtonImpl
        /// and convert it to be a CommandButton class, ready to pass off to Actipro, etc
        /// </summary>
        internal CustomICommandButtonImplWrapper(ICommandButton buttonCommand)
            : base(buttonCommand.Category, buttonCommand.Name, buttonCommand.Caption)
        {
            m_buttonCommand = buttonCommand;   //save for later

            //copy some of the public properties from the commandbutton
            // to our base commandbutton class. 
           
            base.Image = buttonCommand.Image;

            // Translate the NetMsg / System.Windows.Forms Keys object
            // into a BarKeyboardShortcut

            if (buttonCommand.KeyBinding != Keys.None)
            {
                // A KeyBinding of Keys.None gets no shortcut at all. Any other binding is
                // attached, but only the keys listed below are enabled.
                BarKeyboardShortcut b = new BarKeyboardShortcut(null, Keys.None, buttonCommand.KeyBinding);
                switch (buttonCommand.KeyBinding)
                {
                   	// These are the only shortcuts enabled at construction. Adding a key here lets
                   	// the bar fire this command for it.
                   	case Keys.F5 :
                   	case Keys.F10 :
                  	case Keys.F11 :
                   	case Keys.F5 | Keys.Shift :
                   	case Keys.F11 | Keys.Shift :
                   	case Keys.F | Keys.Control :
                   	case Keys.H | Keys.Control :
                   	case Keys.R | Keys.Control :
                        b.Enabled = true;
                        break;
                    	
                  	default:
                        b.Enabled = false;
                        break;
                }
                base.KeyboardShortcuts.Add(b);
            }
            base.ToolTipEnabled = buttonCommand.ToolTipEnabled;
            this.ToolTipText = buttonCommand.ToolTipText;
            base.Enabled = buttonCommand.Enabled;
            base.Checkable = buttonCommand.Checkable;
            // Checked is copied only for checkable commands.
            if (m_buttonCommand.Checkable)
            {
                base.Checked = m_buttonCommand.Checked;
            }
            //subscribe to the PropertyChanged event (ICommandButton is an ICommand which must implement INotifyPropertyChanged)
            buttonCommand.PropertyChanged += new PropertyChangedEventHandler(m_buttonCommand_PropertyChanged);
        }

        /// <summary>
        /// Override this from CommandButton as this is the most likely method actipro
        /// will call when command gets clicked.  Instead of calling the Click event,
        /// we will just call our commands' execute.  This should achieve the same
        /// thing.
        /// </summary>
        public override void Execute()
        {
            // State is refreshed first so that the Enabled test uses the command's current value.
            // A disabled command is not run.
            UpdateState();
            if (base.Enabled)
                m_buttonCommand.Execute();
        }

        public override void UpdateState()
        {
            ((ICommand)m_buttonCommand).UpdateState();
        }

        internal ICommandButton WrappedObject
        {
            get { return m_buttonCommand; }
        }

        protected virtual void m_buttonCommand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as exact strings. A name not listed here leaves the
            // button unchanged.
            switch (e.PropertyName)
            {
                case "Caption":
                    base.Text = m_buttonCommand.Caption;
                    break;
                case "Enabled":
                    base.Enabled = m_buttonCommand.Enabled;
                    break;
                case "Checkable":
                    base.Checkable = m_buttonCommand.Checkable;
                    break;
                case "Checked":
                    base.Checked = m_buttonCommand.Checked;
                    break;
                case "Image":
                    base.Image = m_buttonCommand.Image;
                    break;
                case "KeyBinding":
                    // Any existing shortcut is replaced. Keys.None leaves the button with no
                    // shortcut.
                    base.KeyboardShortcuts.Clear();
                    if (m_buttonCommand.KeyBinding != Keys.None)
                    {
                        BarKeyboardShortcut b = new BarKeyboardShortcut(null, Keys.None, m_buttonCommand.KeyBinding);
                        b.Enabled = false;
                        base.KeyboardShortcuts.Add(b);
                    }
                    break;
                case "ToolTipEnabled":
                    base.ToolTipEnabled = m_buttonCommand.ToolTipEnabled;
                    break;
                case "ToolTipText":
                    this.ToolTipText = m_buttonCommand.ToolTipText;
                    break;
                default:
                    break;
            }


        }

    }


}
