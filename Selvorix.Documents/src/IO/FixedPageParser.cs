namespace Selvorix.Documents.IO
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Resources;
    using System.Xml.Linq;
    using Selvorix.Documents.Cache;
    using Selvorix.Documents.ComponentModel;
    using Selvorix.Documents.Fonts;

    /// <summary>
    /// Turns the markup of an XPS FixedPage part into Silverlight XAML for
    /// <see cref="LoadFixedPageCompletedEventArgs.RenderFixedPage"/>. XPS page markup is nearly
    /// Silverlight XAML, so elements and attributes are copied through the page writer, and only
    /// what Silverlight reads otherwise is changed: the root becomes a <see cref="FixedPage"/>,
    /// static resources are written out where they are used, transforms become
    /// <c>MatrixTransform</c> elements, fonts and images are loaded from the package and named
    /// through <see cref="FixedPage"/>'s attached properties, links and images get their
    /// behaviours, and what Silverlight lacks is left out with a warning. It runs on the loading
    /// thread; the page text it gathers becomes <see cref="PageContent.Text"/>.
    /// </summary>
    internal class FixedPageParser
    {
        private const string XpsNamespace = "http://schemas.microsoft.com/xps/2005/06";
        private const string CompatibilityNamespace = "http://schemas.openxmlformats.org/markup-compatibility/2006";

        private const int WarningSkippedVisualBrush = 201;
        private const int WarningSkippedImageBrushTileMode = 202;
        private const int WarningSkippedImageContentType = 203;
        private const int WarningSkippedImageUnknownContentType = 204;
        private const int WarningReplacedColorContext = 205;
        private const int WarningUnknownStaticResource = 206;
        private const int WarningSkippedPathGeometryFigures = 207;
        private const int WarningSkippedPathSegmentIsStroked = 208;
        private const int WarningSkippedPathSnapToDevicePixels = 209;
        private const int WarningSkippedRenderOptionsEdgeMode = 210;
        private const int WarningSkippedGlyphsBidiLevel = 211;
        private const int WarningSkippedGlyphsCaretStops = 212;
        private const int WarningSkippedGlyphsDeviceFontName = 213;
        private const int WarningSkippedGlyphsIsSideways = 214;
        private const int WarningSkippedFixedPageContentBox = 215;
        private const int WarningSkippedFixedPageBleedBox = 216;
        private const int WarningSkippedMustUnderstand = 217;
        private const int WarningFailedToLoadPart = 218;

        private static readonly string[] GeometryProperties = { "Data", "Clip" };

        private PageProcessorContext context;
        private FixedPageWriter writer;
        private XpsDocument document;
        private bool loadResources;
        private Uri baseUri;
        private Rect? fillBounds;
        private StringBuilder text;
        private double lastOriginY;
        private Dictionary<Uri, StreamResourceInfo> images;
        private List<Uri> failedParts;
        private List<Dictionary<string, Resource>> resources;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPageParser"/> class.
        /// </summary>
        public FixedPageParser()
        {
        }

        /// <summary>
        /// Reads a page part and turns it into XAML, loading the fonts it uses into the
        /// document's font cache and reading the images it shows. Sets the page's text.
        /// </summary>
        /// <param name="client">The client whose loading operation this is.</param>
        /// <param name="pageContent">The page.</param>
        /// <param name="settings">The settings; their writer writes the XAML.</param>
        /// <returns>The page XAML and its images.</returns>
        public PackageReaderResult ParsePageContent(XpsClient client, PageContent pageContent, LoadFixedPageSettings settings)
        {
            StringBuilder output = new StringBuilder();

            using (FixedPageWriter pageWriter = settings.CreatePageWriter(output))
            {
                Parse(client, pageContent, settings, pageWriter, true);
            }

            return new PackageReaderResult(output.ToString(), this.images);
        }

        /// <summary>
        /// Reads a page part only to set the page's text; no font or image is loaded.
        /// </summary>
        /// <param name="client">A client to read the part with; it runs no operation, so no read is cancelled.</param>
        /// <param name="pageContent">The page.</param>
        internal void ParsePageText(XpsClient client, PageContent pageContent)
        {
            using (FixedPageWriter pageWriter = new FixedPageWriter(new StringBuilder()))
            {
                Parse(client, pageContent, new LoadFixedPageSettings(), pageWriter, false);
            }
        }

        private void Parse(XpsClient client, PageContent pageContent, LoadFixedPageSettings settings, FixedPageWriter pageWriter, bool withResources)
        {
            this.context = new PageProcessorContext(client, pageContent, settings);
            this.context.PageWriter = pageWriter;
            this.writer = pageWriter;
            this.document = this.context.PackageOwner;
            this.loadResources = withResources;
            this.baseUri = pageContent.Uri;
            this.text = new StringBuilder();
            this.lastOriginY = double.NaN;
            this.images = new Dictionary<Uri, StreamResourceInfo>();
            this.failedParts = new List<Uri>();
            this.resources = new List<Dictionary<string, Resource>>();

            XDocument markup;
            if (pageContent.Source != null)
            {
                markup = XDocument.Parse(pageContent.Source);
            }
            else
            {
                using (Stream stream = client.LoadRequiredPart(pageContent, true, withResources))
                {
                    markup = XDocument.Load(stream);
                }
            }

            XElement root = markup.Root;
            if (root.Name != Xps("FixedPage"))
            {
                throw new XpsClientException(Resources.InvalidXpsPackage);
            }

            bool scoped = PushResources(root);
            this.fillBounds = null;
            if (this.writer.WriteStartElement(WebPackageConstants.XmlnsWebs, "FixedPage", WebPackageConstants.WebsNamespace))
            {
                this.writer.WriteNamespaceDeclarations();
                WriteContent(root, "FixedPage");
                this.writer.WriteEndElement();
            }

            if (scoped)
            {
                PopResources();
            }

            pageContent.Text = this.text.ToString();

            // A page loaded again raises the same warnings again; each is kept once.
            if (this.context.HasWarnings)
            {
                foreach (Warning warning in this.context.Warnings)
                {
                    if (pageContent.Warnings == null
                        || !pageContent.Warnings.Any(w => w.Number == warning.Number && w.Text == warning.Text))
                    {
                        pageContent.EmitWarning(warning);
                    }
                }
            }
        }

        private static XName Xps(string localName)
        {
            return XName.Get(localName, XpsNamespace);
        }

        /// <summary>
        /// Determines whether an element produces any XAML.
        /// </summary>
        private static bool Writes(XElement element)
        {
            if (element.Name.NamespaceName == CompatibilityNamespace)
            {
                XElement fallback = element.Element(XName.Get("Fallback", CompatibilityNamespace));
                return element.Name.LocalName == "AlternateContent" && fallback != null && fallback.Elements().Any(Writes);
            }

            return element.Name.NamespaceName == XpsNamespace
                && element.Name.LocalName != "VisualBrush"
                && element.Name.LocalName != "ResourceDictionary";
        }

        private void WriteElement(XElement element)
        {
            string name = element.Name.LocalName;

            if (element.Name.NamespaceName == CompatibilityNamespace)
            {
                // Markup compatibility: of the alternatives only the fallback is understood.
                XElement fallback = element.Element(XName.Get("Fallback", CompatibilityNamespace));
                if (name == "AlternateContent" && fallback != null)
                {
                    foreach (XElement child in fallback.Elements())
                    {
                        WriteElement(child);
                    }
                }

                return;
            }

            // Elements of other namespaces are extensions a consumer may ignore.
            if (element.Name.NamespaceName != XpsNamespace || name == "ResourceDictionary")
            {
                return;
            }

            if (name == "VisualBrush")
            {
                Warn(WarningSkippedVisualBrush, Resources.SkippedVisualBrush, WarningLevel.Medium, true);
                return;
            }

            if (name.IndexOf('.') > 0)
            {
                WritePropertyElement(element);
            }
            else
            {
                WriteObject(element);
            }
        }

        private void WritePropertyElement(XElement element)
        {
            List<XElement> values = new List<XElement>();
            foreach (XElement child in element.Elements())
            {
                if (Writes(child))
                {
                    values.Add(child);
                }
                else if (child.Name == Xps("VisualBrush"))
                {
                    Warn(WarningSkippedVisualBrush, Resources.SkippedVisualBrush, WarningLevel.Medium, true);
                }
            }

            // A property element left without a value is left out as a whole.
            if (values.Count > 0 && this.writer.WriteStartElement(element.Name.LocalName, WebPackageConstants.XamlNamespace))
            {
                foreach (XElement value in values)
                {
                    WriteElement(value);
                }

                this.writer.WriteEndElement();
            }
        }

        private void WriteObject(XElement element)
        {
            string name = element.Name.LocalName;
            Rect? outerBounds = this.fillBounds;

            // Image brushes are placed relative to the bounds of the path they fill.
            if (name == "Path")
            {
                this.fillBounds = PathBounds(element);
            }
            else if (name == "Canvas" || name == "Glyphs")
            {
                this.fillBounds = null;
            }

            bool scoped = PushResources(element);
            if (this.writer.WriteStartElement(name, WebPackageConstants.XamlNamespace))
            {
                WriteContent(element, name);
                this.writer.WriteEndElement();
            }

            if (scoped)
            {
                PopResources();
            }

            this.fillBounds = outerBounds;
        }

        /// <summary>
        /// Writes the attributes and children of an element whose start tag is written.
        /// </summary>
        private void WriteContent(XElement element, string name)
        {
            List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();
            List<KeyValuePair<string, string>> attached = new List<KeyValuePair<string, string>>();
            List<Action> properties = new List<Action>();
            List<XElement> handled = new List<XElement>();
            bool link = false;
            bool imageFill = false;

            XElement resourcesElement = element.Element(Xps(name + ".Resources"));
            if (resourcesElement != null)
            {
                handled.Add(resourcesElement);
            }

            // A geometry given as a property element goes into the attribute as path markup,
            // which Silverlight reads where it can't read PathGeometry.Figures.
            foreach (string property in GeometryProperties)
            {
                XElement propertyElement = element.Element(Xps(name + "." + property));
                if (propertyElement != null)
                {
                    string figures = HoistableFigures(propertyElement.Elements().FirstOrDefault());
                    if (figures != null)
                    {
                        attributes.Add(new KeyValuePair<string, string>(property, figures));
                        handled.Add(propertyElement);
                    }
                }
            }

            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration)
                {
                    continue;
                }

                string attributeName = attribute.Name.LocalName;
                string value = attribute.Value;

                if (attribute.Name.NamespaceName == CompatibilityNamespace)
                {
                    if (attributeName == "MustUnderstand")
                    {
                        Warn(WarningSkippedMustUnderstand, string.Format(CultureInfo.CurrentCulture, Resources.SkippedMustUnderstand, value), WarningLevel.Severe, true);
                    }

                    continue;
                }

                // xml:lang, resource keys and extension attributes.
                if (attribute.Name.NamespaceName.Length > 0)
                {
                    continue;
                }

                string key;
                if (ParserHelper.TryParseStaticResourceKey(value, out key))
                {
                    Resource resource = FindResource(key);
                    if (resource == null)
                    {
                        Warn(WarningUnknownStaticResource, string.Format(CultureInfo.CurrentCulture, Resources.PathDataUnknownStaticResource, key, attributeName), WarningLevel.Severe, false);
                        continue;
                    }

                    string figures = GeometryProperties.Contains(attributeName) ? HoistableFigures(resource.Element) : null;
                    if (figures != null)
                    {
                        attributes.Add(new KeyValuePair<string, string>(attributeName, figures));
                    }
                    else if (name == "ImageBrush" && attributeName == "Transform")
                    {
                        // Part of the brush placement below.
                    }
                    else if (Writes(resource.Element))
                    {
                        imageFill |= name == "Path" && attributeName == "Fill" && resource.Element.Name == Xps("ImageBrush");
                        string propertyName = name + "." + attributeName;
                        properties.Add(delegate { WriteResource(propertyName, resource); });
                    }
                    else if (resource.Element.Name == Xps("VisualBrush"))
                    {
                        Warn(WarningSkippedVisualBrush, Resources.SkippedVisualBrush, WarningLevel.Medium, true);
                    }

                    continue;
                }

                switch (attributeName)
                {
                    case "FixedPage.NavigateUri":
                        link = true;
                        attached.Add(new KeyValuePair<string, string>(attributeName, ResolveLink(value)));
                        break;

                    case "RenderTransform":
                    case "Transform":
                        if (name != "ImageBrush")
                        {
                            Matrix matrix;
                            if (ParserHelper.TryParseMatrix(value, out matrix))
                            {
                                string propertyName = name + "." + attributeName;
                                string matrixValue = FormatMatrix(matrix);
                                properties.Add(delegate { WriteMatrixTransform(propertyName, matrixValue); });
                            }
                            else
                            {
                                attributes.Add(new KeyValuePair<string, string>(attributeName, value));
                            }
                        }

                        break;

                    case "Matrix":
                        Matrix transform;
                        attributes.Add(new KeyValuePair<string, string>(attributeName, ParserHelper.TryParseMatrix(value, out transform) ? FormatMatrix(transform) : value));
                        break;

                    case "Color":
                    case "Fill":
                    case "Stroke":
                        attributes.Add(new KeyValuePair<string, string>(attributeName, ConvertColor(value)));
                        break;

                    case "FontUri":
                        Uri fontUri = ResolvePart(value);
                        attached.Add(new KeyValuePair<string, string>("FixedPage.FontUri", fontUri.OriginalString));
                        LoadFont(fontUri);
                        break;

                    case "ImageSource":
                        Uri imageUri = ResolveImageSource(value);
                        attached.Add(new KeyValuePair<string, string>("FixedPage.ImageUri", imageUri.OriginalString));
                        LoadImage(imageUri);
                        break;

                    case "Viewbox":
                    case "ViewboxUnits":
                    case "Viewport":
                    case "ViewportUnits":
                        // Part of the brush placement below.
                        break;

                    case "TileMode":
                        if (value != "None")
                        {
                            Warn(WarningSkippedImageBrushTileMode, Resources.SkippedImageBrushTileMode, WarningLevel.Medium, true);
                        }

                        break;

                    case "Figures":
                        // Reached only for a geometry that has to stay an element.
                        Warn(WarningSkippedPathGeometryFigures, Resources.SkippedPathGeometryFigures, WarningLevel.Medium, true);
                        break;

                    case "IsStroked":
                        if (!string.Equals(value, "true", StringComparison.OrdinalIgnoreCase))
                        {
                            Warn(WarningSkippedPathSegmentIsStroked, Resources.SkippedPathSegmentIsStroked, WarningLevel.Medium, true);
                        }

                        break;

                    case "SnapsToDevicePixels":
                        Warn(WarningSkippedPathSnapToDevicePixels, Resources.SkippedPathSnapToDevicePixels, WarningLevel.Information, true);
                        break;

                    case "RenderOptions.EdgeMode":
                        Warn(WarningSkippedRenderOptionsEdgeMode, Resources.SkippedRenderOptionsEdgeMode, WarningLevel.Information, true);
                        break;

                    case "BidiLevel":
                        if (value != "0")
                        {
                            Warn(WarningSkippedGlyphsBidiLevel, Resources.SkippedGlyphsBidiLevel, WarningLevel.Medium, true);
                        }

                        break;

                    case "CaretStops":
                        Warn(WarningSkippedGlyphsCaretStops, Resources.SkippedGlyphsCaretStops, WarningLevel.Information, true);
                        break;

                    case "DeviceFontName":
                        Warn(WarningSkippedGlyphsDeviceFontName, Resources.SkippedGlyphsDeviceFontName, WarningLevel.Information, true);
                        break;

                    case "IsSideways":
                        if (string.Equals(value, "true", StringComparison.OrdinalIgnoreCase))
                        {
                            Warn(WarningSkippedGlyphsIsSideways, Resources.SkippedGlyphsIsSideways, WarningLevel.Medium, true);
                        }

                        break;

                    case "ContentBox":
                        Warn(WarningSkippedFixedPageContentBox, Resources.SkippedFixedPageContentBox, WarningLevel.Information, true);
                        break;

                    case "BleedBox":
                        Warn(WarningSkippedFixedPageBleedBox, Resources.SkippedFixedPageBleedBox, WarningLevel.Information, true);
                        break;

                    default:
                        attributes.Add(new KeyValuePair<string, string>(attributeName, value));
                        break;
                }
            }

            if (name == "ImageBrush")
            {
                handled.Add(element.Element(Xps("ImageBrush.Transform")));
                Matrix placement = ImageBrushPlacement(element);
                if (!placement.IsIdentity)
                {
                    string matrixValue = FormatMatrix(placement);
                    properties.Add(delegate { WriteMatrixTransform("ImageBrush.Transform", matrixValue); });
                }
            }
            else if (name == "Path")
            {
                XElement fill = element.Element(Xps("Path.Fill"));
                imageFill |= fill != null && fill.Elements().Any(e => e.Name == Xps("ImageBrush"));
            }
            else if (name == "Glyphs")
            {
                AppendText(element);
            }

            foreach (KeyValuePair<string, string> attribute in attributes)
            {
                this.writer.WriteAttributeString(attribute.Key, attribute.Value);
            }

            foreach (KeyValuePair<string, string> attribute in attached)
            {
                this.writer.WriteAttributeString(WebPackageConstants.XmlnsWebs, attribute.Key, WebPackageConstants.WebsNamespace, attribute.Value);
            }

            foreach (Action property in properties)
            {
                property();
            }

            // Property elements come first, so the behaviours, attached as soon as they are
            // read, find the element's fill already set; then the content.
            List<XElement> children = element.Elements().Where(child => !handled.Contains(child)).ToList();
            foreach (XElement child in children.Where(IsPropertyElement))
            {
                WriteElement(child);
            }

            if (link || imageFill)
            {
                WriteBehaviors(link, imageFill);
            }

            foreach (XElement child in children.Where(child => !IsPropertyElement(child)))
            {
                WriteElement(child);
            }
        }

        private static bool IsPropertyElement(XElement element)
        {
            return element.Name.NamespaceName == XpsNamespace && element.Name.LocalName.IndexOf('.') > 0;
        }

        private void WriteBehaviors(bool link, bool image)
        {
            if (this.writer.WriteStartElement("Interaction.Behaviors", WebPackageConstants.InteractivityNamespace))
            {
                if (link)
                {
                    this.writer.WriteHyperlinkBehavior();
                }

                if (image)
                {
                    this.writer.WriteImageBehavior();
                }

                this.writer.WriteEndElement();
            }
        }

        private void WriteMatrixTransform(string propertyName, string matrix)
        {
            if (this.writer.WriteStartElement(propertyName, WebPackageConstants.XamlNamespace))
            {
                if (this.writer.WriteStartElement("MatrixTransform", WebPackageConstants.XamlNamespace))
                {
                    this.writer.WriteAttributeString("Matrix", matrix);
                    this.writer.WriteEndElement();
                }

                this.writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a copy of a resource as the value of a property, its URIs relative to the part
        /// that defines it.
        /// </summary>
        private void WriteResource(string propertyName, Resource resource)
        {
            if (this.writer.WriteStartElement(propertyName, WebPackageConstants.XamlNamespace))
            {
                Uri outerBase = this.baseUri;
                this.baseUri = resource.BaseUri;
                WriteElement(resource.Element);
                this.baseUri = outerBase;
                this.writer.WriteEndElement();
            }
        }

        private static string FormatMatrix(Matrix matrix)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}",
                matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.OffsetX, matrix.OffsetY);
        }

        /// <summary>
        /// Returns a PathGeometry as path markup, when nothing but its figures and fill rule
        /// need keeping; otherwise <see langword="null"/>.
        /// </summary>
        private static string HoistableFigures(XElement geometry)
        {
            if (geometry == null || geometry.Name != Xps("PathGeometry"))
            {
                return null;
            }

            string figures = (string)geometry.Attribute("Figures");
            if (figures == null || geometry.Attribute("Transform") != null || geometry.Elements().Any())
            {
                return null;
            }

            // Path markup is even-odd unless it says otherwise, as is PathGeometry.
            return (string)geometry.Attribute("FillRule") == "NonZero" ? "F1 " + figures : figures;
        }

        /// <summary>
        /// Returns the bounds of a path's geometry, where its markup gives them plainly.
        /// </summary>
        private Rect? PathBounds(XElement path)
        {
            string data = (string)path.Attribute("Data");
            string key;
            if (data != null && ParserHelper.TryParseStaticResourceKey(data, out key))
            {
                Resource resource = FindResource(key);
                data = resource != null ? HoistableFigures(resource.Element) : null;
            }

            if (data == null)
            {
                XElement dataElement = path.Element(Xps("Path.Data"));
                data = dataElement != null ? HoistableFigures(dataElement.Elements().FirstOrDefault()) : null;
            }

            if (data == null)
            {
                return null;
            }

            // "F1 M 1, 2 L 3, 4 Z" is read as "M1,2 L3,4 Z".
            data = Regex.Replace(data, @"^\s*F\s*[01]\s*", string.Empty);
            data = Regex.Replace(data.Trim(), @"\s*,\s*", ",");

            Rect bounds;
            if (ParserHelper.TryParsePathBounds(data, out bounds) && bounds.Width > 0 && bounds.Height > 0)
            {
                return bounds;
            }

            return null;
        }

        /// <summary>
        /// Returns the transform that puts an image brush where the XPS markup places it.
        /// Silverlight stretches the image over the bounds of the path it fills and then applies
        /// the brush transform, whereas XPS maps the image onto its viewport first; so the
        /// transform maps the path bounds onto the viewport, then applies the XPS transform.
        /// Where the bounds are not known, the path is taken to be the image's own area.
        /// </summary>
        private Matrix ImageBrushPlacement(XElement brush)
        {
            Rect viewport;
            if (this.fillBounds == null || !ParserHelper.TryParseRect((string)brush.Attribute("Viewport"), out viewport)
                || viewport.Width <= 0 || viewport.Height <= 0)
            {
                return Matrix.Identity;
            }

            Rect bounds = this.fillBounds.Value;
            if ((string)brush.Attribute("ViewportUnits") == "RelativeToBoundingBox")
            {
                viewport = new Rect(
                    bounds.X + viewport.X * bounds.Width,
                    bounds.Y + viewport.Y * bounds.Height,
                    viewport.Width * bounds.Width,
                    viewport.Height * bounds.Height);
            }

            double scaleX = viewport.Width / bounds.Width;
            double scaleY = viewport.Height / bounds.Height;
            Matrix toViewport = new Matrix(scaleX, 0, 0, scaleY, viewport.X - bounds.X * scaleX, viewport.Y - bounds.Y * scaleY);

            return Multiply(toViewport, BrushTransform(brush));
        }

        /// <summary>
        /// Returns the XPS transform of an image brush, given as an attribute, a resource or a
        /// property element.
        /// </summary>
        private Matrix BrushTransform(XElement brush)
        {
            string value = (string)brush.Attribute("Transform");
            XElement transform = null;
            string key;

            if (value != null && ParserHelper.TryParseStaticResourceKey(value, out key))
            {
                Resource resource = FindResource(key);
                transform = resource != null ? resource.Element : null;
                value = null;
            }
            else if (value == null)
            {
                XElement propertyElement = brush.Element(Xps("ImageBrush.Transform"));
                transform = propertyElement != null ? propertyElement.Element(Xps("MatrixTransform")) : null;
            }

            if (transform != null)
            {
                value = (string)transform.Attribute("Matrix");
            }

            Matrix matrix;
            return ParserHelper.TryParseMatrix(value, out matrix) ? matrix : Matrix.Identity;
        }

        /// <summary>
        /// Returns the transform that applies <paramref name="first"/>, then <paramref name="second"/>.
        /// </summary>
        private static Matrix Multiply(Matrix first, Matrix second)
        {
            return new Matrix(
                first.M11 * second.M11 + first.M12 * second.M21,
                first.M11 * second.M12 + first.M12 * second.M22,
                first.M21 * second.M11 + first.M22 * second.M21,
                first.M21 * second.M12 + first.M22 * second.M22,
                first.OffsetX * second.M11 + first.OffsetY * second.M21 + second.OffsetX,
                first.OffsetX * second.M12 + first.OffsetY * second.M22 + second.OffsetY);
        }

        private void AppendText(XElement glyphs)
        {
            string unicodeString = (string)glyphs.Attribute("UnicodeString");

            // "{}" escapes a string that starts with "{", in XPS as in XAML.
            if (unicodeString != null && unicodeString.StartsWith("{}", StringComparison.Ordinal))
            {
                unicodeString = unicodeString.Substring(2);
            }

            double originY;
            double.TryParse((string)glyphs.Attribute("OriginY"), NumberStyles.Float, CultureInfo.InvariantCulture, out originY);

            PageText.Append(this.text, PageText.Decode(unicodeString), originY, ref this.lastOriginY);
        }

        /// <summary>
        /// Returns a color Silverlight reads: scRGB and profile colors become sRGB.
        /// </summary>
        private string ConvertColor(string value)
        {
            string trimmed = value.Trim();
            double[] channels;

            if (trimmed.StartsWith("sc#", StringComparison.Ordinal))
            {
                channels = ParseChannels(trimmed.Substring(3));
                if (channels == null || channels.Length < 3)
                {
                    return value;
                }

                // Alpha is optional and comes first; the color channels are linear.
                double alpha = channels.Length > 3 ? channels[0] : 1;
                int first = channels.Length > 3 ? 1 : 0;
                return FormatColor(alpha, ToSrgb(channels[first]), ToSrgb(channels[first + 1]), ToSrgb(channels[first + 2]));
            }

            if (trimmed.StartsWith("ContextColor ", StringComparison.Ordinal))
            {
                // "ContextColor profile alpha,channel,...": the profile can't be applied, so the
                // channels are read as sRGB, gray or CMYK by their number.
                string rest = trimmed.Substring("ContextColor ".Length).Trim();
                int space = rest.IndexOf(' ');
                channels = space > 0 ? ParseChannels(rest.Substring(space + 1)) : null;
                if (channels == null || channels.Length < 2)
                {
                    return value;
                }

                Warn(WarningReplacedColorContext, string.Format(CultureInfo.CurrentCulture, Resources.ReplacedColorContext, trimmed), WarningLevel.Information, true);

                double alpha = channels[0];
                switch (channels.Length - 1)
                {
                    case 1:
                        return FormatColor(alpha, channels[1], channels[1], channels[1]);
                    case 4:
                        double black = 1 - channels[4];
                        return FormatColor(alpha, (1 - channels[1]) * black, (1 - channels[2]) * black, (1 - channels[3]) * black);
                    default:
                        return channels.Length >= 4 ? FormatColor(alpha, channels[1], channels[2], channels[3]) : value;
                }
            }

            return value;
        }

        private static double[] ParseChannels(string list)
        {
            string[] parts = list.Split(',');
            double[] channels = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out channels[i]))
                {
                    return null;
                }
            }

            return channels;
        }

        private static double ToSrgb(double linear)
        {
            return linear <= 0.0031308 ? 12.92 * linear : 1.055 * Math.Pow(linear, 1 / 2.4) - 0.055;
        }

        private static string FormatColor(double alpha, double red, double green, double blue)
        {
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}",
                ToByte(alpha), ToByte(red), ToByte(green), ToByte(blue));
        }

        private static byte ToByte(double channel)
        {
            return (byte)Math.Round(255 * Math.Max(0, Math.Min(1, channel)));
        }

        private Uri ResolvePart(string value)
        {
            return UriHelper.CreatePartUri(this.baseUri, value.Trim());
        }

        /// <summary>
        /// Returns a link target: an absolute URI as it is, a link into the package as a part
        /// URI with its fragment, which <see cref="XpsDocumentExtensions.TryParseLinkTarget"/> reads.
        /// </summary>
        private string ResolveLink(string value)
        {
            Uri absolute;
            if (Uri.TryCreate(value.Trim(), UriKind.Absolute, out absolute))
            {
                return absolute.OriginalString;
            }

            return ResolvePart(value).OriginalString;
        }

        /// <summary>
        /// Returns the image part of an ImageSource, which may name a color profile beside it
        /// ("{ColorConvertedBitmap image profile}"); the profile can't be applied.
        /// </summary>
        private Uri ResolveImageSource(string value)
        {
            string source = value.Trim();
            if (source.StartsWith("{ColorConvertedBitmap", StringComparison.Ordinal))
            {
                string[] parts = source.Trim('{', '}').Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 1)
                {
                    Warn(WarningReplacedColorContext, string.Format(CultureInfo.CurrentCulture, Resources.ReplacedColorContext, source), WarningLevel.Information, true);
                    source = parts[1];
                }
            }

            return ResolvePart(source);
        }

        /// <summary>
        /// Loads a font part into the document's font cache, once; obfuscated fonts are read
        /// through <see cref="DeobfuscatedFontStream"/>.
        /// </summary>
        private void LoadFont(Uri fontUri)
        {
            if (!this.loadResources || this.failedParts.Contains(fontUri))
            {
                return;
            }

            GlyphsCache cache = this.document.GetFontCache();
            if (cache.ContainsFontFace(fontUri))
            {
                return;
            }

            Uri partUri = new Uri(UriHelper.GetUriStringWithoutFragment(fontUri), UriKind.RelativeOrAbsolute);
            try
            {
                Stream stream = this.context.Client.LoadRequiredPart(this.document.PackageReader, partUri, true);
                ContentType contentType = this.document.ContentTypes.GetContentType(partUri);
                string fileName = partUri.GetFileName();

                if ((contentType != null && contentType.Type == ContentType.TypeObfuscatedFont)
                    || fileName.EndsWith(".odttf", StringComparison.OrdinalIgnoreCase))
                {
                    stream = DeobfuscatedFontStream.Create(stream, fileName);
                }

                cache.AddFontFace(fontUri, stream);
            }
            catch (OperationCancelledException)
            {
                throw;
            }
            catch (Exception)
            {
                this.failedParts.Add(fontUri);
                Warn(WarningFailedToLoadPart, string.Format(CultureInfo.CurrentCulture, Resources.FailedToLoadPart, fontUri), WarningLevel.Severe, false);
            }
        }

        /// <summary>
        /// Reads an image part for the page, unless the document has it decoded already. PNG and
        /// JPEG go as they are; TIFF, which Silverlight can't decode, is decoded here into an
        /// <see cref="FixedPage.InlineImageType"/> image.
        /// </summary>
        private void LoadImage(Uri imageUri)
        {
            BitmapSource cached;
            if (!this.loadResources || this.images.ContainsKey(imageUri) || this.failedParts.Contains(imageUri)
                || this.document.GetImageCache().TryGetValue(imageUri, out cached))
            {
                return;
            }

            ContentType contentType = this.document.ContentTypes.GetContentType(imageUri);
            string type = contentType != null ? contentType.Type : null;

            try
            {
                if (type == ContentType.TypeImagePng || type == ContentType.TypeImageJpg)
                {
                    this.images[imageUri] = new StreamResourceInfo(LoadPart(imageUri), type);
                }
                else if (type == ContentType.TypeImageTiff)
                {
                    Stream image;
                    using (Stream tiff = LoadPart(imageUri))
                    {
                        image = TiffDecoder.Decode(tiff);
                    }

                    if (image != null)
                    {
                        this.images[imageUri] = new StreamResourceInfo(image, FixedPage.InlineImageType);
                    }
                    else
                    {
                        this.failedParts.Add(imageUri);
                        Warn(WarningSkippedImageContentType, string.Format(CultureInfo.CurrentCulture, Resources.SkippedImageContentType, imageUri, type), WarningLevel.Medium, false);
                    }
                }
                else
                {
                    this.failedParts.Add(imageUri);
                    if (type == ContentType.TypeImageWindowsMediaPhoto)
                    {
                        Warn(WarningSkippedImageContentType, string.Format(CultureInfo.CurrentCulture, Resources.SkippedImageContentType, imageUri, type), WarningLevel.Medium, false);
                    }
                    else
                    {
                        Warn(WarningSkippedImageUnknownContentType, string.Format(CultureInfo.CurrentCulture, Resources.SkippedImageUnknownContentType, imageUri, type), WarningLevel.Medium, false);
                    }
                }
            }
            catch (OperationCancelledException)
            {
                throw;
            }
            catch (Exception)
            {
                this.failedParts.Add(imageUri);
                Warn(WarningFailedToLoadPart, string.Format(CultureInfo.CurrentCulture, Resources.FailedToLoadPart, imageUri), WarningLevel.Severe, false);
            }
        }

        private Stream LoadPart(Uri partUri)
        {
            return this.context.Client.LoadRequiredPart(this.document.PackageReader, partUri, true, this.loadResources);
        }

        /// <summary>
        /// Reads the resource dictionaries of an element (inline ones and those in other parts)
        /// into a new innermost scope.
        /// </summary>
        /// <returns><see langword="true"/> if the element has resources.</returns>
        private bool PushResources(XElement element)
        {
            XElement resourcesElement = element.Element(Xps(element.Name.LocalName + ".Resources"));
            if (resourcesElement == null)
            {
                return false;
            }

            Dictionary<string, Resource> scope = new Dictionary<string, Resource>();
            foreach (XElement dictionary in resourcesElement.Elements(Xps("ResourceDictionary")))
            {
                Uri dictionaryUri = this.baseUri;
                IEnumerable<XElement> entries = dictionary.Elements();

                string source = (string)dictionary.Attribute("Source");
                if (source != null)
                {
                    dictionaryUri = ResolvePart(source);
                    XDocument remote = LoadDictionary(dictionaryUri);
                    entries = remote != null ? remote.Root.Elements() : Enumerable.Empty<XElement>();
                }

                foreach (XElement entry in entries)
                {
                    string key = (string)entry.Attribute(XName.Get("Key", Xmlns.ResourceDictionaryKey));
                    if (key != null)
                    {
                        scope[key] = new Resource(entry, dictionaryUri);
                    }
                }
            }

            this.resources.Add(scope);
            return true;
        }

        private void PopResources()
        {
            this.resources.RemoveAt(this.resources.Count - 1);
        }

        private Resource FindResource(string key)
        {
            for (int i = this.resources.Count - 1; i >= 0; i--)
            {
                Resource resource;
                if (this.resources[i].TryGetValue(key, out resource))
                {
                    return resource;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads a resource dictionary part, through the document's XML cache.
        /// </summary>
        private XDocument LoadDictionary(Uri dictionaryUri)
        {
            SimpleCache<XDocument> cache = this.document.XmlCache;
            XDocument dictionary;
            if (cache.TryGetValue(dictionaryUri, out dictionary))
            {
                return dictionary;
            }

            try
            {
                using (Stream stream = LoadPart(dictionaryUri))
                {
                    dictionary = XDocument.Load(stream);
                }
            }
            catch (OperationCancelledException)
            {
                throw;
            }
            catch (Exception)
            {
                Warn(WarningFailedToLoadPart, string.Format(CultureInfo.CurrentCulture, Resources.FailedToLoadPart, dictionaryUri), WarningLevel.Severe, false);
                return null;
            }

            cache.AddToMemory(dictionaryUri, dictionary);
            cache.Commit();
            return dictionary;
        }

        private void Warn(int number, string message, WarningLevel level, bool isSingletonWarning)
        {
            this.context.AddWarning(number, message, level, isSingletonWarning);
        }

        /// <summary>
        /// A resource dictionary entry and the part whose URIs it is relative to.
        /// </summary>
        private class Resource
        {
            public Resource(XElement element, Uri baseUri)
            {
                this.Element = element;
                this.BaseUri = baseUri;
            }

            public XElement Element { get; private set; }

            public Uri BaseUri { get; private set; }
        }
    }
}
