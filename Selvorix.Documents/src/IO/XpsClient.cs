/*
 * Loads XPS packages through operations started with the base class's BeginOperation, and reports
 * each result through one of three completion events. Loading a document first reads the content
 * types and the package relationships. It then follows the fixed representation relationship down
 * to the fixed document sequence, its fixed documents and their page headers. Full page parsing,
 * story fragments and resource streams are loaded later by separate calls. Each part read in this
 * class goes through LoadRequiredPart, which asks the IPackageReader for the part, falls back to
 * concatenated piece parts, and returns a readable, seekable stream. Cancellation noticed while a
 * part request is pending surfaces as OperationCancelledException and is reported as a cancelled
 * result, not as an error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Selvorix.Documents.ComponentModel;
using Selvorix.Documents.DocumentStructures;
using Selvorix.Documents.IO;

namespace Selvorix.Documents.IO
{
    /// <summary>
    /// Provides methods for the asynchronous loading of an XPS Document.
    /// </summary>
    public class XpsClient : AsyncOperationClient
    {
        /// <summary>
        /// Occurs when an asynchronous XPS Document loading operation is completed.
        /// </summary>
        public event EventHandler<LoadXpsDocumentCompletedEventArgs> LoadXpsDocumentCompleted;

        /// <summary>
        /// Occurs when an asynchronous loading operation is completed.
        /// </summary>
        public event EventHandler<LoadFixedPageCompletedEventArgs> LoadFixedPageCompleted;

        /// <summary>
        /// Occurs when an asynchronous resource loading operation is completed.
        /// </summary>
        public event EventHandler<LoadResourceCompletedEventArgs> LoadResourceCompleted;

        /// <summary>
        /// Loads an XPS Document asynchronously.
        /// </summary>
        /// <param name="packageReader">An <see cref="IPackageReader"/> that provides access to the package 
        ///   that contains the XPS Document.</param>
        public void LoadXpsDocumentAsync(IPackageReader packageReader)
        {
            // Uses fresh default LoadXpsDocumentSettings and no user state, so the completion
            // event carries a null UserState.
            LoadXpsDocumentAsync(packageReader, new LoadXpsDocumentSettings(), null);
        }

        /// <summary>
        /// Loads an XPS Document asynchronously.
        /// </summary>
        /// <param name="packageReader">An <see cref="IPackageReader"/> that provides access to the package 
        ///   that contains the XPS Document.</param>
        /// <param name="settings">A set of <see cref="LoadSettings"/> to customize the loading process.</param>
        public void LoadXpsDocumentAsync(IPackageReader packageReader, LoadXpsDocumentSettings settings)
        {
            // Forwards with no user state; the three-argument overload does all validation.
            LoadXpsDocumentAsync(packageReader, settings, null);
        }

        /// <summary>
        /// Loads an XPS Document asynchronously.
        /// </summary>
        /// <param name="packageReader">An <see cref="IPackageReader"/> that provides access to the package 
        ///   that contains the XPS Document.</param>
        /// <param name="settings">A set of <see cref="LoadSettings"/> to customize the loading process.</param>
        /// <param name="userState">A user-supplied state object.</param>
        public void LoadXpsDocumentAsync(IPackageReader packageReader, LoadXpsDocumentSettings settings, object userState)
        {
            // Validation happens on the caller's thread before any operation starts, so a null
            // argument throws here and never reaches the completion event.
            if (packageReader == null)
            {
                throw new ArgumentNullException("packageReader");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // The anonymous delegate captures packageReader and settings; the returned
            // LoadXpsDocumentCompletedEventArgs is what OnLoadXpsDocumentCompleted casts back from
            // object.
            BeginOperation(
                delegate
                {
                    return LoadXpsDocument(packageReader, settings);
                },
                OnLoadXpsDocumentCompleted,
                userState);
        }

        /// <summary>
        /// Loads a fixed page asynchronously.
        /// </summary>
        /// <param name="pageContent">A <see cref="PageContent"/> that specifies the fixed page to load.</param>
        public void LoadFixedPageAsync(PageContent pageContent)
        {
            // Uses default LoadFixedPageSettings and no user state.
            LoadFixedPageAsync(pageContent, new LoadFixedPageSettings(), null);
        }

        /// <summary>
        /// Loads a fixed page asynchronously.
        /// </summary>
        /// <param name="pageContent">A <see cref="PageContent"/> that specifies the fixed page to load.</param>
        /// <param name="settings">A set of <see cref="LoadSettings"/> to customize the loading process.</param>
        public void LoadFixedPageAsync(PageContent pageContent, LoadFixedPageSettings settings)
        {
            // Forwards with no user state; the three-argument overload performs the UI-thread
            // check and the null checks.
            LoadFixedPageAsync(pageContent, settings, null);
        }

        /// <summary>
        /// Loads a fixed page asynchronously.
        /// </summary>
        /// <param name="pageContent">A <see cref="PageContent"/> that specifies the fixed page to load.</param>
        /// <param name="settings">A set of <see cref="LoadSettings"/> to customize the loading process.</param>
        /// <param name="userState">A user-supplied state object.</param>
        public void LoadFixedPageAsync(PageContent pageContent, LoadFixedPageSettings settings, object userState)
        {
            // This overload alone checks the UI thread, and it does so before the null checks.
            UISynchronizationContext.Current.EnsureUIThread();

            if (pageContent == null)
            {
                throw new ArgumentNullException("pageContent");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // The page load runs as an operation whose result, including any error or
            // cancellation, is delivered through LoadFixedPageCompleted rather than thrown to this
            // caller.
            BeginOperation(
                delegate
                {
                    return LoadFixedPage(pageContent, settings);
                },
                OnLoadFixedPageCompleted,
                userState);
        }

        /// <summary>
        /// Loads an associated resource asynchronously.
        /// </summary>
        /// <param name="resource">An <see cref="XpsResource"/>
        ///   whose <see cref="XpsResource.Uri">Uri</see>
        ///   property identifies the associated resource to load.</param>
        public void LoadResourceAsync(XpsResource resource)
        {
            // Forwards with no user state.
            LoadResourceAsync(resource, null);
        }

        /// <summary>
        /// Loads an associated resource asynchronously.
        /// </summary>
        /// <param name="resource">An <see cref="XpsResource"/>
        ///   whose <see cref="XpsResource.Uri">Uri</see>
        ///   property identifies the associated resource to load.</param>
        /// <param name="userState">A user-supplied state object.</param>
        public void LoadResourceAsync(XpsResource resource, object userState)
        {
            // A null resource throws at once; failures while reading the part are reported later
            // through LoadResourceCompleted.
            if (resource == null)
            {
                throw new ArgumentNullException("resource");
            }

            // LoadResource turns the stream, error or cancellation into
            // LoadResourceCompletedEventArgs for OnLoadResourceCompleted.
            BeginOperation(
                delegate
                {
                    return LoadResource(resource);
                },
                OnLoadResourceCompleted,
                userState);
        }

        /// <summary>
        /// Raises LoadXpsDocumentCompleted with the args built by LoadXpsDocument; when no handler
        /// is attached the result is dropped.
        /// </summary>
        private void OnLoadXpsDocumentCompleted(object ea)
        {
            if (LoadXpsDocumentCompleted != null)
            {
                LoadXpsDocumentCompleted(this, (LoadXpsDocumentCompletedEventArgs)ea);
            }
        }

        /// <summary>
        /// Raises LoadFixedPageCompleted with the args built by LoadFixedPage, cast back from
        /// object; does nothing without subscribers.
        /// </summary>
        private void OnLoadFixedPageCompleted(object ea)
        {
            if (LoadFixedPageCompleted != null)
            {
                LoadFixedPageCompleted(this, (LoadFixedPageCompletedEventArgs)ea);
            }
        }

        /// <summary>
        /// Raises LoadResourceCompleted with the args built by LoadResource; an unobserved result's
        /// stream is not disposed here.
        /// </summary>
        private void OnLoadResourceCompleted(object ea)
        {
            if (LoadResourceCompleted != null)
            {
                LoadResourceCompleted(this, (LoadResourceCompletedEventArgs)ea);
            }
        }

        /// <summary>
        /// Builds the whole document model from the package and always returns args: on success
        /// they hold the document, on cancellation cancelled is true, and on any other failure the
        /// error is an XpsClientException with a null document.
        /// </summary>
        private AsyncCompletedEventArgs LoadXpsDocument(IPackageReader packageReader, LoadXpsDocumentSettings settings)
        {
            Exception error = null;
            // If the operation is already cancelled before work starts, nothing is read and the
            // args report cancellation with no document.
            bool cancelled = IsCurrentOperationCancelled;
            XpsDocument document = null;

            if (!cancelled)
            {
                // The document is created before the try, but each failure path below sets it back
                // to null, so callers never receive a partly loaded document.
                document = new XpsDocument(packageReader);

                try
                {
                    // Parse '[Content_Types].xml'.
                    document.ContentTypes = LoadContentTypes(packageReader);

                    // Parse package-level relationships.
                    document.Relationships = LoadRelationships(packageReader, String.Empty, true);

                    // Relationships are required at package level, so a missing relationships part
                    // throws from LoadRelationships; the null test covers a null return.
                    if (document.Relationships != null)
                    {
                        // Relationships are handled in package order; a second relationship of the
                        // same handled type overwrites the earlier result, since each branch
                        // assigns a single property.
                        foreach (PackageRelationship relationship in document.Relationships)
                        {
                            if (relationship.RelationshipType
                                == "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties")
                            {
                                // Parse 'core-properties' part.
                                if (settings.IncludeProperties)
                                {
                                    // The properties part is read only when requested, but the
                                    // relationship is still recognised, so it does not fall
                                    // through to the skipped-relation warning.
                                    document.CoreDocumentProperties = LoadPackageProperties(packageReader, relationship.TargetUri);
                                }
                            }
                            else if (relationship.RelationshipType ==
                                     "http://schemas.microsoft.com/xps/2005/06/fixedrepresentation")
                            {
                                // Parse 'FixedRepresentation' part.
                                document.FixedDocumentSequence = LoadFixedDocumentSequence(document, relationship.TargetUri, settings);
                            }
                            else if (relationship.RelationshipType ==
                                     "http://schemas.microsoft.com/xps/2005/06/required-resource")
                            {
                                // Parse 'DocumentThumbnail' part.
                                document.Thumbnail = new XpsThumbnail(document, relationship.TargetUri);
                            }
                            else
                            {
                                // Unrecognised package relationships are not fatal; they become
                                // information warnings attached to the document, subject to the
                                // settings.
                                EmitWarning(
                                    100,
                                    String.Format(Resources.SkippedXpsDocumentRelation, relationship.RelationshipType),
                                    WarningLevel.Information,
                                    document,
                                    settings);
                            }
                        }
                    }

                    // Ensure that we have successfully loaded the FixedDocumentSequence part.
                    if (document.FixedDocumentSequence == null)
                    {
                        // Thrown inside the try, so the general catch below wraps it again in an
                        // XpsClientException with the same message and clears the document.
                        throw new XpsClientException(Resources.InvalidXpsPackage);
                    }
                }
                catch (OperationCancelledException)
                {
                    // Cancellation raised by any part request deep in the load ends here as a
                    // cancelled result with no error.
                    document = null;
                    cancelled = true;
                }
                catch (Exception e)
                {
                    // Every other failure, including malformed XML or a missing required part, is
                    // reported as an invalid package with the original exception kept as the inner
                    // exception.
                    error = new XpsClientException(Resources.InvalidXpsPackage, e);
                    document = null;
                }
            }

            // UserSuppliedState comes from the current operation, so the event carries whatever
            // state was passed to LoadXpsDocumentAsync.
            return new LoadXpsDocumentCompletedEventArgs(
                error,
                cancelled,
                document,
                CurrentOperation.UserSuppliedState);
        }

        /// <summary>
        /// Parses one page and, on first use, its relationships and story fragments, storing the
        /// loaded data on pageContent itself; this method sets no cancelled flag before it starts,
        /// so cancellation is reported only when it arises from a part request.
        /// </summary>
        private AsyncCompletedEventArgs LoadFixedPage(PageContent pageContent, LoadFixedPageSettings settings)
        {
            Exception error = null;
            bool cancelled = false;

            PackageReaderResult fixedPage = null;

            try
            {
                FixedPageParser fixedPageParser = new FixedPageParser();
                // The parser receives this client along with the page and settings, and its result
                // is the fixedPage returned in the event args.
                fixedPage = fixedPageParser.ParsePageContent(this, pageContent, settings);

                bool isStoryFragmentPartLoaded = pageContent.IsStoryFragmentPartLoaded;

                // The flag is set after the relationships are loaded. If that load fails or is
                // cancelled, a later call retries it, and Relationships stays as it was.
                if (!isStoryFragmentPartLoaded)
                {
                    // Now parse the StoryFragment relationships.
                    pageContent.Relationships = LoadRelationships(
                        pageContent.Owner.PackageReader,
                        pageContent.Uri.OriginalString,
                        false);

                    pageContent.IsStoryFragmentPartLoaded = true;
                }

                // Relationships are optional at page level, so a page without a relationships part
                // leaves this null and skips story-fragment loading.
                if (pageContent.Relationships != null)
                {
                    // Story fragments load at most once: after a successful pass StoryFragments is
                    // non-null, so later calls skip this block.
                    if (settings.IncludeStoryFragments && pageContent.StoryFragments == null)
                    {
                        // Only the first story-fragment relationship is loaded; non-matching
                        // relationships seen before it raise warnings, while those after it are
                        // never looked at because of the break.
                        foreach (PackageRelationship relationship in pageContent.Relationships)
                        {
                            if (relationship.RelationshipType ==
                                "http://schemas.microsoft.com/xps/2005/06/story-fragment")
                            {
                                pageContent.StoryFragments = LoadStoryFragments(
                                    pageContent.Owner.PackageReader,
                                    relationship.TargetUri);
                                break;
                            }
                            else
                            {
                                // Warnings for skipped page relationships are attached to
                                // pageContent itself.
                                EmitWarning(
                                    103,
                                    String.Format(
                                        Resources.SkippedPageContentRelation,
                                        relationship.RelationshipType),
                                    WarningLevel.Information,
                                    pageContent,
                                    settings);
                            }
                        }

                        // An empty array marks the fragments as checked when the page has no
                        // story-fragment relationship, so the relationships are not scanned again.
                        if (pageContent.StoryFragments == null)
                        {
                            pageContent.StoryFragments = new StoryFragment[0];
                        }
                    }
                }
            }
            catch (OperationCancelledException)
            {
                // Cancellation discards the parsed page, but relationships or fragments already
                // stored on pageContent remain.
                cancelled = true;
                fixedPage = null;
            }
            catch (Exception e)
            {
                // Unlike document loading, the exception is passed through unwrapped, so handlers
                // may see XpsClientException or any parser or enum-parsing exception.
                error = e;
                fixedPage = null;
            }

            return new LoadFixedPageCompletedEventArgs(
                error,
                cancelled,
                pageContent,
                fixedPage,
                settings,
                CurrentOperation.UserSuppliedState);
        }

        /// <summary>
        /// Reads the resource's part as a required part; the caller owns the returned stream.
        /// </summary>
        private AsyncCompletedEventArgs LoadResource(XpsResource resource)
        {
            Exception error = null;
            bool cancelled = false;
            Stream stream = null;

            try
            {
                // Because the part is required, a missing part becomes an error in the event args
                // rather than a null stream with no error.
                stream = LoadRequiredPart(resource, true);
            }
            catch (OperationCancelledException)
            {
                cancelled = true;
                stream = null;
            }
            catch (Exception e)
            {
                error = e;
                stream = null;
            }

            return new LoadResourceCompletedEventArgs(
                error,
                cancelled,
                resource,
                stream,
                CurrentOperation.UserSuppliedState);
        }

        /// <summary>
        /// Reads the required content-types part; Default entries map file extensions and Override
        /// entries map single part names, and both are matched in the root element's namespace.
        /// </summary>
        private IEnumerable<ContentType> LoadContentTypes(IPackageReader packageReader)
        {
            using (Stream stream = LoadRequiredPart(packageReader, "[Content_Types].xml", true))
            {
                XDocument document = XDocument.Load(stream);

                // A missing Extension or ContentType attribute casts to null rather than throwing,
                // because the explicit string conversion of a null XAttribute yields null.
                var defaults = document.Descendants(XName.Get("Default", document.Root.Name.NamespaceName))
                                .Select(element => new ContentType { Extension = (string)element.Attribute("Extension"), Type = (string)element.Attribute("ContentType") });
                var overrides = document.Descendants(XName.Get("Override", document.Root.Name.NamespaceName)).
                                Select(element => new ContentType { Path = UriHelper.CreatePartUri((string)element.Attribute("PartName")), Type = (string)element.Attribute("ContentType") });

                // Defaults come before overrides in the result; for example two Default and one
                // Override element give a three-item array whose last item is the override.
                var contentTypes = defaults.Concat(overrides);

                // The lazy query is run here while the XDocument is in scope, so callers get a
                // fixed array.
                return contentTypes.ToArray();
            }
        }

        /// <summary>
        /// Collects every child element of coreProperties as a name/value pair, keeping the
        /// namespaced XName so that properties from different vocabularies with the same local name
        /// stay distinct.
        /// </summary>
        private PackageProperties LoadPackageProperties(IPackageReader packageReader, Uri partUri)
        {
            using (Stream stream = LoadRequiredPart(packageReader, partUri, true))
            {
                XDocument document = XDocument.Load(stream);

                var properties = document.Descendants(XName.Get("coreProperties", document.Root.Name.NamespaceName)).
                                Elements().
                                Select(element => new KeyValuePair<XName, string>(element.Name, element.Value));

                return new PackageProperties(properties);
            }
        }

        /// <summary>
        /// The print ticket part is required, so a missing part or malformed XML raises an
        /// exception; the returned PrintTicket is constructed without arguments.
        /// </summary>
        private PrintTicket LoadPrintTicket(IPackageReader packageReader, Uri partUri)
        {
            using (Stream stream = LoadRequiredPart(packageReader, partUri, true))
            {
                XDocument document = XDocument.Load(stream);
            }

            return new PrintTicket();
        }

        /// <summary>
        /// Builds the sequence part: its relationships first, then every referenced fixed document
        /// in order, with page numbering continued across documents.
        /// </summary>
        private FixedDocumentSequence LoadFixedDocumentSequence(
            XpsDocument owner,
            Uri partUri,
            LoadXpsDocumentSettings settings)
        {
            FixedDocumentSequence sequence = new FixedDocumentSequence(owner, partUri);

            // Parse part-level relationships.
            sequence.Relationships = LoadRelationships(owner.PackageReader, partUri, false);

            if (sequence.Relationships != null)
            {
                foreach (PackageRelationship relationship in sequence.Relationships)
                {
                    if (relationship.RelationshipType == "http://schemas.microsoft.com/xps/2005/06/annotations")
                    {
                        // Parse 'Annotation' part.
                        if (settings.IncludeAnnotations)
                        {
                            using (var stream = LoadRequiredPart(
                                    owner.PackageReader, relationship.TargetUri, true))
                            {
                                // A new AnnotationStore is created for each annotations
                                // relationship, so when there are several, the last one loaded
                                // replaces the earlier ones on the owner.
                                owner.Annotations = new Annotations.Storage.AnnotationStore();
                                owner.Annotations.Load(stream);
                            }
                        }
                    }
                    else if (relationship.RelationshipType == "http://schemas.microsoft.com/xps/2005/06/printticket")
                    {
                        // Parse 'PrintTicket' part.
                        sequence.PrintTicket = LoadPrintTicket(owner.PackageReader, relationship.TargetUri);
                    }
                    else
                    {
                        // Unknown sequence relationships produce warning 101 attached to the
                        // sequence.
                        EmitWarning(
                            101,
                            String.Format(
                                Resources.SkippedFixedDocumentSequenceRelation,
                                relationship.RelationshipType),
                            WarningLevel.Information,
                            sequence,
                            settings);
                    }
                }
            }

            // Parse the fixed documents referenced by this FixedDocumentSequence.
            using (Stream stream = LoadRequiredPart(owner.PackageReader, partUri, true))
            {
                XDocument document = XDocument.Load(stream);

                var docRefs = document.Descendants(
                        XName.Get("DocumentReference", "http://schemas.microsoft.com/xps/2005/06"))
                        .Select((element, index) => new { Element = element, Index = index });

                // Running total of pages in earlier documents; it sets the first page number of
                // the next document.
                int pageOffset = 0;

                List<FixedDocument> fixedDocuments = new List<FixedDocument>();

                foreach (var docRef in docRefs)
                {
                    FixedDocument fixedDocument = LoadFixedDocument(
                        owner,
                        UriHelper.CreatePartUri(partUri, (string)docRef.Element.Attribute("Source")),
                        docRef.Index,
                        pageOffset,
                        settings);

                    // For example, if the first document has 5 pages, the second starts with
                    // pageOffset 5 and its first page gets PageNumber 6.
                    pageOffset += fixedDocument.Pages.Count();

                    fixedDocuments.Add(fixedDocument);
                }

                // Stored only after every document has loaded; a failure part way leaves
                // FixedDocuments unset and propagates to LoadXpsDocument.
                sequence.FixedDocuments = fixedDocuments.ToArray();
            }

            return sequence;
        }

        /// <summary>
        /// Loads one fixed document's page headers and then its relationships; docNumber is
        /// zero-based and pageOffset is the count of pages in the documents before it.
        /// </summary>
        private FixedDocument LoadFixedDocument(XpsDocument owner, Uri docUri, int docNumber, int pageOffset, LoadXpsDocumentSettings settings)
        {
            FixedDocument fixedDocument = new FixedDocument(owner, docUri);
            fixedDocument.DocumentNumber = docNumber;

            // These locals are shared by all page headers of this document through ref, so the
            // first size read from a page part is reused for later pages that declare no size.
            double pageWidth =0;
            double pageHeight = 0;

            using (Stream stream = LoadRequiredPart(fixedDocument, true))
            {
                XDocument document = XDocument.Load(stream);

                // Only PageContent elements in the XPS namespace count, and their zero-based index
                // combined with pageOffset gives each page number.
                fixedDocument.Pages = document.Descendants(XName.Get("PageContent", "http://schemas.microsoft.com/xps/2005/06"))
                                    .Select((pageContent, index) => new { Element = pageContent, Index = index })
                                    .Select(pageContent => LoadPageContentHeader(owner, fixedDocument, docUri, pageContent.Element, pageContent.Index, pageOffset, ref pageWidth, ref pageHeight))
                                    .ToArray();
            }

            // Relationships are optional at document level; the relationships part is read after
            // the pages.
            fixedDocument.Relationships = LoadRelationships(owner.PackageReader, docUri, false);

            if (fixedDocument.Relationships != null)
            {
                foreach (PackageRelationship relationship in fixedDocument.Relationships)
                {
                    if (relationship.RelationshipType == "http://schemas.microsoft.com/xps/2005/06/documentstructure")
                    {
                        // Parse 'DocumentStructure' part.
                        XpsStructure xpsStructure = new XpsStructure(owner, relationship.TargetUri);

                        if (settings.IncludeDocumentStructures)
                        {
                            using (Stream stream = LoadRequiredPart(
                                owner.PackageReader, relationship.TargetUri, true))
                            {
                                XDocument document = XDocument.Load(stream);

                                // Each Outline element in the document-structure namespace becomes
                                // an OutlineEntry; a missing OutlineLevel gives null, and
                                // OutlineTarget is resolved against the structure part's URI.
                                xpsStructure.DocumentOutline = document.Descendants(
                                                XName.Get("Outline",
                                                "http://schemas.microsoft.com/xps/2005/06/documentstructure"))
                                                .Select((outline, index) => new { Element = outline, Index = index })
                                                .Select(outline => new OutlineEntry()
                                                                    {
                                                                        OutlineLevel =
                                                                            (int?)outline.Element.
                                                                                       Attribute("OutlineLevel"),
                                                                        OutlineTarget = UriHelper.CreatePartUri(relationship.TargetUri, (string)outline.Element.
                                                                                  Attribute("OutlineTarget")),
                                                                        Description =
                                                                            (string)outline.Element.
                                                                                       Attribute("Description"),
                                                                        EntryIndex = outline.Index
                                                                    }).ToArray();
                                // Each Story element becomes a Story whose fragment references are
                                // collected from its descendants; a missing Page attribute throws,
                                // because the explicit int conversion of a null XAttribute is not
                                // allowed.
                                xpsStructure.DocumentContent = document.Descendants(XName.Get("Story", "http://schemas.microsoft.com/xps/2005/06/documentstructure")).
                                                                Select(story => new Story()
                                                                    {
                                                                        StoryName =
                                                                                    (string)
                                                                                    story.Attribute("StoryName"),
                                                                        Fragments = story.Descendants(XName.Get("StoryFragmentReference",
                                                                            "http://schemas.microsoft.com/xps/2005/06/documentstructure")).
                                                                            Select(
                                                                            storyFragmentReference =>
                                                                            new StoryFragmentReference()
                                                                            {
                                                                                FragmentName = (string)storyFragmentReference.Attribute("StoryFragmentName"),
                                                                                Page = (int)storyFragmentReference.Attribute("Page")
                                                                            }).ToArray()
                                                                    }).ToArray();
                            }
                        }

                        // When several documentstructure relationships exist, the last one
                        // processed is the one kept.
                        fixedDocument.DocumentStructure = xpsStructure;
                    }
                    else if (relationship.RelationshipType == "http://schemas.microsoft.com/xps/2005/06/signature-definitions")
                    {
                        // Parse 'signature-definition' part.
                        var signatureDefinition = new XpsSignatureDefinition(owner, relationship.TargetUri);
                    }
                    else if (relationship.RelationshipType == "http://schemas.microsoft.com/xps/2005/06/required-resource")
                    {
                        // Pars 'DocumentThumbnail' part.
                        fixedDocument.Thumbnail = new XpsThumbnail(owner, relationship.TargetUri);
                    }
                    else if (relationship.RelationshipType == "http://schemas.microsoft.com/xps/2005/06/printticket")
                    {
                        // Parse 'PrintTicket' part.
                        fixedDocument.PrintTicket = LoadPrintTicket(owner.PackageReader, relationship.TargetUri);
                    }
                    else
                    {
                        // Unknown fixed-document relationships produce warning 102 attached to the
                        // fixed document.
                        EmitWarning(
                            102,
                            String.Format(
                                Resources.SkippedFixedDocumentRelation,
                                relationship.RelationshipType),
                            WarningLevel.Information,
                            fixedDocument,
                            settings);
                    }
                }
            }


            return fixedDocument;
        }

        /// <summary>
        /// Builds a PageContent from its entry in the fixed document without parsing the page,
        /// reading the page part only when the entry lacks a size and no size has been found
        /// earlier in this document.
        /// </summary>
        private PageContent LoadPageContentHeader(XpsDocument owner, FixedDocument fixedDocument, Uri docUri, XElement pageContent, int pageIndex, int pageOffset, ref double pageWidth, ref double pageHeight)
        {
            // The page's Source attribute is resolved against the fixed document's URI.
            Uri partUri = UriHelper.CreatePartUri(
                        docUri,
                        (string)pageContent.Attribute("Source"));

            PageContent pc = new PageContent(owner, partUri);
            pc.Document = fixedDocument;
            // Page numbers are one-based across the whole sequence: with pageOffset 5 and
            // pageIndex 2, the page number is 8.
            pc.PageNumber = pageOffset + pageIndex + 1;
            // Missing Width or Height attributes become 0, which triggers the size lookup below.
            pc.Width = (double?)pageContent.Attribute("Width") ?? 0;
            pc.Height = (double?)pageContent.Attribute("Height") ?? 0;
            
            // Link targets refer back to this PageContent, so a named target can be resolved to
            // its page.
            pc.LinkTargets = pageContent.Descendants(
                
                    XName.Get("LinkTarget", "http://schemas.microsoft.com/xps/2005/06")).
                    Select(
                    linkTarget =>
                    new LinkTarget()
                        {
                            Name = (string)
                                   linkTarget.Attribute("Name"),
                            Page =
                                pc
                        }).
                    ToArray();

            // One missing or zero dimension is enough to replace both, since Width and Height are
            // assigned together below.
            if (pc.Width == 0 || pc.Height == 0)
            {
                // Parse the page content parts just enough to get the page size.
                // This is necessary to accurately construct the logical page size.
                if (pageWidth == 0 || pageHeight == 0)
                {
                    try
                    {
                        // The page part is required here, so a missing part throws and the catch
                        // below applies the fallback size.
                        using (Stream stream = LoadRequiredPart(pc, true))
                        {
                            XDocument document = XDocument.Load(stream);

                            // Values read here are also stored in the shared pageWidth and
                            // pageHeight for later pages; a root without these attributes stores
                            // 0, so the next unsized page reads its own part again.
                            pc.Width = pageWidth = (double?)document.Root.Attribute("Width") ?? 0;
                            pc.Height = pageHeight = (double?)document.Root.Attribute("Height") ?? 0;

                            // XDocument.Load has read to the end, so the stream is rewound; this
                            // works because LoadRequiredPart returns only seekable streams. The
                            // full markup is kept in Source, which is set only on this path.
                            stream.Seek(0, SeekOrigin.Begin);
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                pc.Source = reader.ReadToEnd();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Assume Letter paper size.
                        pc.Width = pageWidth = 816;
                        // The fallback size is also stored in the shared values, so later unsized
                        // pages in this document reuse it without another read.
                        pc.Height = pageHeight = 1056;
                    }
                }
                else
                {
                    // Reuses the size found earlier for this document; these pages get no Source
                    // because their part is not read.
                    pc.Width = pageWidth;
                    pc.Height = pageHeight;
                }
            }
            return pc;
        }

        /// <summary>
        /// Takes a part name as a string and converts it with UriHelper; isPackageUri defaults to
        /// true, which makes the load cancellable.
        /// </summary>
        internal Stream LoadRequiredPart(IPackageReader packageReader, string partName, bool required)
        {
            return LoadRequiredPart(packageReader, partName, required, true);
        }

        internal Stream LoadRequiredPart(IPackageReader packageReader, string partName, bool required, bool isPackageUri)
        {
            return LoadRequiredPart(packageReader, UriHelper.CreatePartUri(partName), required, isPackageUri);
        }

        /// <summary>
        /// Resolves the reader from the part's owner and uses the part's own URI.
        /// </summary>
        internal Stream LoadRequiredPart(XpsPartBase part, bool required)
        {
            return LoadRequiredPart(part, required, true);
        }

        internal Stream LoadRequiredPart(XpsPartBase part, bool required, bool isPackageUri)
        {
            return LoadRequiredPart(part.Owner.PackageReader, part.Uri, required, isPackageUri);
        }

        internal Stream LoadRequiredPart(IPackageReader packageReader, Uri partUri, bool required)
        {
            return LoadRequiredPart(packageReader, partUri, required, true);
        }

        /// <summary>
        /// Central part loader: returns a readable, seekable stream, null only when the part is
        /// absent and not required, and turns unexpected failures into XpsClientException with the
        /// part URI in the message.
        /// </summary>
        internal Stream LoadRequiredPart(IPackageReader packageReader, Uri partUri, bool required, bool isPackageUri)
        {
            Stream stream;

            try
            {
                // A direct request comes first, and the piece fallback is tried only when it
                // yields nothing; absolute URIs return null from both, so they count as missing.
                stream = SendPartRequest(packageReader, partUri, isPackageUri);

                if (stream == null)
                {
                    stream = LoadWordPartSlices(packageReader, partUri, isPackageUri);

                    if ((stream == null) && required)
                    {
                        throw new XpsClientException(
                            String.Format(Resources.RequiredPartNotFound, partUri));
                    }
                }

                // Ensure that all parts are seek-able memory streams to allow
                // consumers to seek efficiently.
                if (stream != null)
                {
                    // An unreadable stream is rejected even for optional parts, because returning
                    // it would break every XDocument.Load caller.
                    if (!stream.CanRead)
                    {
                        throw new XpsClientException(String.Format(Resources.PartNotReadable, partUri));
                    }

                    if (!stream.CanSeek)
                    {
                        // The original non-seekable stream is disposed once it has been copied
                        // into memory; page loading rewinds streams and depends on this.
                        using (Stream tmp = stream)
                        {
                            stream = tmp.ToMemoryStream();
                        }
                    }
                }
            }
            catch (OperationCancelledException)
            {
                // Cancellation must pass through unchanged so each Load* method can report
                // cancelled instead of an error.
                throw;
            }
            catch (XpsClientException)
            {
                // XpsClientException is rethrown as is to avoid wrapping it twice; everything else
                // below is wrapped with the failed part's URI.
                throw;
            }
            catch (Exception e)
            {
                throw new XpsClientException(String.Format(Resources.FailedToLoadPart, partUri), e);
            }

            return stream;
        }

        /// <summary>
        /// Rebuilds a part stored as numbered pieces by concatenating them into one MemoryStream;
        /// returns null when the URI is absolute or no piece was found.
        /// </summary>
        private Stream LoadWordPartSlices(IPackageReader packageReader, Uri partUri, bool isPackageUri)
        {
            Stream stream = null;

            // Check whether Word has split the Part into multiple binary chunks.
            if (partUri.IsAbsoluteUri == false)
            {
                MemoryStream tmp = new MemoryStream();
                int index = 0;
                bool missingParts = false;

                // Requests "{part}/[0].piece", "[1].piece" and so on; for example with [0].piece,
                // [1].piece and [2].last.piece, index 2 misses, the last piece is found, copied,
                // and the loop ends.
                for (; ; )
                {
                    Uri uri = new Uri(string.Format("{0}/[{1}].piece", partUri, index++), UriKind.Relative);

                    stream = SendPartRequest(packageReader, uri, isPackageUri);
                    if (stream == null)
                    {
                        // The index was already incremented, so index - 1 is the number of the
                        // piece that was not found.
                        uri = new Uri(String.Format("{0}/[{1}].last.piece", partUri, (index - 1)), UriKind.Relative);

                        stream = SendPartRequest(packageReader, uri, isPackageUri);
                        missingParts = true;
                    }

                    if (stream != null)
                    {
                        using (stream)
                        {
                            // Each piece is appended in index order and disposed right after
                            // copying.
                            stream.CopyTo(tmp);
                        }

                        if (missingParts)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // When neither the next piece nor a last piece exists, the loop stops and
                        // any pieces copied so far are still returned.
                        break;
                    }
                }

                // An empty buffer means no piece was found, so null signals an absent part to
                // LoadRequiredPart.
                if (tmp.Length > 0)
                {
                    tmp.Seek(0, SeekOrigin.Begin);

                    stream = tmp;
                }
                else
                {
                    stream = null;
                }
            }
            return stream;
        }

        /// <summary>
        /// Performs one part request synchronously by blocking the current thread until the
        /// request's callback runs; returns null for absolute URIs or when the reader offers no
        /// request for the URI.
        /// </summary>
        private Stream SendPartRequest(IPackageReader packageReader, Uri partUri, bool isPackageUri)
        {
            if (partUri.IsAbsoluteUri)
            {
                return null;
            }

            Debug.WriteLine("Loading package part {0}...", partUri);

            IPackagePartRequest request = packageReader.CreatePartRequest(partUri);
            if (request == null)
            {
                return null;
            }

            Stream result = null;
            // Signalled from the completion callback in every case, because of the finally block,
            // so the wait below ends on success and on failure.
            ManualResetEvent resetEvent = new ManualResetEvent(false);
            Exception error = null;

            request.BeginLoadPart(
                delegate(IAsyncResult ar)
                    {
                        try
                        {
                            result = request.EndLoadPart(ar);
                        }
                        catch (Exception e)
                        {
                            // Exceptions from EndLoadPart are captured here and rethrown on the
                            // waiting thread after the wait ends.
                            error = e;
                        }
                        finally
                        {
                            resetEvent.Set();
                        }
                    },
                null);

            bool abortCalled = false;
            // The wait polls every 50 ms so cancellation is noticed while the request is pending;
            // Abort is called at most once, and the loop keeps waiting until the callback signals,
            // so an aborted request must still complete its callback.
            while (resetEvent.WaitOne(50) == false)
            {
                // With isPackageUri false, cancellation is never checked, neither here nor after
                // the wait.
                if (isPackageUri && IsCurrentOperationCancelled && !abortCalled)
                {
                    request.Abort();
                    abortCalled = true;
                }
            }

            // Close is safe here because the callback has already called Set before the wait
            // ended.
            resetEvent.Close();

            // Cancellation takes precedence over both a result and an error. If the request
            // finished successfully but the operation was cancelled meanwhile, the returned stream
            // is disposed and OperationCancelledException is raised.
            if (isPackageUri && IsCurrentOperationCancelled)
            {
                if (result != null)
                {
                    result.Dispose();
                }

                throw new OperationCancelledException();
            }

            // The callback's exception is rethrown only when the operation was not cancelled;
            // LoadRequiredPart then wraps it unless it is already an XpsClientException.
            if (error != null)
            {
                throw error;
            }

            return result;
        }

        /// <summary>
        /// Converts a string part name, where the empty string is used for the package root, and
        /// delegates to the Uri overload.
        /// </summary>
        private IEnumerable<PackageRelationship> LoadRelationships(IPackageReader packageReader, string partUri, bool required)
        {
            return LoadRelationships(packageReader, UriHelper.CreatePartUri(partUri), required);
        }

        /// <summary>
        /// Reads the relationships part for partUri and returns the non-external relationships as
        /// an array, or null when the part is absent and not required.
        /// </summary>
        private IEnumerable<PackageRelationship> LoadRelationships(IPackageReader packageReader, Uri partUri, bool required)
        {
            // The relationships part URI is derived from the source part's URI by UriHelper.
            Uri relationPartUri = UriHelper.CreateRelationshipUri(partUri);
            
            Stream stream =  LoadRequiredPart(packageReader, relationPartUri, required);

            if (stream != null)
            {
                using (stream)
                {
                    var document = XDocument.Load(stream);

                    return document.Descendants(XName.Get("Relationship", document.Root.Name.NamespaceName)).
                                Where(relationship => ((string)relationship.Attribute("TargetMode"))!="External")
                                .Select(
                                    relationship =>
                                    new PackageRelationship
                                    {
                                        Id = (string)relationship.Attribute("Id"),
                                        RelationshipType = (string)relationship.Attribute("Type"),
                                        SourceUri = partUri,
                                        TargetUri = UriHelper.CreatePartUri(partUri, (string)relationship.Attribute("Target"))
                                        
                                    }).ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Reads a required story-fragment part into StoryFragment objects, materialized before the
        /// stream is disposed.
        /// </summary>
        private IEnumerable<StoryFragment> LoadStoryFragments(IPackageReader packageReader, Uri partUri)
        {
            using (Stream stream = LoadRequiredPart(packageReader, partUri, true))
            {
                XDocument document = XDocument.Load(stream);

                return
                    document.Descendants(XName.Get("StoryFragment", "http://schemas.microsoft.com/xps/2005/06/storyfragment")).
                        Select(
                            storyFragment =>
                            new StoryFragment()
                            {
                                FragmentName = (string)
                                               storyFragment.Attribute("StoryFragmentName"),
                                FragmentType = (FragmentType)Enum.Parse(typeof(FragmentType), (string)storyFragment.Attribute("FragmentType"), false),
                                StoryName = (string)storyFragment.Attribute("StoryName"),
                                BlockElements = LoadBlockElements(storyFragment)
                            }).ToArray();
            }
        }

        /// <summary>
        /// Maps each direct child element to a block element, eagerly, so an unsupported element
        /// fails while the fragment is still being read.
        /// </summary>
        private static IEnumerable<BlockElement> LoadBlockElements(XElement element)
        {
            return element.Elements().
                Select(childElement => LoadBlockElement(childElement)).ToArray();
        }

        /// <summary>
        /// Picks the block element type by the element's local name alone, ignoring its namespace;
        /// any name not listed throws NotSupportedException, which aborts the story fragment and
        /// the page load.
        /// </summary>
        private static BlockElement LoadBlockElement(XElement element)
        {
            BlockElement blockElement = null;

            // Sematic BlockElements

            if (element.Name.LocalName == "Section")
            {
                blockElement = new SectionStructure();
            }
            else if (element.Name.LocalName == "Table")
            {
                blockElement = new TableStructure();
            }
            else if (element.Name.LocalName == "TableRowGroup")
            {
                blockElement = new TableRowGroupStructure();
            }
            else if (element.Name.LocalName == "TableRow")
            {
                blockElement = new TableRowStructure();
            }
            else if (element.Name.LocalName == "TableCell")
            {
                blockElement = new TableCellStructure();
            }
            else if (element.Name.LocalName == "List")
            {
                blockElement = new ListStructure();
            }
            else if (element.Name.LocalName == "ListItem")
            {
                blockElement = new ListItemStructure();
            }
            else if (element.Name.LocalName == "Figure")
            {
                blockElement = new FigureStructure();
            }
            else if (element.Name.LocalName == "Paragraph")
            {
                blockElement = new ParagraphStructure();
            }
            else if (element.Name.LocalName == "Break")
            {
                blockElement = new StoryBreak();
            }
            else if (element.Name.LocalName == "Table.Columns")
            {
                // Table.Columns keeps only its ElementName reference, as a NamedElement.
                blockElement = new NamedElement()
                      {
                          NameReference = (string)element.Attribute("ElementName")
                      };
            }
            else
            {
                throw new NotSupportedException();
            }


            // Children are loaded recursively only for block elements that are
            // SemanticBasicElement instances; for any other type they are ignored.
            SemanticBasicElement semanticBasicElement = blockElement as SemanticBasicElement;

            if (semanticBasicElement != null)
            {
                semanticBasicElement.BlockElements = LoadBlockElements(element);
            }

            return blockElement;
        }

        /// <summary>
        /// Warning.EmitWarning decides from the settings whether to record the warning; only when
        /// it returns true is the warning attached to the part, with the fixed source "XpsClient".
        /// </summary>
        private static void EmitWarning(int id, string message, WarningLevel level, XpsPart part, LoadSettings settings)
        {
            string source = "XpsClient";

            if (Warning.EmitWarning(id, message, level, source, settings))
            {
                part.EmitWarning(new Warning
                                 {
                                     Number = id,
                                     Text = message,
                                     Level = level,
                                     Source = source
                                 });
            }
        }
    }
}
