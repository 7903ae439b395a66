/*
 * Walks the WPF visual tree with VisualTreeHelper. The walk can go down to an element's direct
 * children or all framework-element descendants, or up through a node and its parents.
 * SafeTransformToVisual builds on the upward walk. It returns a transform only when the two
 * elements share the same root, and null otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Selvorix.Documents
{
    public static class DependencyObjectExtensions
    {
        public static IEnumerable<DependencyObject> Elements(this DependencyObject parent)
        {
            int childCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int childIndex = 0; childIndex < childCount; childIndex++)
            {
                yield return VisualTreeHelper.GetChild(parent, childIndex);
            }
        }
        public static IEnumerable<FrameworkElement> Descendants(this DependencyObject parent)
        {
            // The Stack constructor pushes the children in order, so the last child is popped
            // first. For children A then B, the order is B and B's subtree, then A. Children that
            // are not FrameworkElement are skipped along with everything below them.
            var stack = new Stack<FrameworkElement>(parent.Elements().OfType<FrameworkElement>());
            while (stack.Count > 0)
            {
                var next = stack.Pop();
                foreach (var child in next.Elements().OfType<FrameworkElement>())
                {
                    stack.Push(child);
                }
                yield return next;
            }
        }
        public static IEnumerable<DependencyObject> AncestorsAndSelf(this DependencyObject o)
        {
            DependencyObject current = o;
            while (current != null)
            {
                // The node itself comes first and the tree root comes last.
                yield return current;
                current = VisualTreeHelper.GetParent(current);
            }
        }
        public static GeneralTransform SafeTransformToVisual(this UIElement element, UIElement visual)
        {
            if (element == null)
                throw new System.ArgumentNullException("element");
            if (visual == null)
                throw new System.ArgumentNullException("visual");
            
            // Null is returned when both elements have zero desired width and height.
            if (element.DesiredSize.Width == 0 && element.DesiredSize.Height == 0 &&
                visual.DesiredSize.Width == 0 && visual.DesiredSize.Height == 0)
                return null;
            
            // Matching roots mean both elements are in one visual tree before TransformToVisual is
            // called on them.
            var lastAncestorOfElement = element.AncestorsAndSelf().LastOrDefault();
            if (lastAncestorOfElement != null &&
                lastAncestorOfElement == visual.AncestorsAndSelf().LastOrDefault())
                return element.TransformToVisual(visual);
            else
                return null;
        }

    }
}
