/*
 * Navigates to a URI in a named target by building a throwaway hyperlink button with those
 * settings and running its click handling directly. Navigation thus goes through the button's own
 * behaviour without the button ever being placed on screen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Selvorix.Documents.Controls;

namespace Selvorix.Documents.Navigation
{
    internal class HyperlinkNavigateButton : HyperlinkButton
    {
        #region Constructors

        private HyperlinkNavigateButton(Uri uri, string targetName)
        {
            NavigateUri = uri;
            TargetName = targetName;
        }

        #endregion

        #region Public Methods

        public static void Navigate(Uri uri, string targetName)
        {
            if (uri == null)
                throw new ArgumentNullException(Selvorix.Documents.Controls.Resources.ParameterUriMustNotBeNull);

            new HyperlinkNavigateButton(uri, targetName).PerformClick();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// OnClick is protected, so this wrapper lets the static Navigate reach it on the new
        /// instance.
        /// </summary>
        private void PerformClick()
        {
            OnClick();
        }

        #endregion
    }
}
