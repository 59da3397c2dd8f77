/*
 * Is itself an Actipro DockableToolBar that also implements ICommandBarToolBar and ICommandBar, so
 * the toolbar collection can hand back the Actipro object directly by casting it. The interface
 * members are explicit and forward to the base toolbar's Key, Text, Active, HasOptionsButton and
 * DockTo. The IDE's dock position enum is translated to Actipro's by member name.
 */
using System;
using Agilent.Vee.ObjectModel;

using aUI = ActiproSoftware.UIStudio;
using aBar = ActiproSoftware.UIStudio.Bar;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Implements a <see cref='ICommandBarToolBar'/> using Actipro's DockableToolBar.
    /// </summary>
    internal class CommandBarToolBar : aBar.DockableToolBar, ICommandBarToolBar, ICommandBar
    {
        private CommandLinkCollection m_commandLinks;

        /// <summary>
        /// Initializes a new instance of the CommandBarToolBar class.
        /// </summary>
        /// <param name="name">Name of the toolbar.</param>
        internal CommandBarToolBar(string name, CommandCollection commands)
            : base(name)
        {
            // CommandLinks here is the inherited Actipro link collection, because the
            // ICommandBar.CommandLinks property below is explicit and is not in scope by that
            // name.
            m_commandLinks = new CommandLinkCollection(CommandLinks, commands);
        }

        string ICommandBar.Name
        {
            get { return Key; }
        }

        ICommandLinkCollection ICommandBar.CommandLinks
        {
            get { return m_commandLinks; }
        }

        void ICommandBar.UpdateLayout()
        {
            Invalidate(ActiproSoftware.WinUICore.InvalidationLevels.Measure, ActiproSoftware.WinUICore.InvalidationTypes.All);
        }

        string ICommandBarToolBar.Text
        {
            get
            {
                return Text;
            }
            set
            {
                if (Text != value)
                {
                    Text = value;
                }
            }
        }

        bool ICommandBarToolBar.HasOptionsButton
        {
            get
            {
                // Actipro uses a three-state DefaultableBoolean, so a Default value reads as
                // false.
                return HasOptionsButton == ActiproSoftware.ComponentModel.DefaultableBoolean.True;    
            }
            set
            {
                // An explicit True or False is written only when it differs from the current
                // value, so a Default value is replaced even when it would already act the same
                // way.
                if (value && HasOptionsButton != ActiproSoftware.ComponentModel.DefaultableBoolean.True)
                {
                    HasOptionsButton = ActiproSoftware.ComponentModel.DefaultableBoolean.True;
                }
                else if (!value && HasOptionsButton != ActiproSoftware.ComponentModel.DefaultableBoolean.False)
                {
                    HasOptionsButton = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                }
            }
        }

        bool ICommandBarToolBar.Visible
        {
            get
            {
                return Active;
            }
            set
            {
                if (Active != value)
                {
                    Active = value;
                }
            }
        }

        void ICommandBarToolBar.DockTo(ToolBarDockPosition dockPosition, int dockedRow, int dockedColumn, bool requiresNewRow)
        {
            aBar.DockableToolBarPosition actiproDockPosition = ConvertToActiproDockableToolBarPosition(dockPosition);
            // With an Actipro position argument this call binds to the inherited
            // DockableToolBar.DockTo, not to this explicit interface method, so it does not
            // recurse.
            DockTo(actiproDockPosition, dockedRow, dockedColumn, requiresNewRow);
        }

        private static aBar.DockableToolBarPosition ConvertToActiproDockableToolBarPosition(ToolBarDockPosition dockPosition)
        {
            // The IDE member's name is parsed as an Actipro member, so a member named X maps to
            // Actipro's member named X. Enum.Parse throws ArgumentException when Actipro has no
            // member of that name. A value with no name gives null from GetName, and Parse then
            // throws ArgumentNullException.
            return (aBar.DockableToolBarPosition)Enum.Parse(typeof(aBar.DockableToolBarPosition), Enum.GetName(typeof(ToolBarDockPosition), dockPosition));
        }
    }
}
