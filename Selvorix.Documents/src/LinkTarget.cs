/*
 * Pairs a page with a name; only this assembly can create one or set either value, and both stay
 * null until it does.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Selvorix.Documents;


namespace Selvorix.Documents
{
	public class LinkTarget
	{
		internal LinkTarget() { }

		public PageContent Page
		{
			get { return _page; }
			internal set { _page = value; }
		}

		public string Name
		{
			get { return _name; }
			internal set { _name = value; }
		}

		PageContent _page;

		string _name;
	}
}
