/*
 * Defines the parser's exceptions. MenuParseException reports unexpected tokens, and the two
 * derived types let callers tell specific failures apart while a catch of the base type still
 * covers them. MenuParser throws MenuDuplicateItemParseException when a property is given twice on
 * one item. Each type is Serializable and has the protected SerializationInfo constructor used by
 * standard .NET serialization to rebuild it.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.Vee.Ide
{
    [Serializable]
    public class MenuParseException : Exception
    {
        public MenuParseException() { }
        public MenuParseException(string message) : base(message) { }
        public MenuParseException(string message, Exception innerException) : base(message, innerException) { }
        protected MenuParseException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }


    [Serializable]
    public class MenuKbdShortcutParseException : MenuParseException
    {
        public MenuKbdShortcutParseException() { }
        public MenuKbdShortcutParseException(string message) : base(message) { }
        public MenuKbdShortcutParseException(string message, Exception innerException) : base(message, innerException) { }
        protected MenuKbdShortcutParseException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }


    [Serializable]
    public class MenuDuplicateItemParseException : MenuParseException
    {
        public MenuDuplicateItemParseException() { }
        public MenuDuplicateItemParseException(string message) : base(message) { }
        public MenuDuplicateItemParseException(string message, Exception innerException) : base(message, innerException) { }
        protected MenuDuplicateItemParseException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
