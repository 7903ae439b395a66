using System;
using System.Collections.Generic;
using System.Windows;

namespace Selvorix.Documents.Controls
{
    /// <summary>
    /// A <see cref="NavigationHistory" /> object maintains a
    /// list of objects (<see cref="NavigationHistoryItem" />)
    /// for a given <see cref="ITextContainer" /> object, which 
    /// are the places on the <see cref="ITextContainer" /> 
    /// object where we have navigated to previously.
    /// </summary>
    /// <remarks>
    /// The <see cref="NavigationHistory" /> class is used 
    /// in the <see cref="DocumentViewer" />.
    /// </remarks>
    public class NavigationHistory : NotifyPropertyChanged
    {
        private ITextContainer textContainer;
        private List<NavigationHistoryItem> items;
        private bool canGoBack;
        private bool canGoForward;
        /// <summary>
        /// Index of the current entry, or -1 when the list is empty. Otherwise it always stays
        /// within the bounds of items.
        /// </summary>
        private int currentItemIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationHistory" />.
        /// </summary>
        /// <param name="textContainer">The <see cref="ITextContainer" /> that
        /// the <see cref="NavigationHistory" /> will be bound to.</param>
        public NavigationHistory(ITextContainer textContainer)
        {
            items = new List<NavigationHistoryItem>();
            canGoBack = false;
            canGoForward = false;
            currentItemIndex = -1;

            if (textContainer == null)
            {
                throw new ArgumentNullException("textContainer");
            }

            this.textContainer = textContainer;
        }

        private void UpdateCanGoBackCanGoForward()
        {
            // With index -1 and an empty list, both tests are false. For example, -1 < 0 - 1
            // fails.
            CanGoBack = currentItemIndex > 0;
            CanGoForward = currentItemIndex < items.Count - 1;
        }

        private void GoHistory(int increment)
        {
            // Callers check CanGoBack or CanGoForward first, so the new index stays in range. The
            // flags are refreshed before scrolling, so they are already correct if BringIntoView
            // throws.
            currentItemIndex += increment;
            UpdateCanGoBackCanGoForward();

            NavigationHistoryItem item = items[currentItemIndex];
            // LinkTarget wins over Position. If both are null the index still moves but nothing
            // scrolls.
            if (item.LinkTarget != null)
            {
                textContainer.BringIntoView(item.LinkTarget);
            }
            else if (item.Position != null)
            {
                textContainer.BringIntoView(item.Position);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether there is an item
        /// before the current one that <see cref="GoBack" /> can go to.
        /// This is a bindable property.
        /// </summary>
        public bool CanGoBack
        {
            get
            {
                return canGoBack;
            }

            set
            {
                // PropertyChanged is raised only on a real change, so recomputing the flags with
                // unchanged values notifies no one.
                if (canGoBack != value)
                {
                    canGoBack = value;
                    OnPropertyChanged("CanGoBack");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether there is an item
        /// after the current one that <see cref="GoForward" /> can go to.
        /// The value of this property is only True when <see cref="GoBack" />
        /// has been called.
        /// This is a bindable property.        
        /// </summary>
        public bool CanGoForward
        {
            get
            {
                return canGoForward;
            }

            set
            {
                if (canGoForward != value)
                {
                    canGoForward = value;
                    OnPropertyChanged("CanGoForward");
                }
            }
        }

        /// <summary>
        /// If <see cref="CanGoBack" /> returns True, this method changes
        /// the current object to the one before the current object in 
        /// the current <see cref="ITextContainer"/> container, 
        /// Otherwise, it raises an exception.
        /// </summary>
        public void GoBack()
        {
            if (!CanGoBack)
            {
                throw new InvalidOperationException(
                    Resources.CannotNavigateBack);
            }

            GoHistory(-1);
        }

        /// <summary>
        /// If <see cref="CanGoForward" /> returns True, this method changes
        /// the current object to the one after the current object in 
        /// the current <see cref="ITextContainer"/> container, 
        /// Otherwise, it raises an exception. 
        /// </summary>        
        public void GoForward()
        {
            if (!CanGoForward)
            {
                throw new InvalidOperationException(
                    Resources.CannotNavigateForward);
            }

            GoHistory(1);
        }

        /// <summary>
        /// Adds a new item to the <see cref="NavigationHistory" /> object's
        /// history list.
        /// </summary>
        /// <param name="item">The <see cref="NavigationHistoryItem" />
        /// to be added to the history list.</param>
        public void AddItem(NavigationHistoryItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Only the current entry is checked, with ==, so an item equal to an earlier entry is
            // still added again.
            if (currentItemIndex > -1 && items[currentItemIndex] == item)
            {
                // Duplicated items
                return;
            }

            // Adding after GoBack drops every forward entry. With items [A, B, C] and index 0,
            // adding D removes two items, giving [A, D] with index 1.
            if (currentItemIndex > -1 && currentItemIndex < items.Count - 1)
            {
                items.RemoveRange(
                    currentItemIndex + 1,
                    items.Count - currentItemIndex - 1);
            }

            items.Add(item);
            // The new item is always last, so the index ends at items.Count - 1 and CanGoForward
            // becomes false.
            currentItemIndex++;
            UpdateCanGoBackCanGoForward();
        }

        /// <summary>
        /// Clears the history list.
        /// </summary>
        public void Clear()
        {
            items.Clear();
            // Back to -1, so both flags become false.
            currentItemIndex = -1;
            UpdateCanGoBackCanGoForward();
        }
    }
}
