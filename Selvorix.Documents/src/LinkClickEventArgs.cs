namespace Selvorix.Documents
{
    using System;

    /// <summary>
    /// Arguments for the <see cref="FixedPage.LinkClicked"/> event.
    /// </summary>
    public class LinkClickEventArgs : EventArgs
    {
        /// <summary>
        /// Backing Field for the <see cref="LinkClickEventArgs.NavigateUri"/> property.
        /// </summary>
        private Uri navigateUri;

        /// <summary>
        /// Backing Field for the <see cref="LinkClickEventArgs.Handled"/> property.
        /// </summary>
        private bool handled;

        /// <summary>
        /// Gets the Uri that should be navigated to.
        /// </summary>
        public Uri NavigateUri
        {
            get { return this.navigateUri; }
            internal set { this.navigateUri = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the event has been handled or not.
        /// </summary>
        public bool Handled
        {
            get { return this.handled; }
            // This is the only public setter here, so a handler can set it to mark the click as
            // dealt with.
            set { this.handled = value; }
        }
    }
}
