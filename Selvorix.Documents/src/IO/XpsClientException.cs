/*
 * Exception type carrying a message and, optionally, the inner exception that caused it.
 */
namespace Selvorix.Documents.IO
{
    using System;

    public class XpsClientException : Exception
    {
        public XpsClientException(string message)
            : base(message)
        {
        }

        public XpsClientException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
