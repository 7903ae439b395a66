// Stand-in for the Blend SDK for Silverlight 5 (System.Windows.Interactivity.dll), which can't be had
// here: Behavior and Behavior<T>, with only the members that the Silverlight projects call.
using System;
using System.Globalization;
using System.Windows;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// A piece of functionality that is attached to one object and hooks into it in
    /// <see cref="OnAttached"/>, unhooking in <see cref="OnDetaching"/>.
    /// </summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type associatedType;
        private DependencyObject associatedObject;

        internal Behavior(Type associatedType)
        {
            this.associatedType = associatedType;
        }

        /// <summary>
        /// Gets the object this behavior is attached to, or null.
        /// </summary>
        protected DependencyObject AssociatedObject
        {
            get { return this.associatedObject; }
        }

        /// <summary>
        /// Attaches the behavior to the given object.
        /// </summary>
        /// <param name="dependencyObject">The object to attach to.</param>
        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == this.associatedObject)
            {
                return;
            }
            if (this.associatedObject != null)
            {
                throw new InvalidOperationException("The behavior is already attached to another object.");
            }
            if (dependencyObject != null && !this.associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "{0} can't be attached to {1}: it needs a {2}.",
                    GetType().Name, dependencyObject.GetType().Name, this.associatedType.Name));
            }
            this.associatedObject = dependencyObject;
            if (dependencyObject != null)
            {
                OnAttached();
            }
        }

        /// <summary>
        /// Detaches the behavior from its object. <see cref="OnDetaching"/> runs while
        /// <see cref="AssociatedObject"/> is still set.
        /// </summary>
        public void Detach()
        {
            if (this.associatedObject != null)
            {
                OnDetaching();
                this.associatedObject = null;
            }
        }

        /// <summary>
        /// Called after the behavior is attached; hooks into <see cref="AssociatedObject"/>.
        /// </summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>
        /// Called before the behavior is detached; unhooks from <see cref="AssociatedObject"/>.
        /// </summary>
        protected virtual void OnDetaching()
        {
        }
    }

    /// <summary>
    /// A behavior that can only be attached to a <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type of object the behavior attaches to.</typeparam>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Behavior{T}"/> class.
        /// </summary>
        protected Behavior()
            : base(typeof(T))
        {
        }

        /// <summary>
        /// Gets the object this behavior is attached to, or null.
        /// </summary>
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }
}
