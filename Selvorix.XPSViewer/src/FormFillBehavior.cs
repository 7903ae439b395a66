/*
 * Lays editable text boxes over the page shown in a fixed page viewer. On each page change it
 * either takes its boxes off the page (no page) or gets boxes for the current page. When the list
 * is empty or holds boxes for another page number, it rebuilds them from the matching field
 * rectangles in description.xml. It then adds a new canvas to the page and places the boxes on it.
 * The box list and the page number it belongs to are the state kept between changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Xml.Linq;
using Selvorix.Documents.Controls;
using System.Windows.Media;

namespace Selvorix.XPSViewer
{
    public class FormFillBehavior : Behavior<FixedPageViewer>
    {
        /// <summary>
        /// Boxes for the page numbered textboxesPageNumber; the list is replaced only when a
        /// different page, or an empty list, forces a load.
        /// </summary>
        List<TextBox> textboxes;
        /// <summary>
        /// The number of the page whose fields the boxes are.
        /// </summary>
        int textboxesPageNumber;

        public FormFillBehavior()
        {
            this.textboxes = new List<TextBox>();
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.FixedPageChanged += this.OnFixedPageChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.FixedPageChanged -= this.OnFixedPageChanged;
        }

        void OnFixedPageChanged(object sender, EventArgs e)
        {
            // A null page means unload: each box is taken off its canvas so it has no parent and
            // can be added to a new canvas later.
            if (this.AssociatedObject.FixedPage == null)
            {
                // UnLoad
                foreach (var textbox in this.textboxes)
                {
                    textbox.TextChanged -= this.textbox_TextChanged;
                    ((Canvas)textbox.Parent).Children.Remove(textbox);
                }
                // The list and page number stay as they are, so if the same page comes back its
                // boxes, with their text, are reused.
                return;
            }

            // Boxes are built from the fields of the page shown and reused while that page comes
            // back, so entered text survives its going away; another page gets boxes of its own.
            if (this.textboxes.Count ==  0 || this.textboxesPageNumber != this.AssociatedObject.FixedPage.PageNumber)
            {
                // Load
                this.textboxes.Clear();
                this.textboxesPageNumber = this.AssociatedObject.FixedPage.PageNumber;
                // The whole description file is read from a relative path on every load of a new
                // page.
                var doc = XDocument.Load("description.xml");

                // Pairs each Text element with its Page and keeps those whose number matches the
                // shown page. The numeric casts throw if an attribute is missing, Multiline
                // defaults to false, and Description becomes null when absent.
                var textboxes = 
                    from pg in doc.Descendants("Page")
                    from text in pg.Elements("Text")
                    select new { page = pg, text = text } into tuple
                    where (int)tuple.page.Attribute("number") == this.AssociatedObject.FixedPage.PageNumber
                    select new
                    {
                        Left = (double)tuple.text.Attribute("Left"),
                        Top = (double)tuple.text.Attribute("Top"),
                        Right = (double)tuple.text.Attribute("Right"),
                        Bottom = (double)tuple.text.Attribute("Bottom"),
                        Multiline = (bool?)tuple.text.Attribute("Multiline") ?? false,
                        Description = (string)tuple.text.Attribute("Description")
                    };

                // The query is deferred, so the file is only searched when this loop runs.
                foreach (var item in textboxes)
                {
                    var textbox = this.CreateTextBox(
                        item.Left,
                        item.Top,
                        item.Right,
                        item.Bottom,
                        item.Multiline,
                        item.Description);
                    this.textboxes.Add(textbox);
                }
            }

            // Each showing gets a fresh canvas; the boxes were removed from the previous one on
            // unload, and an element can have only one parent.
            var canvas = new Canvas();
            this.AssociatedObject.FixedPage.Children.Add(canvas);

            foreach (var textbox in this.textboxes)
            {
                canvas.Children.Add(textbox);
            }
        }

        /// <summary>
        /// Size comes from the rectangle corners, e.g. Left 100, Right 250, Top 40, Bottom 60 gives
        /// a 150 by 20 box, positioned at its left and top.
        /// </summary>
        TextBox CreateTextBox(double left, double top, double right, double bottom, bool multiline, string description)
        {
            var textbox = new TextBox()
            {
                Width = right - left,
                Height = bottom - top,
                FontFamily = new FontFamily("ＭＳ ゴシック"),
                FontSize = 12,
                AcceptsReturn = multiline,
                Background = new SolidColorBrush(Color.FromArgb(255, 221, 221, 255))
            };
            Canvas.SetLeft(textbox, left);
            Canvas.SetTop(textbox, top);
            ToolTipService.SetToolTip(textbox, description);

            textbox.TextChanged += new TextChangedEventHandler(this.textbox_TextChanged);

            return textbox;
        }

        void textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
    }
}
