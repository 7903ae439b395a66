namespace Selvorix.Documents.DocumentStructures
{
	/// <summary xml:lang="ja">
	/// XPS 仕様での FixedBlock に該当する情報を保持します。
	/// </summary>
	/// <summary xml:lang="en">
	/// Represents data corresponding to FixedBlock according to XPS specification.
	/// </summary>
	public class BlockElement
	{
		/// <summary xml:lang="ja">
		/// BlockElement の新しいインスタンスを初期化します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Initializes a new instance of the BlockElement class.
		/// </summary>
		internal BlockElement()
		{
		}
	}

	/// <summary xml:lang="ja">
	/// 名前付き FixedBlock に該当する情報を保持します。
	/// </summary>
	/// <summary xml:lang="en">
	/// Represents data corresponding to Named FixedBlock.
	/// </summary>
	public class NamedElement : BlockElement
	{
		/// <summary>
		/// The name reference can be assigned only inside the assembly, so outside callers see it
		/// as read-only.
		/// </summary>
		private string _nameReference;

		/// <summary xml:lang="ja">
		/// NamedElement の新しいインスタンスを初期化します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Initializes a new instance of the NamedElement class.
		/// </summary>
		internal NamedElement()
		{
		}

		/// <summary xml:lang="ja">
		/// この NamedElement が参照する Part の URI を取得します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Gets the URI of the Part to which this NamedElement refers.
		/// </summary>
		public string NameReference
		{
			get { return _nameReference; }
			internal set { _nameReference = value; }
		}
	}
}
