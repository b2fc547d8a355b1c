// Stand-in for the maker's framework (bririlin): a failed HTTP connection and its status (-1 when no answer came).
using System;

namespace bririlin.unity.io
{
    public class ConnectionException : Exception
    {
        private readonly int status_;

        public ConnectionException(int status, string message, Exception cause) : base(message, cause)
        {
            status_ = status;
        }

        public int GetStatus()
        {
            return status_;
        }

        // As Java's Throwable.toString(), which the callers print: the class name and the message, no stack trace.
        public override string ToString()
        {
            return GetType().FullName + ": " + Message;
        }
    }
}
