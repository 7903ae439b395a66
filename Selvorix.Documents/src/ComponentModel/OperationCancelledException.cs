namespace Selvorix.Documents.ComponentModel
{
    using System;
    using Selvorix.Documents;

    /// <summary>
    /// The exception that is thrown when operation has been cancelled.
    /// </summary>
    public class OperationCancelledException : SystemException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationCancelledException"/> class.
        /// </summary>
        public OperationCancelledException()
        {
        }
    }
}
