using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Selvorix.Documents.Controls
{
  /// <summary>
  /// Displays a list of thumbnails for each page of a document.
  /// </summary>
  public class ThumbnailListBox : ControlBase
  {
    #region Constants
    private const string PART_ListBox = "ListBox";
    #endregion

    #region DependencyProperty Declarations
    /// <summary>
    /// Identifies the DocumentDataSource dependency property.
    /// </summary>
    public static readonly DependencyProperty DocumentDataSourceProperty =
        DependencyProperty.Register("DocumentDataSource", typeof(DocumentDataSource),
        typeof(ThumbnailListBox), null);

    /// <summary>
    /// Identifies the PageIndex dependency property.
    /// </summary>
    public static readonly DependencyProperty PageIndexProperty =
        DependencyProperty.Register("PageIndex", typeof(int),
        typeof(ThumbnailListBox), new PropertyMetadata(-1));
    #endregion

    #region Constructors
    public ThumbnailListBox()
    {
      this.DefaultStyleKey = typeof(ThumbnailListBox);
    }
    #endregion

    #region ContentControl: FrameworkElement
    /// <summary>
    /// The inner list box is optional; without it the control only shows its template.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      var listBox = this.GetTemplateChild<ListBox>(PART_ListBox, false);
      if (listBox != null)
      {
        // Two-way binding keeps the selected thumbnail and PageIndex in step both ways; -1 as
        // default means no thumbnail is selected.
        listBox.SetBinding(Selector.SelectedIndexProperty,
          new Binding("PageIndex") { Source = this, Mode = BindingMode.TwoWay });
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the document data source
    /// </summary>
    public DocumentDataSource DocumentDataSource
    {
      // Registered with no metadata, so it has no change callback; the template consumes it
      // through bindings.
      get { return (DocumentDataSource)GetValue(DocumentDataSourceProperty); }
      set { SetValue(DocumentDataSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the index of current displayed page.
    /// </summary>
    /// <value>The index of the page.</value>
    public int PageIndex
    {
      get { return (int)GetValue(PageIndexProperty); }
      set { SetValue(PageIndexProperty, value); }
    }
    #endregion
  }
}
