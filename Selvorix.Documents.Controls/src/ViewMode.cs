using System.Collections.Generic;

namespace Selvorix.Documents.Controls
{
  /// <summary>
  /// Represents a item inside a ViewModes collection.
  /// </summary>
  public class ViewMode : NotifyPropertyChanged
  {
    #region Constructor
    /// <summary>
    /// A new item is a fixed 100 percent scale with a placeholder name and is not the default.
    /// </summary>
    public ViewMode()
    {
      m_DisplayName = "No Name";
      m_Scale = 1;
      m_ScaleMode = ScaleMode.Fixed;
      m_IsDefault = false;
    }
    #endregion

    #region DefaultItems
    /// <summary>
    /// Built lazily on each enumeration, so every call yields fresh instances and edits to one
    /// never affect a later call.
    /// </summary>
    public static IEnumerable<ViewMode> GetDefaultItems()
    {
      yield return new ViewMode
      {
        DisplayName = Resources.Zoom10,
        Scale = 0.1,
        ScaleMode = ScaleMode.Fixed
      };
      yield return new ViewMode
      {
        DisplayName = Resources.Zoom25,
        Scale = 0.25,
        ScaleMode = ScaleMode.Fixed
      };
      yield return new ViewMode
      {
        DisplayName = Resources.Zoom50,
        Scale = 0.5,
        ScaleMode = ScaleMode.Fixed
      };
      yield return new ViewMode
      {
        DisplayName = Resources.Zoom75,
        Scale = 0.75,
        ScaleMode = ScaleMode.Fixed
      };
      yield return new ViewMode
      {
        DisplayName = Resources.Zoom100,
        Scale = 1.0,
        ScaleMode = ScaleMode.Fixed
      };
      yield return new ViewMode
      {
        DisplayName = Resources.Zoom150,
        Scale = 1.5,
        ScaleMode = ScaleMode.Fixed
      };
      yield return new ViewMode
      {
        DisplayName = Resources.Zoom200,
        Scale = 2.0,
        ScaleMode = ScaleMode.Fixed
      };
      yield return new ViewMode
      {
        DisplayName = Resources.Zoom400,
        Scale = 4.0,
        ScaleMode = ScaleMode.Fixed
      };
      // Fit modes leave Scale at its default of 1; the scale a consumer uses for them comes from
      // ScaleMode, not from Scale.
      yield return new ViewMode
      {
        DisplayName = Resources.FitWidth,
        ScaleMode = ScaleMode.FitWidth
      };
      yield return new ViewMode
      {
        DisplayName = Resources.FitHeight,
        ScaleMode = ScaleMode.FitHeight
      };
      // Fit page is the only preset marked default, so a combo box synced to the default starts on
      // it.
      yield return new ViewMode
      {
        DisplayName = Resources.FitPage,
        ScaleMode = ScaleMode.FitPage,
        IsDefault = true
      };
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the display name.
    /// </summary>
    /// <value>The display name.</value>
    public string DisplayName
    {
      get { return m_DisplayName; }
      set
      {
        if (m_DisplayName != value)
        {
          m_DisplayName = value;
          OnPropertyChanged("DisplayName");
        }
      }
    }

    /// <summary>
    /// Gets or sets the display scale.
    /// </summary>
    /// <value>The scale. Default is 1</value>
    public double Scale
    {
      get { return m_Scale; }
      set
      {
        // Exact comparison: only a value that differs raises change notification, so setting the
        // same scale again is silent.
        if (m_Scale != value)
        {
          m_Scale = value;
          OnPropertyChanged("Scale");
        }
      }
    }

    /// <summary>
    /// Gets or sets the display scale mode.
    /// </summary>
    /// <value>The scale mode.</value>
    public ScaleMode ScaleMode
    {
      get { return m_ScaleMode; }
      set
      {
        if (m_ScaleMode != value)
        {
          m_ScaleMode = value;
          OnPropertyChanged("ScaleMode");
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the ViewMode is the default one. 
    /// When a ViewModeComboBox is bound to an ViewModes collection, the selection is sync with one that is default.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is default; otherwise, <c>false</c>.
    /// </value>
    public bool IsDefault
    {
      get { return m_IsDefault; }
      set
      {
        if (m_IsDefault != value)
        {
          m_IsDefault = value;
          OnPropertyChanged("IsDefault");
        }
      }
    }
    #endregion

    #region Fields
    private string m_DisplayName;
    private double m_Scale;
    private ScaleMode m_ScaleMode;
    private bool m_IsDefault;
    #endregion
  }
}
