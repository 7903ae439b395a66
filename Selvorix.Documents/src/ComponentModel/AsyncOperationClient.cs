using System;
using System.ComponentModel;
using System.Threading;

namespace Selvorix.Documents.ComponentModel
{
    public abstract class AsyncOperationClient
    {
        /// <summary>
        /// Each pool thread sees only the operation it is running, which is what lets
        /// IsCurrentOperationCancelled tell it apart from a newer one.
        /// </summary>
        [ThreadStatic]
        private static AsyncOperation currentOperation;

        private AsyncOperation operation;
        private object syncRoot = new object();

        public bool IsBusy
        {
            get
            {
                lock (syncRoot)
                    return operation != null;
            }
        }

        /// <summary>
        /// Cancels the asynchronous operation that is currently active, if any.
        /// Once this method is called, the next call to <c>IsCurrentOperationCancelled</c>
        /// on the background thread of that operation will return <c>true</c>.
        /// </summary>
        public void CancelAsync()
        {
            // Cancelling only clears the slot, so IsBusy goes false at once and a new operation
            // can begin while the old thread is still running.
            lock (syncRoot)
                operation = null;
        }

        protected AsyncOperation CurrentOperation
        {
            get
            {
                return currentOperation;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current operation has been cancelled.
        /// </summary>
        /// <value>
        /// True if the operation has been cancelled; otherwise, false.
        /// </value>
        protected bool IsCurrentOperationCancelled
        {
            get
            {
                // This is true after a cancel, and also after a newer operation has replaced this
                // one.
                lock (syncRoot)
                    return currentOperation != operation;
            }
        }

        /// <summary>
        /// Initiates a new asynchronous operation. An "operation" represents a
        /// call to an async method; calling this method at all means an operation
        /// has started. If an operation is already in progress, an
        /// <c>InvalidOperationException</c> is thrown, containing
        /// <c>Resources.OperationInProgress</c> as its message.
        /// </summary>
        /// <param name="action">
        /// A function to run on a background thread, typically an
        /// async method which returns control immediately. This method may in turn
        /// perform asynchronous operations of its own.
        /// </param>
        /// <param name="callback">
        /// The callback to invoke on the caller's synchronization context when the
        /// action completes, to raise the completion event.
        /// </param>
        /// <param name="userState">
        /// An arbitrary value to associate with this async operation. It will be
        /// made available to the caller in the completion event args.
        /// </param>
        /// <exception cref="InvalidOperationException">Thrown by the calling thread if an operation is already in progress.</exception>
        protected void BeginOperation(Func<AsyncCompletedEventArgs> action, SendOrPostCallback callback, object userState)
        {
            // The operation is created on the calling thread so that completion posts back to that
            // thread's synchronization context.
            var operation =
                AsyncOperationManager.CreateOperation(userState);

            lock (syncRoot)
            {
                if (this.operation != null)
                    throw new InvalidOperationException(Resources.OperationInProgress);
                this.operation = operation;
            }

            ThreadPool.QueueUserWorkItem(state =>
                    {
                        // The caller's UI culture is passed in so that resources read on the pool
                        // thread match it.
                        Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)state;

                        currentOperation = operation;

                        var eventArgs = action();

                        // The slot is cleared only if it still holds this operation, so a finished
                        // cancelled run never clears a newer one.
                        lock (syncRoot)
                            if(this.operation == operation)
                                this.operation = null;

                        currentOperation = null;
                        
                        // Completion is posted even for cancelled runs, and its args come from the
                        // action itself.
                        operation.PostOperationCompleted(callback, eventArgs);
                    }, Thread.CurrentThread.CurrentUICulture);
        }
    }
}
