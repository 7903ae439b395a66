/*
 * Gives behaviors on framework elements a cached reference to the nearest enclosing FixedPage. The
 * page is found on first use by walking up the Parent chain, and detaching clears the cache so
 * that a later attach searches again.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Selvorix.Documents.Behaviors
{
    public abstract class ElementBehavior<T> : Behavior<T> where T : FrameworkElement
	{
        FixedPage _associatedPage = null;
        protected FixedPage AssociatedPage
        {
            get
            {
                // A failed search leaves the field null, so the walk repeats on every access until
                // a page is found.
                if (_associatedPage == null)
                {
                    FrameworkElement parent = this.AssociatedObject.Parent as FrameworkElement;
                    while (parent != null)
                    {
                        if (parent is FixedPage)
                        {
                            _associatedPage = parent as FixedPage;
                            break;
                        }
                        parent = parent.Parent as FrameworkElement;
                    }
                }
                return _associatedPage;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            _associatedPage = null;
        }
    }
}
