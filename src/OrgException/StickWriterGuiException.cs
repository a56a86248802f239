using System;

namespace Soldevan.StickWriter.OrgException
{
    /// <summary>
    /// Raised by the screens when an operation fails and the user must be told; the message names
    /// the failed operation and the inner exception, when given, holds the cause.
    /// </summary>
    public class StickWriterGuiException : Exception
    {
        public StickWriterGuiException(string message)
            : base(message)
        {
        }

        public StickWriterGuiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
