namespace Selvorix.Documents
{
    using System;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// Rerpesents the synchronization context to update UI.
    /// </summary>
    public class UISynchronizationContext
    {
        /// <summary>
        /// Created on first access of the type, which captures Deployment.Current.Dispatcher; the
        /// first touch must happen where that dispatcher is available.
        /// </summary>
        private static UISynchronizationContext _current = new UISynchronizationContext();

        private DispatcherSynchronizationContext _context;

        private UISynchronizationContext()
        {
            // Bound to the deployment dispatcher, so Invoke always marshals to the main UI thread.
            _context = new DispatcherSynchronizationContext(Deployment.Current.Dispatcher);
        }

        /// <summary>
        /// Determines whether the current thread is the UI thread.
        /// </summary>
        /// <returns>
        /// True if the current thread is the UI thread; otherwise, false.
        /// </returns>
        public bool IsUIThread
        {
            get
            {
                // Queries the dispatcher on every call rather than caching, since the answer
                // depends on the calling thread.
                return Deployment.Current.Dispatcher.CheckAccess();
            }
        }

        /// <summary>
        /// Ensures the current thread is the UI thread.
        /// </summary>
        public void EnsureUIThread()
        {
            if (!IsUIThread)
                throw new InvalidOperationException(Resources.UIThreadRequired);
        }

        /// <summary>
        /// Ensures the current thread is NOT the UI thread.
        /// </summary>
        public void EnsureNonUIThread()
        {
            // Guards work that would block the UI thread, such as a synchronous Invoke waiting on
            // it.
            if (IsUIThread)
                throw new InvalidOperationException(Resources.NonUIThreadRequired);
        }

        /// <summary>
        /// Invoke the given action to update UI in cross-thread.
        /// </summary>
        /// <param name="action">The <see cref="Action" /> to update UI elements.</param>
        public void Invoke(Action action)
        {
            if (action == null)
                throw new ArgumentNullException("action");
            // Send blocks the caller until the action has run on the UI thread; an exception from
            // the action surfaces in the caller.
            _context.Send((o) => action(), null);
        }

        /// <summary>
        /// Gets the current global <see cref="UISynchronizationContext" />.
        /// </summary>
        public static UISynchronizationContext Current
        {
            get { return _current; }
        }
    }
}
