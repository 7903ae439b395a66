using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Interactivity;

namespace Selvorix.Documents.Behaviors
{
	/// <summary xml:lang="ja">
	/// 画像の自動交換動作を定義します。
	/// </summary>
	/// <summary xml:lang="en">
	/// Defines an image replacement behavior.
	/// </summary>
	public class DefaultImageBehavior : ElementBehavior<System.Windows.Shapes.Path>
	{
		/// <summary xml:lang="ja">
		/// 画像の読み込みに失敗した場合、これを描画するのに使用する Brush です。
		/// </summary>
		/// <summary xml:lang="en">
		/// Brush to draw instead of image if image loading has failed.
		/// </summary>
		private System.Windows.Media.Brush _imageFailBrush;

		/// <summary xml:lang="ja">
		/// 既定値を用いて、DefaultImageBehavior の新しいインスタンスを初期化します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Initializes a new instance of the DefaultImageBehavior class with default values.
		/// </summary>
		public DefaultImageBehavior()
		{
			//既定の Brush を用意します
			ImageFailBrush = new SolidColorBrush(Colors.LightGray);
		}

		/// <summary xml:lang="ja">
		/// 画像の読み込みに失敗した場合、これを描画するのに使用します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Gets or sets an image replacement brush, if image loading has failed.
		/// </summary>
		public Brush ImageFailBrush
		{
			get { return _imageFailBrush; }
			set
			{
				_imageFailBrush = value;
			}
		}

		/// <summary xml:lang="ja">
		/// <see cref="AssociatedObject">AssociatedObject</see> が使用している <see cref="System.Windows.Media.ImageBrush">ImageBrush</see> を取得します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Gets the <see cref="System.Windows.Media.ImageBrush">ImageBrush</see> to be used by <see cref="AssociatedObject">AssociatedObject</see>.
		/// </summary>
		protected ImageBrush ImageBrush
		{
			get
			{
				// Only a brush that already has an image URI counts; any other fill makes this
				// return null and is treated as having no image.
				ImageBrush imageBrush = AssociatedObject.Fill as System.Windows.Media.ImageBrush;
				if (imageBrush != null && FixedPage.GetImageUri(imageBrush) != null)
					return imageBrush;
				else
					return null;
			}
		}

		/// <summary xml:lang="ja">
		/// <see cref="AssociatedObject" /> にアタッチされます。
		/// </summary>
		/// <summary xml:lang="en">
		/// Attaches to the <see cref="AssociatedObject" />.
		/// </summary>
		protected override void OnAttached()
		{
			base.OnAttached();

			// The property is read once so that the null test and the event subscription use the
			// same brush instance.
			ImageBrush imageBrush = ImageBrush;
			if (imageBrush != null)
			{
				imageBrush.ImageFailed += OnImageFailed;
				imageBrush.ImageOpened += OnImageOpened;
			}
			else
			{
				// With no usable image brush there is nothing to wait for, so the placeholder is
				// applied at attach time rather than on a failure event.
				AssociatedObject.Fill = ImageFailBrush;
			}
		}

		/// <summary xml:lang="ja">
		/// <see cref="AssociatedObject" /> からデタッチされます。
		/// </summary>
		/// <summary xml:lang="en">
		/// Detaches from <see cref="AssociatedObject" />.
		/// </summary>
		protected override void OnDetaching()
		{
			base.OnDetaching();

			// Fill is read directly instead of through ImageBrush. Removing a handler that was
			// never added is a no-op for a .NET event, so a brush without an image URI is harmless
			// here.
			ImageBrush imageBrush = AssociatedObject.Fill as System.Windows.Media.ImageBrush;
			if (imageBrush != null)
			{
				imageBrush.ImageFailed -= OnImageFailed;
				imageBrush.ImageOpened -= OnImageOpened;
			}
		}

		/// <summary xml:lang="ja">
		/// <see cref="System.Windows.Media.ImageBrush.ImageFailed"/> に対するイベントハンドラです。ImageBrush の読み込みに失敗した場合に <see cref="ImageFailBrush" /> に指定された <see cref="System.Windows.Media.Brush" /> を Fill に指定します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Event handler for <see cref="System.Windows.Media.ImageBrush.ImageFailed">System.Windows.Media.ImageBrush.ImageFailed</see>. Resets Fill with <see cref="System.Windows.Media.Brush">System.Windows.Media.Brush</see> specified in <see cref="ImageFailBrush"/>, when image brush loading has failed to load the image.
		/// </summary>
		/// <param name="sender">
		/// <see cref="System.Object">Object</see>.
		/// </param>
		/// <param name="e">
		/// <see cref="System.Windows.ExceptionRoutedEventArgs" />.
		/// </param>
		protected virtual void OnImageFailed(object sender, ExceptionRoutedEventArgs e)
		{
			// This replaces the failed ImageBrush as Fill. A later detach then finds no ImageBrush
			// on Fill and leaves the handlers on the old brush.
			AssociatedObject.Fill = ImageFailBrush;
		}

		/// <summary xml:lang="ja">
		/// <see cref="System.Windows.Media.ImageBrush.ImageOpened"/> に対するイベントハンドラです。現在は何も行いません。
		/// </summary>
		/// <summary xml:lang="en">
		/// Event handler for <see cref="System.Windows.Media.ImageBrush.ImageOpened">System.Windows.Media.ImageBrush.ImageOpened</see>. Currently does nothing.
		/// </summary>
		/// <param name="sender">
		/// <see cref="System.Object">Object</see>.
		/// </param>
		/// <param name="e">
		/// <see cref="System.Windows.RoutedEventArgs">System.Windows.RoutedEventArgs</see>.
		/// </param>
		protected virtual void OnImageOpened(object sender, RoutedEventArgs e)
		{
		}
	}
}
