/*
 * Links at most one enabled AnnotationService to a text container through a private attached
 * dependency property, so GetService can find it from the container alone. Enable registers the
 * service there, keeps the store and notifies the container, while Disable clears the registration
 * and notifies it again.
 */
using System;
using System.Windows;
using Selvorix.Documents.Annotations.Storage;

namespace Selvorix.Documents.Annotations
{
    public class AnnotationService
    {
        /// <summary>
        /// Attached to the container object with a default of null, which GetService and Enable
        /// read as "no service registered".
        /// </summary>
        private static readonly DependencyProperty ServiceProperty = DependencyProperty.RegisterAttached("Service", typeof (AnnotationService), typeof (AnnotationService), new PropertyMetadata(null));

        private ITextContainer containerValue;
        private bool isEnabledValue;
        private AnnotationStore storeValue;

        public AnnotationService(ITextContainer container)
        {
            // The result is discarded; this call only throws InvalidOperationException when the
            // container is not a DependencyObject, and a null container passes.
            GetService(container);
            TextContainer = container;
        }

        public ITextContainer TextContainer
        {
            get { return containerValue; }
            private set { containerValue = value; }
        }

        public bool IsEnabled
        {
            get { return isEnabledValue; }
            private set { isEnabledValue = value; }
        }

        public AnnotationStore Store
        {
            get { return storeValue; }
            private set { storeValue = value; }
        }

        public void Disable()
        {
            // Disabling a service that is not enabled returns without clearing the property or
            // notifying the container.
            if (!IsEnabled) return;

            IsEnabled = false;

            var container = (DependencyObject)TextContainer;
            container.ClearValue(ServiceProperty);

            TextContainer.OnAnnotationServiceChanged();
        }

        public void Enable(AnnotationStore annotationStore)
        {
            if (annotationStore == null) throw new ArgumentNullException("annotationStore");
            if (IsEnabled) throw new InvalidOperationException(Resources.AnnotationServiceIsAlreadyEnabled);

            var container = TextContainer as DependencyObject;
            // Refuses when another service is already registered on this container.
            if (container.GetValue(ServiceProperty) != null) throw new InvalidOperationException(Resources.AnnotationServiceAlreadyExists);
            
            container.SetValue(ServiceProperty, this);

            // Disable later leaves Store assigned; only IsEnabled and the registration are reset.
            Store = annotationStore;
            IsEnabled = true;

            // Notifying after Store and IsEnabled are set lets a handler that calls GetService see
            // the enabled state.
            TextContainer.OnAnnotationServiceChanged();
        }

        public static AnnotationService GetService(ITextContainer container)
        {
            if (container == null) return null;

            var obj = container as DependencyObject;
            if (obj == null) throw new InvalidOperationException(Resources.ViewerMustBeADependencyObject);

            return (AnnotationService)obj.GetValue(ServiceProperty);
        }
    }
}
