/*
 * Holds an opened XPS package together with per-document caches for glyphs, decoded bitmaps and
 * parsed XML. The package's structure (content types, core properties, document sequence,
 * annotations, thumbnail) is exposed through properties that the constructor leaves unset and that
 * are assigned internally afterwards. The page count is worked out on first read by walking every
 * page, then stored. Dispose releases the caches and the package reader once; later calls do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using Selvorix.Documents.Fonts;
using System.Xml.Linq;
using Selvorix.Documents.IO;
using System.Linq;
using Selvorix.Documents.Annotations.Storage;
using Selvorix.Documents.Cache;

namespace Selvorix.Documents
{
    /// <summary>
    /// Fixed-layout XPS Document
    /// </summary>
    public class XpsDocument : XpsPart, IDisposable
    {
        #region Fields

        int pageCount;
        bool disposed;

        #endregion

        #region CTOR

        /// <summary>
        /// Create a new XpsDocument instance
        /// </summary>
        internal XpsDocument(IPackageReader packageReader)
            : base(null, null)
        {
            // Zero marks the count as not yet computed; see PageCount.
            pageCount = 0;
            this.PackageReader = packageReader;
            this.GlyphsCache = new GlyphsCache();
            this.ImageCache = new SimpleCache<BitmapSource>(16);
            this.XmlCache = new SimpleCache<XDocument>(4);
        }
        #endregion

        #region Methods

        public void Dispose()
        {
            if (!disposed)
            {
                // Set before releasing anything, so a repeated call skips the whole body.
                disposed = true;
                // The glyph cache is disposed, while the image and XML caches are only cleared;
                // the package reader is released last.
                this.GlyphsCache.Dispose();
                this.ImageCache.Clear();
                this.XmlCache.Clear();
                this.PackageReader.Dispose();
            }
        }

        /// <summary>
        /// Gets the cache of the bitmaps decoded for this document's pages.
        /// </summary>
        internal SimpleCache<BitmapSource> GetImageCache()
        {
            return this.ImageCache;
        }

        /// <summary>
        /// Gets the cache of the fonts loaded from this document's package.
        /// </summary>
        internal GlyphsCache GetFontCache()
        {
            return this.GlyphsCache;
        }

        #endregion Methods

        #region Properties

        internal GlyphsCache GlyphsCache { get; private set; }

        internal SimpleCache<BitmapSource> ImageCache { get; private set; }

        internal SimpleCache<XDocument> XmlCache { get; private set; }

        public int PageCount
        {
            get
            {
                // Because zero is the marker, a document with no pages is recounted on every read.
                // FixedDocumentSequence must already be set, since AllPages dereferences it.
                if (pageCount == 0)
                    this.pageCount = this.AllPages().Count();
                return pageCount;
            }
        }

        public IPackageReader PackageReader { get; private set; }

        /// <summary>
        /// This and the properties below are null until assigned after construction.
        /// </summary>
        public IEnumerable<ContentType> ContentTypes { get; internal set; }

        public PackageProperties CoreDocumentProperties { get; internal set; }

        public FixedDocumentSequence FixedDocumentSequence { get; internal set; }

        public AnnotationStore Annotations { get; internal set; }

        public XpsThumbnail Thumbnail { get; internal set; }

        #endregion
    }
}
