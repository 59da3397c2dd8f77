using System;

namespace Agilent.Vee.SharedTypesEng
{
    /// <summary>
    /// The watch window panels, by the number that the engine and WatchWindowInternal exchange.
    /// </summary>
    public enum WatchWindowsEnum
    {
        /// <summary>No watch panel.</summary>
        None,
        /// <summary>The global variables.</summary>
        Global,
        /// <summary>The local variables.</summary>
        Local,
        /// <summary>The terminals.</summary>
        Terminal,
        /// <summary>The variables the user watches.</summary>
        Variable
    }

    /// <summary>
    /// One entry that the .NET side hands to WatchWindowInternal for a watched .NET object: the
    /// object itself first, then each of its fields and properties.
    /// </summary>
    [Serializable]
    public class WatchWindowDotNetItemInfo
    {
        /// <summary>The member's name.</summary>
        public string NodeName;
        /// <summary>The type's name.</summary>
        public string NodeType;
        /// <summary>The value as text.</summary>
        public string NodeValue;
        /// <summary>Whether the value can't be edited.</summary>
        public bool ReadOnly;
        /// <summary>Whether the member is a field rather than a property.</summary>
        public bool IsField;
    }
}
