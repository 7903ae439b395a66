using Selvorix.Documents.IO;

namespace Selvorix.Documents
{
	/// <summary>
	/// Selvorix.Documents.* が仕様の不備などの警告を発生させる場合に渡す情報を保持します。
	/// </summary>
	/// <summary>
	/// Represents the informations which are emitted when <see cref="Selvorix.Documents">Selvorix.Documents</see> gives a warning about specification's defect, and for other reasons.
	/// </summary>
	public class Warning
	{
		/// <summary>
		/// 警告を発生させます。設定により警告をエラーとして扱う場合は例外をスローします。
		/// </summary>
		/// <summary>
		/// Emits a warning. Throws an exception when the settings treat warnings as errors.
		/// </summary>
		public static bool EmitWarning(int number, string text, WarningLevel level, string source, LoadSettings settings)
		{
			// Without settings, nothing is filtered and nothing throws, so the warning is reported
			// as emitted.
			if (settings == null)
				return true;
			// Levels are combined as flags, so the warning is dropped when no bit of its level is
			// enabled in the settings.
			if ((settings.WarningLevel & level) == WarningLevel.None)
				return false;
			// Errors apply only to warnings that passed the level filter, so a filtered-out
			// warning never throws even in error mode.
			if (settings.TreatWarningsAsErrors)
				throw new XpsClientException(
					string.Format(Resources.WarningAsError, number, text, source)
				);
			return true;
		}

		#region warning conta numbers (original feature)
		/// <summary>
		/// Numbers are grouped in ranges: 100–135, then 200, then 300–301. A new code should keep
		/// the numbers unique because they appear in the error message text.
		/// </summary>
		internal const int NoChildInCore = 100;
		internal const int NoChildInTarget = 101;
		internal const int NoParentInCore = 102;
		internal const int a03_04 = 103;

		internal const int a01_05 = 120;
		internal const int a01_06 = 121;
		internal const int a01_07 = 122;
		internal const int FullTrustIsRequiredToOpenFile = 123;
		internal const int a02_02 = 124;
		internal const int a02_03 = 125;
		internal const int IllegalOptimization = 126;
		internal const int a03_05 = 127;
		internal const int a04_01 = 128;
		internal const int b01_02 = 129;
		internal const int a04_03 = 130;
		internal const int a04_04 = 131;
		internal const int b01_03 = 132;
		internal const int b02_04 = 133;
		internal const int b02_05 = 134;
		internal const int NoMetadata = 135;

		internal const int b01_01 = 200;

		internal const int Misc_Incompatibility = 300;
		internal const int Misc_AccessFailed = 301;
		#endregion
		#region warning conta properties
		/// <summary>
		/// 警告番号を取得します。
		/// </summary>
		/// <returns>警告番号。</returns>
		public int Number { get; set; }

		/// <summary>
		/// 警告本文を取得します。
		/// </summary>
		/// <returns>警告本文。</returns>
		public string Text { get; set; }

		/// <summary>
		/// 警告種類を取得します。
		/// </summary>
		/// <returns>警告種類。</returns>
		public WarningLevel Level { get; set; }

		/// <summary>
		/// 警告発信元を取得します。
		/// </summary>
		/// <returns>警告発信元。</returns>
		public string Source { get; set; }
		#endregion
	}
}
