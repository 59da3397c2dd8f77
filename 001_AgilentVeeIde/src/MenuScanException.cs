/*
 * Serializable exception thrown by MenuScanner for an invalid character, a newline inside a string
 * literal, or an embedded object block that runs to end of input.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.Vee.Ide
{
    [Serializable]
    public class MenuScanException : Exception
    {
        public MenuScanException() { }
        public MenuScanException(string message) : base(message) { }
        public MenuScanException(string message, Exception inner) : base(message, inner) { }
        protected MenuScanException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
