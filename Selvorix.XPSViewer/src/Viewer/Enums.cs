using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace Selvorix.XPSViewer.Viewer
{
    /// <summary>
    /// ビューワーの表示モード
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// 連続ページ
        /// </summary>
        Scroll,

        /// <summary>
        /// 見開きページ
        /// </summary>
        Book,

        /// <summary>
        /// スライドショー
        /// </summary>
        Slideshow
    }

    /// <summary>
    /// 背景イメージの表示方法
    /// </summary>
    public enum BackgroundImageStretch
    {
        /// <summary>
        /// 未使用
        /// </summary>
        None,

        /// <summary>
        /// 繰り返さず引き伸ばして表示
        /// </summary>
        Fill,

        /// <summary>
        /// 縦横比を保ち表示
        /// </summary>
        Uniform,

        /// <summary>
        /// 縦横比を保ち引き伸ばして表示
        /// </summary>
        UniformToFill,

        /// <summary>
        /// 繰り返し表示
        /// </summary>
        Texture
    }

    /// <summary>
    /// 背景の表示方法
    /// </summary>
    public enum BackgroundMode
    {
        /// <summary>
        /// 既定
        /// </summary>
        Default,

        /// <summary>
        /// 単色
        /// </summary>
        Color,

        /// <summary>
        /// 画像
        /// </summary>
        Image
    }

    /// <summary>
    /// 実行EXEウインドウのリサイズモード
    /// </summary>
    public enum ExeWindowBorderStyle
    {
        /// <summary>
        /// オリジナルのXPSサイズに追従する
        /// </summary>
        Resizable,

        /// <summary>
        /// オリジナルのXPSサイズを固定する
        /// </summary>
        Fixed,

        /// <summary>
        /// リサイズ枠なしでオリジナルのXPSサイズを固定する
        /// </summary>
        None
    }

    /// <summary>
    /// ドキュメントの情報ボタンの水平位置
    /// </summary>
    public enum InfoLinkHorizontalPosition
    {
        /// <summary>
        /// 左
        /// </summary>
        Left,

        /// <summary>
        /// 中央
        /// </summary>
        Center,

        /// <summary>
        /// 右
        /// </summary>
        Right
    }

    /// <summary>
    /// ドキュメントの情報ボタンの垂直位置
    /// </summary>
    public enum InfoLinkVerticalPosition
    {
        /// <summary>
        /// 上
        /// </summary>
        Top,

        /// <summary>
        /// 中央
        /// </summary>
        Center,

        /// <summary>
        /// 下
        /// </summary>
        Bottom
    }

    /// <summary>
    /// ページ一覧を表示する場所
    /// </summary>
    public enum ThumbnailsPosition
    {
        /// <summary>
        /// 左
        /// </summary>
        Left,

        /// <summary>
        /// 右
        /// </summary>
        Right
    }

    /// <summary>
    /// ページ一覧の表示方法
    /// </summary>
    public enum ThumbnailsStyle
    {
        /// <summary>
        /// ギャラリービュー
        /// </summary>
        Gallery,

        /// <summary>
        /// リストビュー
        /// </summary>
        List
    }

    /// <summary>
    /// ツールバーの水平位置
    /// </summary>
    public enum ToolbarHorizontalAlignment
    {
        /// <summary>
        /// 左
        /// </summary>
        Left,

        /// <summary>
        /// 中央
        /// </summary>
        Center,

        /// <summary>
        /// 右
        /// </summary>
        Right,

        /// <summary>
        /// サイズいっぱい
        /// </summary>
        Stretch
    }

    /// <summary>
    /// ツールバーの垂直位置
    /// </summary>
    public enum ToolbarPosition
    {
        /// <summary>
        /// 上
        /// </summary>
        Top,

        /// <summary>
        /// 下
        /// </summary>
        Bottom
    }

    /// <summary>
    /// ツールバーの垂直位置
    /// </summary>
    public enum ToolbarVerticalAlignment
    {
        /// <summary>
        /// 上
        /// </summary>
        Top,

        /// <summary>
        /// 中央
        /// </summary>
        Center,

        /// <summary>
        /// 下
        /// </summary>
        Bottom,

        /// <summary>
        /// サイズいっぱい
        /// </summary>
        Stretch
    }
}
