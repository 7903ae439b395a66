using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Selvorix.Documents.Controls
{
  /// <summary>
  /// Displays a FixedPage
  /// </summary>
  [TemplateVisualState(Name = "PageLoaded", GroupName = "PageStates")]
  [TemplateVisualState(Name = "PageError", GroupName = "PageStates")]
  [TemplateVisualState(Name = "PageLoading", GroupName = "PageStates")]
  [TemplatePart(Name = "PagePresenter", Type = typeof(ContentPresenter))]
  [TemplatePart(Name = "PageErrorPresenter", Type = typeof(FrameworkElement))]
  [TemplatePart(Name = "LayoutRoot", Type = typeof(FrameworkElement))]
  public class FixedPageViewer : ControlBase
  {
    #region Constants
    private const string PART_LayoutRoot = "LayoutRoot";
    private const string PAGE_STATE_PAGE_ERROR = "PageError";
    private const string PAGE_STATE_PAGE_LOADED = "PageLoaded";
    private const string PAGE_STATE_PAGE_LOADING = "PageLoading";
    /// <summary>
    /// Machine epsilon for double; IsZero treats magnitudes below ten times this as zero so a
    /// degenerate page size gives no huge or infinite scale.
    /// </summary>
    private const double DBL_EPSILON = 2.2204460492503131e-016;
    #endregion

    #region DependencyProperty Declarations
    /// <summary>
    /// Identifies the FixedPage dependency property.
    /// </summary>
    public static readonly DependencyProperty FixedPageProperty =
        DependencyProperty.Register("FixedPage", typeof(FixedPage),
        typeof(FixedPageViewer), new PropertyMetadata(null, OnFixedPagePropertyChanged));

    /// <summary>
    /// Identifies the FixedPageError dependency property.
    /// </summary>
    public static readonly DependencyProperty FixedPageErrorProperty =
        DependencyProperty.Register("FixedPageError", typeof(Exception),
        typeof(FixedPageViewer), new PropertyMetadata(null, OnFixedPageErrorPropertyChanged));

    /// <summary>
    /// Identifies the FixedPageSize dependency property.
    /// </summary>
    public static readonly DependencyProperty FixedPageSizeProperty =
        DependencyProperty.Register("FixedPageSize", typeof(Nullable<Size>),
        typeof(FixedPageViewer), new PropertyMetadata(null, OnFixedPageSizePropertyChanged));

    /// <summary>
    /// Identifies the Scale dependency property.
    /// </summary>
    public static readonly DependencyProperty ScaleProperty =
        DependencyProperty.Register("Scale", typeof(Nullable<double>),
        typeof(FixedPageViewer), new PropertyMetadata((double)1, OnScalePropertyChanged));

    /// <summary>
    /// Occurs when a link on the displayed page is clicked.
    /// </summary>
    public event EventHandler<LinkClickEventArgs> LinkClick;

    /// <summary>
    /// Identifies the FixedPageChanged event.
    /// </summary>
    public event EventHandler<FixedPageChangedEventArgs> FixedPageChanged;
    #endregion

    #region Constructors
    /// <summary>
    /// The default template is looked up by this type, so a subclass keeps the same look unless it
    /// sets its own key.
    /// </summary>
    public FixedPageViewer()
    {
      this.DefaultStyleKey = typeof(FixedPageViewer);
    }
    #endregion

    #region Static
    private static void OnFixedPagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var viewer = (FixedPageViewer)d;
      viewer.OnFixedPageChanged((FixedPage)e.OldValue, (FixedPage)e.NewValue);
    }

    private static void OnFixedPageErrorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var viewer = (FixedPageViewer)d;
      viewer.OnFixedPageErrorChanged((Exception)e.OldValue, (Exception)e.NewValue);
    }

    private static void OnFixedPageSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var viewer = (FixedPageViewer)d;
      viewer.OnFixedPageSizeChanged((Nullable<Size>)e.OldValue, (Nullable<Size>)e.NewValue);
    }

    private static void OnScalePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var viewer = (FixedPageViewer)d;
      viewer.OnScaleChanged((Nullable<double>)e.OldValue, (Nullable<double>)e.NewValue);
    }
    #endregion

    #region Events
    private void OnFixedPageErrorChanged(Exception oldValue, Exception newValue)
    {
      // The error state outranks the loaded state, so setting or clearing an error always
      // reselects the visual state.
      UpdatePageState(true);
    }

    private void OnFixedPageChanged(FixedPage oldValue, FixedPage newValue)
    {
      // Unhooking the old page stops a replaced page from still raising LinkClick through this
      // viewer.
      if (oldValue != null)
      {
        oldValue.LinkClick -= OnFixedPage_LinkClick;
      }

      if (newValue != null)
      {
        // A new page overwrites any FixedPageSize set by the caller, so a custom size must be set
        // after the page is assigned.
        this.FixedPageSize = new Nullable<Size>(new Size(newValue.Width, newValue.Height));
        newValue.LinkClick += OnFixedPage_LinkClick;
      }
      // Runs before FixedPageChanged is raised, so handlers already see the matching visual state.
      this.UpdatePageState(true);
      this.InvalidateMeasure();

      if (FixedPageChanged != null)
        FixedPageChanged(this, new FixedPageChangedEventArgs(oldValue, newValue));
    }

    private void OnFixedPageSizeChanged(Nullable<Size> oldSize, Nullable<Size> newSize)
    {
      this.InvalidateMeasure();
    }

    private void OnScaleChanged(Nullable<double> oldScale, Nullable<double> newScale)
    {
      // Zero or negative scale is rejected after the value is stored, so the property keeps the
      // bad value while the setter throws; null is allowed and means auto-fit.
      if (newScale != null && newScale <= 0)
        throw new ArgumentOutOfRangeException("Scale");

      this.InvalidateMeasure();
    }

    /// <summary>
    /// Re-raises with this viewer as sender, so listeners need not know which page instance is
    /// shown.
    /// </summary>
    private void OnFixedPage_LinkClick(object sender, LinkClickEventArgs e)
    {
      if (LinkClick != null)
        LinkClick(this, e);
    }
    #endregion

    #region Methods
    private void UpdatePageState(bool useTransitions)
    {
      if (FixedPageError != null)
        VisualStateManager.GoToState(this, PAGE_STATE_PAGE_ERROR, useTransitions);
      else if (FixedPage != null)
        VisualStateManager.GoToState(this, PAGE_STATE_PAGE_LOADED, useTransitions);
      else
        VisualStateManager.GoToState(this, PAGE_STATE_PAGE_LOADING, useTransitions);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the FixedPage to display.
    /// </summary>    
    public FixedPage FixedPage
    {
      get { return (FixedPage)GetValue(FixedPageProperty); }
      set { SetValue(FixedPageProperty, value); }
    }

    /// <summary>
    /// Gets or sets any errors encountered when loading the FixedPage.
    /// </summary>
    /// <value>The document error.</value>
    public Exception FixedPageError
    {
      get { return (Exception)GetValue(FixedPageErrorProperty); }
      set { SetValue(FixedPageErrorProperty, value); }
    }

    /// <summary>
    /// FixedPage size in user system. A null value use the fixedpage's size, which is in XPS units (apply ~96 dpi).
    /// </summary>
    public Nullable<Size> FixedPageSize
    {
      get { return (Nullable<Size>)GetValue(FixedPageSizeProperty); }
      set { SetValue(FixedPageSizeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the current reader scale. Set to null to auto-fit.
    /// </summary>
    /// <value>
    /// A scale from 0 to some positive number, or null.
    /// </value>
    public Nullable<double> Scale
    {
      get { return (Nullable<double>)GetValue(ScaleProperty); }
      set { SetValue(ScaleProperty, value); }
    }

    /// <summary>
    /// Gets the actual reader scale. If Scale  = null returns the current autosize performed, 
    /// otherwise Scale.
    /// </summary>
    /// <value>
    /// A scale from 0 to some positive number.
    /// </value>
    public double ActualScale
    {
      get
      {
        // Before the template is applied there is no transform, so 1.0 is reported.
        if (m_scaleTransform != null)
          return m_scaleTransform.ScaleX;
        else
          return 1.0;
      }
    }
    #endregion

    #region ContentPresenter: UIElement
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // The layout root is required; measure and arrange use it without null checks.
      this.m_layoutRoot = this.GetTemplateChild<FrameworkElement>(PART_LayoutRoot, true);
      // Scaling is done by a render transform, so the page is laid out at its own size and only
      // drawn scaled.
      this.m_layoutRoot.RenderTransform = this.m_scaleTransform = new ScaleTransform();

      // A page set before the template was applied already has its size and link handler from
      // OnFixedPageChanged, which needs no parts; it is only measured again now that they exist.
      if (this.FixedPage != null)
        this.InvalidateMeasure();

      // No transitions on the first state, so the control does not animate when it first appears.
      this.UpdatePageState(false);
    }

    protected override Size MeasureOverride(Size availableSize)
    {
      var desiredSize = new Size();

      // Measured without limits so its desired size is its natural size, which is the fallback
      // when FixedPageSize is null.
      this.m_layoutRoot.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

      //
      // FixedPageSize is used when set, otherwise the layout root's desired size.
      // The size of the page is scaled after with the Scale property.
      //
      var fixedPageSize = this.FixedPageSize ?? this.m_layoutRoot.DesiredSize;

      //
      // Determine the actual scale (Scale may be null)
      //      
      var scale = DetermineActualScale(availableSize, fixedPageSize);

      desiredSize.Width = scale * fixedPageSize.Width;
      desiredSize.Height = scale * fixedPageSize.Height;

      return desiredSize;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
      var fixedPageSize = this.FixedPageSize ?? this.m_layoutRoot.DesiredSize;

      //
      // Determine the actual scale
      //
      var scale = DetermineActualScale(finalSize, fixedPageSize);

      //
      // Update the layout root's RenderTransform that scales it.
      //
      m_scaleTransform.ScaleX =
      m_scaleTransform.ScaleY = scale;

      // Arranged at the unscaled page size; the scale transform set just above stretches it to the
      // returned size.
      var rect = new Rect(0, 0, fixedPageSize.Width, fixedPageSize.Height);
      this.m_layoutRoot.Arrange(rect);

      //
      // Calculate actual size
      //
      finalSize.Width = scale * fixedPageSize.Width;
      finalSize.Height = scale * fixedPageSize.Height;

      return finalSize;
    }
    #endregion

    #region Private Methods
    private static bool IsZero(double value)
    {
      return Math.Abs(value) < 10 * DBL_EPSILON;
    }

    /// <summary>
    /// A set Scale wins. For null, fit to space: with 800x600 available and an 816x1056 page,
    /// xScale is about 0.98, yScale about 0.57, and the smaller, 0.57, is used. An infinite side is
    /// ignored; when both are infinite the scale is 1. A near-zero page side gives 0 for that axis,
    /// which then makes the whole fit scale 0 when both sides are bounded.
    /// </summary>
    double DetermineActualScale(Size availableSize, Size fixedPageSize)
    {
      var requestedScale = this.Scale;
      if (requestedScale != null)
      {
        return (double)requestedScale;
      }
      else
      {
        double scale = 1.0;

        var hasWidth = !double.IsPositiveInfinity(availableSize.Width);
        var hasHeight = !double.IsPositiveInfinity(availableSize.Height);

        if (hasWidth || hasHeight)
        {
          var xScale = IsZero(fixedPageSize.Width) ? 0.0 : availableSize.Width / fixedPageSize.Width;
          var yScale = IsZero(fixedPageSize.Height) ? 0.0 : availableSize.Height / fixedPageSize.Height;

          if (!hasWidth)
            scale = yScale;
          else if (!hasHeight)
            scale = xScale;
          else
            scale = Math.Min(xScale, yScale);
        }

        return scale;
      }
    }
    #endregion

    #region Private Field
    private FrameworkElement m_layoutRoot;
    private ScaleTransform m_scaleTransform;
    #endregion
  }

  /// <summary>
  /// Describes the arguments for a page loaded notification.
  /// </summary>
  public class FixedPageLoadedEventArgs : EventArgs
  {
    public FixedPageLoadedEventArgs(int pageNumber)
    {
      this.PageNumber = pageNumber;
    }

    /// <summary>
    /// Gets the number of the page loaded.
    /// </summary>
    /// <value>The page number.</value>
    public int PageNumber { get; private set; }
  }
}
