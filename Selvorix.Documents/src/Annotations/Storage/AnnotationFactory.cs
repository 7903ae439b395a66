using System;
using System.Linq;
using System.Xml.Linq;

namespace Selvorix.Documents.Annotations.Storage
{
	/// <summary xml:lang="ja">
	/// 指定した種類の注釈オブジェクトを管理する方法を提供します。
	/// </summary>
	/// <summary xml:lang="en">
	/// Provides a way to manage a specific type of annotation objects.
	/// </summary>
	public abstract partial class AnnotationFactory<T> : IAnnotationFactory where T : Annotation
	{
		XName _annotationType;

		/// <summary xml:lang="ja">
		/// 指定した注釈の種類をサポートする、<see cref="AnnotationFactory&lt;T&gt;">AnnotationFactory</see> のインスタンスを初期化します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Initializes a new instance of the <see cref="AnnotationFactory&lt;T&gt;">AnnotationFactory</see> that supports the specified annotation type.
		/// </summary>
		/// <param name="annotationType">
		/// サポートする注釈の <see cref="System.Xml.Linq.XName">XName</see> です。
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <para>annotationType が null です。</para>
		/// </exception>
		public AnnotationFactory(XName annotationType)
		{
			// The null check runs before assignment, so AnnotationType is never null on a
			// constructed factory.
			if (annotationType == null)
				throw new ArgumentNullException("annotationType");
			this.AnnotationType = annotationType;
		}

		/// <summary xml:lang="ja">
		/// 注釈オブジェクトを作成します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Creates an annotation instance.
		/// </summary>
		/// <returns>
		/// 新しい注釈。
		/// </returns>
		public abstract T CreateAnnotation();

		/// <summary xml:lang="ja">
		/// サポートする <see cref="Annotation">Annotation</see> オブジェクトの <see cref="Annotation.AnnotationType">AnnotationType</see> プロパティと、 <see cref="IAnnotationFactory.CreateAnnotation">IAnnotationFactory.CreateAnnotation</see> メソッドが返す <see cref="Annotation">Annotation</see> オブジェクトの種類を取得します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Gets <see cref="System.Xml.Linq.XName">XName</see> corresponding to the <see cref="Annotation">Annotation</see> to be supported and returned as a result of the method <see cref="IAnnotationFactory.CreateAnnotation">IAnnotationFactory.CreateAnnotation</see>. This value corresponds to property <see cref="Annotation.AnnotationType">AnnotationType</see> of type <see cref="Annotation">Annotation</see>.
		/// </summary>
		/// <returns>
		/// サポートする注釈の <see cref="System.Xml.Linq.XName">XName</see> です。
		/// </returns>
		public XName AnnotationType
		{
			get { return _annotationType; }
			private set { _annotationType = value; }
		}

		/// <summary xml:lang="ja">
		/// 指定した注釈の情報から、注釈の情報 XML 要素を作成します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Creates an annotation information XML element from the specified annotation information.
		/// </summary>
		/// <param name="annotation">
		/// 書き込む注釈です。
		/// </param>
		/// <returns>
		/// 書き込み済みの注釈 XML 要素です。
		/// </returns>
		/// <exception cref="ArgumentNullException">
		/// <para>annotation が null です。</para>
		/// </exception>
		protected virtual XElement Write(T annotation)
		{
			if (annotation == null)
				throw new ArgumentNullException("annotation");

			// The element name comes from the annotation instance, not from this factory's
			// AnnotationType, so the two can differ.
			XName elementName = annotation.AnnotationType;
			// Id and both timestamps are written as attributes. Authors go into one container
			// element, with one child per author using the same element name. An empty author list
			// still writes the empty container.
			return new XElement(elementName
				, new XAttribute(AnnotationAttributeNames.AttributeId, annotation.Id)
				, new XAttribute(AnnotationAttributeNames.AttributeCreationTime, 
				                 annotation.CreationTime)
				, new XAttribute(AnnotationAttributeNames.AttributeLastModificationTime,
				                 annotation.LastModificationTime)
				, new XElement(AnnotationElementNames.Author,
				               from s in annotation.Authors select new XElement(
				               AnnotationElementNames.Author
				               , new XText(s)))
			);
		}

		public Annotation ReadAnnotation(XElement element)
		{
			return Read(element);
		}

		public XElement WriteAnnotation(Annotation annotation)
		{
			// An annotation that is not a T fails the cast with InvalidCastException. A null
			// passes the cast and is rejected by Write with ArgumentNullException.
			return Write((T)annotation);
		}
	}
}
