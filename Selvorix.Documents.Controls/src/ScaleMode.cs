namespace Selvorix.Documents.Controls
{
    /// <summary>
    /// 指定サイズへのスケールの方法を指定します。
    /// </summary>
    public enum ScaleMode : int
    {
        /// <summary>
        /// スケールしないを指定します。
        /// </summary>
        Fixed = 0,
        /// <summary>
        /// 横幅を指定のサイズに収めます。
        /// </summary>
        FitWidth = 1,
        /// <summary>
        /// 縦幅を指定のサイズに収めます。
        /// </summary>
        FitHeight = 2,
        /// <summary>
        /// 指定のサイズ内にスケールをフィットします。
        /// </summary>
        FitPage = 3
    }
}
