/*
 * Holds the settings of a search as dependency properties: text, direction, start position, page
 * count, result limit and search provider. Change callbacks throw when the text or provider
 * changes to null, or when the page count changes to a negative number. The CLR wrappers call
 * GetValue and SetValue, so those checks also run for plain property sets.
 */
using System;
using System.Windows;
using Selvorix.Documents.Search;

namespace Selvorix.Documents.Search
{
    /// <summary>
    /// Encapsulates a search/replace operation.
    /// </summary>
    public class SearchQuery : DependencyObject
    {
        /// <summary>
        /// No default is given, so the text is null until set. Changing it back to null makes the
        /// callback throw ArgumentNullException.
        /// </summary>
        public static readonly DependencyProperty TextToSearchProperty =
            DependencyProperty.Register("TextToSearch", typeof(string), typeof(SearchQuery), new PropertyMetadata(
                delegate(DependencyObject c, DependencyPropertyChangedEventArgs e)
                {
                    string text = e.NewValue as string;
                    if (text == null)
                        throw new ArgumentNullException();
                }
                )
            );

        public static readonly DependencyProperty DirectionProperty =
            DependencyProperty.Register("Direction", typeof(SearchDirection), typeof(SearchQuery), new PropertyMetadata(SearchDirection.Forward));

        /// <summary>
        /// The default TextPointer in PropertyMetadata is one instance shared by every SearchQuery
        /// that has not set its own.
        /// </summary>
        public static readonly DependencyProperty StartPositionProperty =
            DependencyProperty.Register("StartPosition", typeof(TextPointer), typeof(SearchQuery), new PropertyMetadata(new TextPointer()));

        /// <summary>
        /// The default is int.MaxValue. Zero is accepted, and only values below zero throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static readonly DependencyProperty PageCountProperty =
            DependencyProperty.Register("PageCount", typeof(int), typeof(SearchQuery), new PropertyMetadata(int.MaxValue,
                delegate(DependencyObject c, DependencyPropertyChangedEventArgs e)
                {
                    if ((int)e.NewValue < 0)
                        throw new ArgumentOutOfRangeException();
                }
            ));

        /// <summary>
        /// Unlike PageCount, this has no change callback, so any int is stored, including negative
        /// ones.
        /// </summary>
        public static readonly DependencyProperty MaxResultsProperty =
            DependencyProperty.Register("MaxResults", typeof(int), typeof(SearchQuery), new PropertyMetadata(int.MaxValue));

        /// <summary>
        /// The DefaultSearchProvider default is created once at registration and shared by every
        /// query that has not set its own provider.
        /// </summary>
        public static readonly DependencyProperty SearchProviderProperty =
            DependencyProperty.Register("SearchProvider", typeof(ISearchProvider), typeof(SearchQuery), new PropertyMetadata(new DefaultSearchProvider(),
                delegate(DependencyObject c, DependencyPropertyChangedEventArgs e)
                {
                    ISearchProvider provider = e.NewValue as ISearchProvider;
                    // The cast with "as" also yields null for a non-provider value, but the
                    // property type already limits the values to ISearchProvider.
                    if (provider == null)
                        throw new ArgumentNullException();
                }
            ));

        public string TextToSearch { get { return (string)GetValue(TextToSearchProperty); } set { SetValue(TextToSearchProperty, value); } }

        public SearchDirection Direction { get { return (SearchDirection)GetValue(DirectionProperty); } set { SetValue(DirectionProperty, value); } }

        public TextPointer StartPosition { get { return (TextPointer)GetValue(StartPositionProperty); } set { SetValue(StartPositionProperty, value); } }

        public int PageCount { get { return (int)GetValue(PageCountProperty); } set { SetValue(PageCountProperty, value); } }

        public int MaxResults { get { return (int)GetValue(MaxResultsProperty); } set { SetValue(MaxResultsProperty, value); } }

        public ISearchProvider SearchProvider { get { return (ISearchProvider)GetValue(SearchProviderProperty); } set { SetValue(SearchProviderProperty, value); } }
    }
}
