namespace Selvorix.Documents.Annotations.Storage
{
    using System;
    using System.Windows.Media;
    using System.Xml.Linq;

    /// <summary>
    /// Provides a factory that can create, store and retreive <see cref="Highlight" />.
    /// </summary>
    public class HighlightFactory : TextAnnotationFactory<Highlight>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HighlightFactory"/> class for <see cref="Highlight.TypeHighlight"/>.
        /// </summary>
        public HighlightFactory()
            : base(Highlight.TypeHighlight)
        {
        }

        public override Highlight CreateAnnotation()
        {
            return new Highlight();
        }

        protected override void ReadAnnotationProperties(Highlight annotation, XElement source)
        {
            Color color;
            // An absent or unparsable Background leaves the default color of the new Highlight in
            // place.
            if (ParserHelper.TryParseColor((string)source.Attribute("Background"), out color))
                annotation.Background = color;
        }

        protected override void WriteAnnotationProperties(Highlight annotation, XElement target)
        {
            // Written with Color.ToString, which gives a hex string such as #FFFFFF00; Read must
            // parse this same form.
            target.Add(new XAttribute("Background", annotation.Background.ToString()));
        }
    }
}
