// Stand-in for the Blend SDK for Silverlight 5 (System.Windows.Interactivity.dll), which can't be had
// here: Interaction.GetBehaviors, BehaviorCollection and the XAML namespace mapping that markup
// attaching behaviours through <i:Interaction.Behaviors> needs.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    /// <summary>
    /// The behaviors attached to one object: a behavior added is attached to it, one removed is
    /// detached.
    /// </summary>
    public sealed class BehaviorCollection : Collection<Behavior>
    {
        private readonly DependencyObject associatedObject;

        internal BehaviorCollection(DependencyObject associatedObject)
        {
            this.associatedObject = associatedObject;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(this.associatedObject);
        }

        protected override void SetItem(int index, Behavior item)
        {
            this[index].Detach();
            base.SetItem(index, item);
            item.Attach(this.associatedObject);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (Behavior behavior in this)
            {
                behavior.Detach();
            }
            base.ClearItems();
        }
    }

    /// <summary>
    /// Holds the attached <c>Behaviors</c> collection, which XAML fills through
    /// <c>&lt;i:Interaction.Behaviors&gt;</c>.
    /// </summary>
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), null);

        /// <summary>
        /// Gets the behaviors attached to an object, creating the collection on first use.
        /// </summary>
        /// <param name="obj">The object the behaviors are attached to.</param>
        /// <returns>The object's behaviors.</returns>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            BehaviorCollection behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}
