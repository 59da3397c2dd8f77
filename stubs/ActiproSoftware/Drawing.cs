// Stand-in for the third-party ActiproSoftware UI library: the Drawing, ComponentModel and
// WinUICore members that the project's code uses.
using System.Drawing;

namespace ActiproSoftware.Drawing
{
    /// <summary>How a border is drawn.</summary>
    public enum SimpleBorderStyle
    {
        None,
        Flat,
        Etched
    }

    /// <summary>A one-style border with its colour.</summary>
    public class SimpleBorder
    {
        public SimpleBorder(SimpleBorderStyle style, Color color)
        {
            Style = style;
            Color = color;
        }

        public SimpleBorderStyle Style { get; }

        public Color Color { get; }
    }

    /// <summary>A background filled with one colour.</summary>
    public class SolidColorBackgroundFill
    {
        public SolidColorBackgroundFill(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    /// <summary>The colour schemes of the Office-style renderers.</summary>
    public enum WindowsColorSchemeType
    {
        Default,
        Office2003Blue
    }
}

namespace ActiproSoftware.ComponentModel
{
    /// <summary>A boolean with a third, inherited state.</summary>
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }
}

namespace ActiproSoftware.WinUICore
{
    /// <summary>How far a control's invalidation reaches.</summary>
    public enum InvalidationLevels
    {
        Paint,
        Measure
    }

    /// <summary>What a control's invalidation covers.</summary>
    public enum InvalidationTypes
    {
        Self,
        All
    }
}
