/*
 * Script object that page scripts reach as "pres", registered when it is created. Each method
 * parses settings and appearance from strings and stores them in App's static fields. ApplySkin
 * re-themes the page now shown; ApplyViewMode replaces that page with a new one for the mode,
 * which themes itself once loaded. Both return an empty string on success and the exception's
 * message on failure.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using Selvorix.XPSViewer.Viewer;

namespace Selvorix.XPSViewer
{
    [ScriptableType]
    public class Pres
    {
        public Pres()
        {
            
            HtmlPage.RegisterScriptableObject("pres", this);
        }


       

        [ScriptableMember]
        public string ApplySkin(string settings, string app)
        {
            try
            {
                var set = XPSConvertSettings.LoadFromString(settings);
                var appearance = Appearance.LoadFromString(app);
                // Parsing comes first, so a string that fails to parse leaves the stored settings
                // and appearance unchanged. The new ones are stored before theming because
                // ApplyAppearance reads them from App.
                App.settings = set;
                App.app = appearance;

                // The mode in the new settings must match the page now shown; otherwise the cast
                // gives null, the call throws and its message is returned. ApplyViewMode handles a
                // change of mode.
                switch (App.settings.ViewMode)
                {     
                    case ViewMode.Scroll:
                        (MainPage.Instance.LayoutRoot.Children[0] as ScrollPage).ApplySkin();
                        break;
                    case ViewMode.Book:
                        (MainPage.Instance.LayoutRoot.Children[0] as BookPage).ApplySkin();                      
                        break;
                    case ViewMode.Slideshow:
                         (MainPage.Instance.LayoutRoot.Children[0] as NormalPage).ApplySkin();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
              return  e.Message;
            }


            return "";
        }

        [ScriptableMember]
        public string ApplyViewMode(string settings, string app)
        {
            try
            {
                var set = XPSConvertSettings.LoadFromString(settings);
                var appearance = Appearance.LoadFromString(app);
                App.settings = set;
                App.app = appearance;

                // The old page is removed before the new one is added, so the layout root always
                // holds a single view page at index 0, the page that ApplySkin looks up.
                MainPage.Instance.LayoutRoot.Children.Clear();

                switch (App.settings.ViewMode)
                {
                    case ViewMode.Scroll:
                        MainPage.Instance.LayoutRoot.Children.Add(new ScrollPage());
                        break;
                    case ViewMode.Book:
                        MainPage.Instance.LayoutRoot.Children.Add(new BookPage());
                        break;
                    case ViewMode.Slideshow:
                        MainPage.Instance.LayoutRoot.Children.Add(new NormalPage());
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }


            return "";
        }

    
    }
}
