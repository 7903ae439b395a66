/*
 * Gives templated controls a typed lookup of named parts in their applied template. Derived
 * controls can fetch a child as the type they need and fail early with a descriptive message when
 * the child is absent or of another type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Selvorix.Documents.Controls
{
    public abstract class ControlBase : Control
    {
        #region Constructors

        protected ControlBase()
        {

        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// A missing child throws only when required and otherwise yields null. A child of the
        /// wrong type throws even when optional, so a null result always means the child is absent.
        /// </summary>
        protected T GetTemplateChild<T>(string childName, bool required) where T : class
        {
            var baseChild = GetTemplateChild(childName);

            if (baseChild == null)
            {
                if (required)
                {
                    throw new ArgumentException(
                        string.Format(Selvorix.Documents.Controls.Resources.TemplateChildMissing, childName),
                        "childName");
                }

                return null;
            }

            var child = baseChild as T;

            if (child == null)
            {
                throw new ArgumentException(
                    string.Format(
                        Selvorix.Documents.Controls.Resources.TemplateChildWrongType, 
                        childName, 
                        baseChild.GetType(), 
                        typeof(T)));
            }

            return child;
        }

        #endregion
    }
}
