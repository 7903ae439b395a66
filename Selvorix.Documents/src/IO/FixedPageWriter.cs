namespace Selvorix.Documents.IO
{
    using System;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Generates the XAML markup for a fixed page.
    /// </summary>
    public class FixedPageWriter : IDisposable
    {
        private XmlWriter xml;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPageWriter"/> class.
        /// </summary>
        /// <param name="output">A <see cref="StringBuilder"/> instance that receives the output.</param>
        public FixedPageWriter(StringBuilder output)
        {
            // The declaration is omitted because the markup goes into a StringBuilder as a
            // fragment to be parsed as XAML, not stored as a standalone document.
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true
            };

            this.xml = XmlWriter.Create(output, settings);
        }

        /// <summary>
        /// Writes the namespace declarations for the fixed page.
        /// </summary>
        public virtual void WriteNamespaceDeclarations()
        {
            // These are written as attributes, so this must be called right after the root start
            // tag and before any child element is written.
            this.WriteAttributeString(WebPackageConstants.Xmlns,     WebPackageConstants.XamlNamespace);
            // The four-argument overload takes the prefix first: "xmlns" with the local name "x"
            // declares xmlns:x, and so on.
            this.WriteAttributeString(WebPackageConstants.Xmlns, WebPackageConstants.XmlnsX,    null, WebPackageConstants.XamlXNamespace);
            this.WriteAttributeString(WebPackageConstants.Xmlns, WebPackageConstants.XmlnsI,    null, WebPackageConstants.InteractivityNamespace);
            this.WriteAttributeString(WebPackageConstants.Xmlns, WebPackageConstants.XmlnsWebs, null, WebPackageConstants.WebsNamespace);
        }

        /// <summary>
        /// Writes the specified XML start tag.
        /// </summary>
        /// <param name="localName">The local name.</param>
        /// <param name="ns">The namespace URI.</param>
        /// <returns><see langword="true"/> to write all the child nodes and the end tag; otherwise, <see langword="false"/> to do nothing else.</returns>
        public virtual bool WriteStartElement(string localName, string ns)
        {
            // The return value lets an override suppress an element: when it returns false the
            // caller must write neither children nor the end tag, keeping start and end tags
            // balanced.
            this.xml.WriteStartElement(localName, ns);

            return true;
        }

        /// <summary>
        /// When overridden in a derived class, writes the start tag with the specified prefix.
        /// </summary>
        /// <param name="prefix">The namespace prefix of the element.</param>
        /// <param name="localName">The local name of the element.</param>
        /// <param name="ns">The full namespace URI.</param>
        /// <returns><see langword="true"/> to write all the child nodes and the end tag; otherwise, <see langword="false"/> to do nothing else.</returns>
        public virtual bool WriteStartElement(string prefix, string localName, string ns)
        {
            this.xml.WriteStartElement(prefix, localName, ns);

            return true;
        }

        /// <summary>
        /// Writes the end tag of an element.
        /// </summary>
        public void WriteEndElement()
        {
            this.xml.WriteEndElement();
        }

        /// <summary>
        /// Writes an attribute with the specified local name and value.
        /// </summary>
        /// <param name="localName">The local name of the attribute.</param>
        /// <param name="value">The attribute value.</param>
        public void WriteAttributeString(string localName, string value)
        {
            this.xml.WriteAttributeString(localName, value);
        }

        /// <summary>
        /// Writes an attribute with the specified local name, namespace URI, and value.
        /// </summary>
        /// <param name="localName">The local name of the attribute.</param>
        /// <param name="ns">The namespace URI for the attribute.</param>
        /// <param name="value">The attribute value.</param>
        public void WriteAttributeString(string localName, string ns, string value)
        {
            this.xml.WriteAttributeString(localName, ns, value);
        }

        /// <summary>
        /// Writes an attribute with the specified prefix, local name, namespace URI, and value.
        /// </summary>
        /// <param name="prefix">The namespace prefix for the attribute.</param>
        /// <param name="localName">The local name of the attribute.</param>
        /// <param name="ns">The namespace URI for the attribute.</param>
        /// <param name="value">The attribute value.</param>
        public void WriteAttributeString(string prefix, string localName, string ns, string value)
        {
            this.xml.WriteAttributeString(prefix, localName, ns, value);
        }

        /// <summary>
        /// Writes the markup for the hyperlink behavior.
        /// </summary>
        public virtual void WriteHyperlinkBehavior()
        {
            bool writeElements = this.WriteStartElement(WebPackageConstants.HyperlinkBehavior, WebPackageConstants.BehaviorsNamespace);

            if (writeElements)
            {
                this.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the markup for the image behavior.
        /// </summary>
        public virtual void WriteImageBehavior()
        {
            bool writeElements = this.WriteStartElement(WebPackageConstants.ImageBehavior, WebPackageConstants.BehaviorsNamespace);

            if (writeElements)
            {
                this.WriteEndElement();
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with deallocating, releasing, 
        /// or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)this.xml).Dispose();
        }
    }
}
