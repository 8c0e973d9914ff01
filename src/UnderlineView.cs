/*
 * A full-width white bar, three units tall, that the menu places between its links.
 */
using Xamarin.Forms;

namespace OptometryGuidelines
{
	public class UnderlineView : BoxView
	{
		public UnderlineView ()
		{
			BackgroundColor = Color.White;
			HeightRequest = 3d;
			HorizontalOptions = LayoutOptions.FillAndExpand;
		}
	}
}
