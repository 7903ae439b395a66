/*
 * Paints a solid-color rectangle as a text annotation. For each glyphs run, rendering adds a
 * filled path to the annotation layer and the same rectangle to the glyph clip geometry.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Xml.Linq;
using Selvorix.Documents.Serialization;

namespace Selvorix.Documents.Annotations
{
    public class Highlight : TextAnnotation
    {
        /// <summary>
        /// "highlight" == Highlight.TypeHighlight.LocalName
        /// </summary>
        public static readonly XName TypeHighlight = XName.Get("highlight", XpsConstants.AnnotationsNamespace);

        private Color background;
        public Color Background
        {
            get { return background; }
            set
            {
                // Assigning an equal color raises no change notification, so listeners only hear
                // of real changes.
                if (background != value)
                {
                    background = value;
                    OnPropertyChanged("Background");
                }
            }
        }

        /// <summary>
        /// The brush is built from Background at render time, so a later color change shows only
        /// after another render.
        /// </summary>
        protected override void RenderGlyphsAnnotation(
            AnnotationRenderContext context,
            Glyphs         glyphs,
            Rect           rectangle)
        {
            // fill
            context.AnnotationLayer.Children.Add(new Path
            {
                Fill = new SolidColorBrush(Background),
                Data = new RectangleGeometry { Rect = rectangle }
            });
            // add clip geometry
            context.GlyphsClip.Children.Add(new RectangleGeometry { Rect = rectangle });
        }
    }
}
