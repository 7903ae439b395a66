/*
 * Represents an operation that has already finished on the calling thread. It carries the caller's
 * state, plus a result, an error and a ready flag that are set only inside the assembly.
 */
namespace Selvorix.Documents.ComponentModel
{
    using System;
    using System.Threading;

    public class SyncResult<T> : IAsyncResult
    {
        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            // Every access throws, so there is no wait handle to block on.
            get { throw new NotSupportedException(); }
        }

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted { get; internal set; }

        internal Exception Error { get; set; }

        internal T Result { get; set; }

        internal bool ResultReady { get; set; }

        internal SyncResult(object asyncState)
        {
            AsyncState = asyncState;
        }
    }
}
