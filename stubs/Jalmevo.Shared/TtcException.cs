// Stand-in for the Jalmevo.Shared library, which no package registry serves: only the
// exception base class that the verification exceptions derive from.
using System;

namespace Jalmevo.Shared.Exceptions
{
    [Serializable]
    public class TtcException : Exception
    {
        public TtcException(string message) : base(message) {}
        public TtcException(string message, Exception innerException) : base(message, innerException) {}
    }
}
