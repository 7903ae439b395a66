using System;
using System.Xml.Linq;

namespace Selvorix.Documents.Annotations.Storage
{
	public abstract partial class AnnotationFactory<T>
	{
		/// <summary>
		/// Creates an annotation from its XML element: the identifier, the two times and the
		/// authors that <see cref="Write"/> stored. A missing identifier or time keeps the new
		/// annotation's own value.
		/// </summary>
		/// <param name="element">The annotation element.</param>
		/// <returns>The annotation read.</returns>
		/// <exception cref="ArgumentNullException">
		/// <para>element is null.</para>
		/// </exception>
		protected virtual T Read(XElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");

			T annotation = CreateAnnotation();
			annotation.Id = (Guid?)element.Attribute(AnnotationAttributeNames.AttributeId) ?? annotation.Id;
			annotation.CreationTime = (DateTime?)element.Attribute(AnnotationAttributeNames.AttributeCreationTime) ?? annotation.CreationTime;
			annotation.LastModificationTime = (DateTime?)element.Attribute(AnnotationAttributeNames.AttributeLastModificationTime) ?? annotation.LastModificationTime;
			foreach (XElement authors in element.Elements(AnnotationElementNames.Author))
			{
				foreach (XElement author in authors.Elements(AnnotationElementNames.Author))
				{
					annotation.Authors.Add(author.Value);
				}
			}
			return annotation;
		}
	}
}
