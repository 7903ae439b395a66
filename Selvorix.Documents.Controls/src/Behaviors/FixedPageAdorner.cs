/*
 * Draws annotation and text-selection highlights over a FixedPageViewer's loaded page by stacking
 * canvases above the page content. Attaching subscribes to page swaps and to the current page's
 * Loaded event. Each load rebuilds the overlay in UpdateFixedPage, which stores the new layers in
 * the instance fields that every later update writes to. Changes to the Annotations store, or to
 * the Selection's properties, reach UpdateGlyphCanvas or the selection updaters through their
 * subscriptions. Text under a highlight is redrawn over its fill by copies of the page's glyphs,
 * clipped to the highlighted rectangles or shapes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Shapes;
using Selvorix.Documents.Annotations;
using Selvorix.Documents.Annotations.Storage;
using Selvorix.Documents.Controls;

namespace Selvorix.Documents.Controls.Behaviors {
    /// <summary>
    /// Adds one overlay canvas to the loaded page. Its children, drawn in this order, are an
    /// annotation canvas, a glyph copy clipped to annotation shapes, the selection fill, a glyph
    /// copy clipped to selection rectangles, and the annotation adorner canvas handed to
    /// annotation rendering.
    /// </summary>
    public class FixedPageAdorner : Behavior<FixedPageViewer> {
        /// <summary>
        /// Attached flag set only on the overlay canvas. UpdateFixedPage uses it to find and
        /// replace an earlier overlay, and MirrorElements skips flagged elements so glyph copies
        /// never contain the overlay. It is registered with no metadata, so an unflagged element
        /// reads false.
        /// </summary>
        private static DependencyProperty IsAdornerProperty = DependencyProperty.RegisterAttached("IsAdorner", typeof(bool), typeof(FixedPageAdorner), null);
        /// <summary>
        /// Identifies the <see cref="Annotations"/> definition dependency property.
        /// </summary>
        public static readonly DependencyProperty AnnotationsProperty =
            DependencyProperty.Register("Annotations", typeof(AnnotationStore),
                typeof(FixedPageAdorner), new PropertyMetadata(Annotations_Changed));
        /// <summary>
        /// Identifies the <see cref="Selection"/> definition dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionProperty =
            DependencyProperty.Register("Selection", typeof(TextSelection),
                typeof(FixedPageAdorner), new PropertyMetadata(Selection_Changed));
        /// <summary>
        /// These layer fields are set on each overlay build and are null before the first build and
        /// after detaching.
        /// </summary>
        private Canvas _annotationCanvas;
        private Canvas _annotationGlyphCanvas;
        /// <summary>
        /// Its Fill comes from Selection.Background, and UpdateSelectionGeometry replaces its Data
        /// on each update.
        /// </summary>
        private Path _selectionPath;
        /// <summary>
        /// Holds at most one mirrored copy of the page text, added on the first visible selection
        /// and clipped to the selection rectangles.
        /// </summary>
        private Canvas _selectionGlyphCanvas;
        private Canvas _annotationAdornerCanvas;

        /// <summary>
        /// Called after the behavior is attached to the <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject"/>.
        /// </summary>
        protected override void OnAttached() {
            base.OnAttached();
            // A page swap only moves the Loaded subscription; the overlay for the new page is
            // built when that page raises Loaded.
            AssociatedObject.FixedPageChanged += this.AssociatedObject_FixedPageChanged;
            // The page held at attach time is hooked like later pages, so one that loads after
            // attach is built from its Loaded event; one already loaded is built here.
            if (AssociatedObject.FixedPage != null) {
                AssociatedObject.FixedPage.Loaded += FixedPage_Loaded;
            }
            UpdateFixedPage();
        }

        /// <summary>
        /// Called when the behavior is being detached from its <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject"/>, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching() {
            base.OnDetaching();
            AssociatedObject.FixedPageChanged -= this.AssociatedObject_FixedPageChanged;
            if (AssociatedObject.FixedPage != null) {
                AssociatedObject.FixedPage.Loaded -= FixedPage_Loaded;
            }

            // Removes the handlers that the property-changed callbacks added, so the selection and
            // the store no longer call into this behavior.
            if (Selection != null) {
                Selection.PropertyChanged -= this.Selection_PropertyChanged;
            }
            if (this.Annotations != null) {
                this.Annotations.Changed -= this.Annotations_Changed;
            }
            // Empties each layer and nulls its field. The colour updaters check these fields for
            // null, so they return early after detaching.
            if (this._annotationCanvas != null) {
                this._annotationCanvas.Children.Clear();
                this._annotationCanvas = null;
            }
            if (this._annotationGlyphCanvas != null) {
                this._annotationGlyphCanvas.Children.Clear();
                this._annotationGlyphCanvas = null;
            }
            if (this._selectionPath != null) {
                // A Path has no children to clear, so only its Clip is reset before the field is
                // dropped.
                this._selectionPath.Clip = null;
                this._selectionPath = null;
            }
            if (this._selectionGlyphCanvas != null) {
                this._selectionGlyphCanvas.Children.Clear();
                this._selectionGlyphCanvas = null;
            }
            if (this._annotationAdornerCanvas != null) {
                this._annotationAdornerCanvas.Children.Clear();
                this._annotationAdornerCanvas = null;
            }
        }

        private static bool GetIsAdorner(DependencyObject target) {
            return (bool)target.GetValue(IsAdornerProperty);
        }

        private static void SetIsAdorner(DependencyObject target, bool value) {
            target.SetValue(IsAdornerProperty, value);
        }

        /// <summary>
        /// Called when the annotations property has changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void Annotations_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((FixedPageAdorner)d).AnnotationStore_Changed((AnnotationStore)e.OldValue, (AnnotationStore)e.NewValue);
        }

        /// <summary>
        /// Called when the selection property has changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void Selection_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((FixedPageAdorner)d).TextSelection_Changed((TextSelection)e.OldValue, (TextSelection)e.NewValue);
        }

        /// <summary>
        /// Moves the Changed subscription from the old store to the new one, so only the current
        /// store triggers redraws. If a page is already loaded it redraws at once; otherwise the
        /// next Loaded event draws through UpdateFixedPage.
        /// </summary>
        private void AnnotationStore_Changed(AnnotationStore oldValue, AnnotationStore newValue) {
            if (oldValue != null) {
                oldValue.Changed -= this.Annotations_Changed;
            }
            if (newValue != null) {
                newValue.Changed += this.Annotations_Changed;
            }
            if (HasLoadedFixedPage) {
                UpdateGlyphCanvas();
            }
        }

        /// <summary>
        /// Same hand-over as for the store, but with PropertyChanged. A loaded page then gets the
        /// new colours and rectangles at once.
        /// </summary>
        private void TextSelection_Changed(TextSelection oldValue, TextSelection newValue) {
            if (oldValue != null) {
                oldValue.PropertyChanged -= this.Selection_PropertyChanged;
            }
            if (newValue != null) {
                newValue.PropertyChanged += this.Selection_PropertyChanged;
            }
            if (HasLoadedFixedPage) {
                UpdateSelectionPathColor();
                UpdateSelectionGlyphColor();
                UpdateSelectionGeometry();
            }
        }

        /// <summary>
        /// Moves the Loaded subscription from the outgoing page to the incoming one, so only the
        /// current page's loads rebuild the overlay.
        /// </summary>
        private void AssociatedObject_FixedPageChanged(object sender, FixedPageChangedEventArgs e) {
            var oldFixedPage = e.OldPage;
            var newFixedPage = e.NewPage;

            if (oldFixedPage != null) {
                oldFixedPage.Loaded -= FixedPage_Loaded;
            }
            if (newFixedPage != null) {
                newFixedPage.Loaded += FixedPage_Loaded;
            }
        }

        private void FixedPage_Loaded(object sender, RoutedEventArgs e) {
            UpdateFixedPage();
        }

        /// <summary>
        /// True only while the behavior is attached and the viewer's page reports IsLoaded. The
        /// geometry and annotation updaters and the selection handler check it before using the
        /// layer fields.
        /// </summary>
        private bool HasLoadedFixedPage {
            get {
                if (AssociatedObject == null)
                    return false;

                var fixedPage = AssociatedObject.FixedPage;

                return fixedPage != null && fixedPage.IsLoaded;
            }
        }

        /// <summary>
        /// Gets the annotations.
        /// </summary>
        /// <value>The annotations.</value>
        public AnnotationStore Annotations {
            get { return (AnnotationStore)GetValue(AnnotationsProperty); }
            set { SetValue(AnnotationsProperty, value); }
        }

        /// <summary>
        /// Gets the selection for rendering.
        /// </summary>
        /// <value>The selection.</value>
        public TextSelection Selection {
            get { return (TextSelection)GetValue(SelectionProperty); }
            set { SetValue(SelectionProperty, value); }
        }

        /// <summary>
        /// With a null Selection the previous fill is left in place rather than cleared.
        /// </summary>
        private void UpdateSelectionPathColor() {
            if ((this._selectionPath == null) || (Selection == null)) {
                return;
            }

            this._selectionPath.Fill = Selection.Background;
        }

        private void UpdateSelectionGlyphColor() {
            if ((this._selectionGlyphCanvas == null) || (Selection == null)) {
                return;
            }

            // Overwrites the fill that CloneGlyphs copied from the page, so the selected text
            // takes Selection.Foreground.
            foreach (Glyphs glyphs in this._selectionGlyphCanvas.Descendants().OfType<Glyphs>()) {
                glyphs.Fill = Selection.Foreground;
            }
        }

        private void Annotations_Changed(object sender, EventArgs e) {
            UpdateGlyphCanvas();
        }

        /// <summary>
        /// Background updates only the fill, Foreground only the glyph copy, and IsEnabled or Start
        /// the rectangles. Any other property name is ignored.
        /// </summary>
        private void Selection_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (!HasLoadedFixedPage) {
                return;
            }

            if (e.PropertyName == "Background") {
                UpdateSelectionPathColor();
            } else if (e.PropertyName == "Foreground") {
                UpdateSelectionGlyphColor();
            } else if (e.PropertyName == "IsEnabled" || e.PropertyName == "Start") {
                UpdateSelectionGeometry();
            }
        }

        private void UpdateFixedPage() {
            if (!HasLoadedFixedPage) {
                return;
            }

            var fixedPage = AssociatedObject.FixedPage;

            // An overlay the page already carries, from an earlier visit or another adorner, is
            // replaced, so repeated Loaded events never add a second one and the fields below
            // always point at this page's canvases.
            var oldAdorner = fixedPage.Elements().FirstOrDefault(c => GetIsAdorner(c));
            if (oldAdorner != null) {
                fixedPage.Children.Remove((UIElement)oldAdorner);
            }

            // A null page background is replaced with a transparent brush, which gives the page a
            // hit-testable surface over its whole area in WPF.
            if (fixedPage.Background == null) {
                fixedPage.Background = new SolidColorBrush(Colors.Transparent);
            }

            var adorner = new Canvas();
            SetIsAdorner(adorner, true);

            // Fresh layers are made on every load, and each colour is applied as soon as its layer
            // exists.
            this._annotationCanvas = new Canvas();
            this._annotationGlyphCanvas = new Canvas();
            this._selectionPath = new Path();
            UpdateSelectionPathColor();
            this._selectionGlyphCanvas = new Canvas();
            UpdateSelectionGlyphColor();
            this._annotationAdornerCanvas = new Canvas();

            // Add order is paint order. The selection fill covers annotation drawing, its glyph
            // copy covers the fill, and the annotation adorner canvas is on top.
            adorner.Children.Add(_annotationCanvas);
            adorner.Children.Add(_annotationGlyphCanvas);
            adorner.Children.Add(_selectionPath);
            adorner.Children.Add(_selectionGlyphCanvas);
            adorner.Children.Add(_annotationAdornerCanvas);

            fixedPage.Children.Add(adorner);

            // Rectangles and annotations are drawn only after the overlay has joined the page.
            UpdateSelectionGeometry();
            UpdateGlyphCanvas();
        }

        private void UpdateSelectionGeometry() {
            if (!HasLoadedFixedPage) {
                return;
            }

            // Both groups receive the same rectangles: one is the visible fill, the other clips
            // the glyph copy. Nonzero makes overlaps union. For example, two selected runs whose
            // rectangles overlap get a winding count of 2 in the shared area, which stays filled,
            // whereas EvenOdd would cut it out.
            var fillGeometry = new GeometryGroup { FillRule = FillRule.Nonzero };
            var clipGeometry = new GeometryGroup { FillRule = FillRule.Nonzero };

            // Empty groups are installed first, so a null, empty or disabled selection leaves no
            // fill and a fully clipped glyph copy.
            this._selectionPath.Data = fillGeometry;
            this._selectionGlyphCanvas.Clip = clipGeometry;

            if ((Selection == null) || Selection.IsEmpty || !Selection.IsEnabled) {
                return;
            }

            // The page text is mirrored at most once per overlay, on the first selection that
            // needs it. It is coloured straight away because the earlier colour pass found no
            // glyphs.
            if (this._selectionGlyphCanvas.Children.Count == 0) {
                this._selectionGlyphCanvas.Children.Add(GlyphCanvas());
                UpdateSelectionGlyphColor();
            }

            // Add a rectangle for each glyphs that is part of the selection.
            var fixedPage = AssociatedObject.FixedPage;
            foreach (var glyphs in fixedPage.AllGlyphs) {
                // An empty Rect from Intersect means this glyph run holds no selected text, so it
                // adds nothing to either group.
                var rectangle = fixedPage.Intersect(glyphs, Selection);
                if (rectangle.IsEmpty) 
                    continue;

                fillGeometry.Children.Add(new RectangleGeometry { Rect = rectangle });
                clipGeometry.Children.Add(new RectangleGeometry { Rect = rectangle });
            }
        }

        private void UpdateGlyphCanvas() {
            if (!HasLoadedFixedPage) {
                return;
            }

            var annotationClipGeometry = new GeometryGroup { FillRule = FillRule.Nonzero };

            // Both canvases are cleared first, so each call is a full repaint from the current
            // store and removed annotations disappear.
            this._annotationCanvas.Children.Clear();
            this._annotationAdornerCanvas.Children.Clear();
            // The clip starts empty, so the annotation glyph copy shows nothing until shapes
            // join this group, which goes to the render context below.
            this._annotationGlyphCanvas.Clip = annotationClipGeometry;

            if (Annotations == null) {
                return;
            }

            var fixedPage = AssociatedObject.FixedPage;

            var context = new AnnotationRenderContext(fixedPage, this._annotationCanvas, this._annotationAdornerCanvas, annotationClipGeometry, Annotations);

            // Only annotations whose ContainsPage accepts this page's number are rendered. The
            // mirrored text is created the first time one of them qualifies, so a page with no
            // matching annotations never builds the copy.
            foreach (var annotation in Annotations) {
                if (!annotation.ContainsPage(fixedPage.PageNumber))
                    continue;

                if (this._annotationGlyphCanvas.Children.Count == 0) {
                    this._annotationGlyphCanvas.Children.Add(GlyphCanvas());
                }

                // Each annotation draws through the shared context, which holds this page, both
                // annotation canvases, the clip group and the store.
                annotation.RenderAnnotation(context);
            }
        }

        /// <summary>
        /// Copies the page's glyphs and canvases as they are now. Because the copy is made once per
        /// overlay, it reflects the page at that moment.
        /// </summary>
        private Canvas GlyphCanvas() {
            var panel = new Canvas();
            this.MirrorElements(AssociatedObject.FixedPage, panel);
            return panel;
        }

        /// <summary>
        /// Recurses through nested canvases. Elements that are neither Glyphs nor Canvas are not
        /// copied, and the flagged overlay is skipped.
        /// </summary>
        private void MirrorElements(Canvas sourcePanel, Canvas targetPanel) {
            foreach (var element in sourcePanel.Elements()) {
                if (GetIsAdorner(element))
                    continue;
                
                var glyphs = element as Glyphs;
                if (glyphs != null) {
                    targetPanel.Children.Add(CloneGlyphs(glyphs));
                    continue;
                }

                var canvas = element as Canvas;
                if (canvas != null) {
                    targetPanel.Children.Add(CloneCanvas(canvas));
                }
            }
        }

        /// <summary>
        /// Copies the font, position, transform and paint values onto a new Glyphs. On selection
        /// copies the Fill is later overwritten by UpdateSelectionGlyphColor.
        /// </summary>
        private Glyphs CloneGlyphs(Glyphs glyphs) {
            return new Glyphs {
                Fill = glyphs.Fill,
                FontRenderingEmSize = glyphs.FontRenderingEmSize,
                FontSource = glyphs.FontSource,
                Indices = glyphs.Indices,
                Opacity = glyphs.Opacity,
                OpacityMask = glyphs.OpacityMask,
                OriginX = glyphs.OriginX,
                OriginY = glyphs.OriginY,
                RenderTransform = glyphs.RenderTransform,
                StyleSimulations = glyphs.StyleSimulations,
                UnicodeString = glyphs.UnicodeString
            };
        }

        /// <summary>
        /// Carries over opacity, mask and transform so that nested glyphs keep the same look, then
        /// mirrors the children into the new canvas.
        /// </summary>
        private Canvas CloneCanvas(Canvas sourceCanvas) {
            var targetCanvas = new Canvas {
                Opacity = sourceCanvas.Opacity,
                OpacityMask = sourceCanvas.OpacityMask,
                RenderTransform = sourceCanvas.RenderTransform
            };
            MirrorElements(sourceCanvas, targetCanvas);
            return targetCanvas;
        }
    }
}
