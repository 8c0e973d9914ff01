/*
 * A row template for the category list: a drop-down icon beside a bold label that shows the item's
 * Name in upper case.
 */
using Xamarin.Forms;

namespace OptometryGuidelines
{
	public class TextCell : ViewCell
	{
		public TextCell ()
		{
			var lbl = new Label {
				FontAttributes = FontAttributes.Bold,
				Margin = new Thickness(20,0,0,0),
				Style = (Style)Application.Current.Resources ["labelStyle"]
			};

			// The binding resolves against each row's item, so the items need a Name property.
			// UppercaseValueConverter changes its case.
			lbl.SetBinding (Label.TextProperty, new Binding ("Name", converter: new UppercaseValueConverter ()));

			var img = new Image
			{
				Source = "ic_dropdown_icon.png"
			};

			var row = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing =2,
				Padding = 15,
				Children = { img, lbl }
			};

			View = row;
		}
	}
}
