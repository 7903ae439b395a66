/*
 * Carries an exception to event handlers; the exception is fixed in the constructor and read-only
 * afterwards, and it may be null because the constructor does not check it.
 */
using System;

namespace Selvorix.Documents.Controls
{
    public class ErrorEventArgs : EventArgs
    {
        #region Fields

        private Exception error;

        #endregion

        #region Constructors

        public ErrorEventArgs(Exception error)
        {
            Error = error;
        }

        #endregion

        #region Public Properties

        public Exception Error
        {
            get
            {
                return error;
            }

            private set
            {
                error = value;
            }
        }

        #endregion
    }
}
