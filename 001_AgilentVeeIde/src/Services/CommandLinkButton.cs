using System;
using System.Windows.Forms;
using aBar = ActiproSoftware.UIStudio.Bar;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Msg = Agilent.Vee.Ide.Properties.Resources;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Implements ICommandLinkButton command.
    /// </summary>
    public class CommandLinkButton : 
        aBar.BarButtonLink,
        ICommandLinkButton,
        ICommandLink
    {
        /// <summary>
        /// Initializes a new instance of the class with given 
        /// parameters.
        /// </summary>
        /// <param name="command"></param>
        public CommandLinkButton(aBar.BarButtonCommand command)
            : base(command)
        { }

        /// <summary>
        /// Passes -1 and three false flags to the base constructor, one of them after the enabled
        /// argument.
        /// </summary>
        internal CommandLinkButton(string category, string name, string caption, bool enabled)
            : base (category, name, caption, -1, enabled, false, false, false)
        { }


        #region Private Members

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse pointer enters the button.
        /// </summary>
        /// <param name="e">a MouseEventArgs that contains information about the event</param>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            // The base handler runs first, and then the command tooltip is copied to the status
            // bar as a hover hint.
            base.OnMouseEnter(e);
            WriteToStatusBar(Command.ToolTipText);            
        }

        #endregion OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse pointer leaves the button.
        /// </summary>
        /// <param name="e">a MouseEventArgs that contains information about the event</param>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // The ready text is written back on leave, so the hover hint does not outlive the
            // hover.
            WriteToStatusBar(Msg.StatusBar_DisplayReadyText);
        }
        #endregion OnMouseLeave

        #endregion private members

        #region public members
        #region ICommandLink members

        /// <summary>
        /// Defines interface for public member visible
        /// </summary>
        /// <see cref="ICommandLink.Visible"/>
        bool ICommandLink.Visible
        {
            get { return Visible; }
            set
            {
                if (Visible != value)
                {
                    Visible = value;
                }
            }
        }

        /// <summary>
        /// Defines interface for public member BeginGroup
        /// </summary>
        /// <see cref="ICommandLink.BeginGroup"/>
        bool ICommandLink.BeginGroup
        {
            // BeginGroup maps to Actipro BeginAGroup, which starts a new group at this link.
            get { return BeginAGroup; }
            set
            {
                if (BeginAGroup != value)
                {
                    BeginAGroup = value;
                }
            }
        }


        /// <summary>
        /// Must be implemented by all classes that inherit from <see cref='ICommandLink'/>,
        /// indicates the command the link points to.
        /// </summary>
        ICommand ICommandLink.Command
        {
            get
            {
                // This cast throws InvalidCastException when the underlying command does not
                // implement ICommand.
                return (ICommand)CommandCore;
            }
        }

        #endregion ICommandLink members

        #region private method
        /// <summary>
        /// Displays Text on status bar
        /// </summary>
        /// <param name="text">text</param>
        void WriteToStatusBar(String text)
        {
            // When no status bar service is registered or it is not an IStatusBar, the write is
            // skipped silently.
            IStatusBar statusbar = ServiceManager.Instance.GetService(typeof(SStatusBar))
                                    as IStatusBar;

            if (statusbar != null)
            {
                statusbar.WriteStatus(text);
            }
        }

        #endregion private method
        #endregion public members
    }
}
