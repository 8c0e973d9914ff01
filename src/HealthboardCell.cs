/*
 * A list cell that shows a circle icon followed by the bound item's Name in bold upper case,
 * styled by the app-wide labelStyle resource.
 */
using Xamarin.Forms;

namespace OptometryGuidelines
{
	public class HealthboardCell : ViewCell
	{
		public HealthboardCell()
		{
			var nameLabel = new Label
			{
				FontAttributes = FontAttributes.Bold,
				Margin = new Thickness(20, 0, 0, 0),
				Style = (Style)Application.Current.Resources["labelStyle"],
			};

			// Works with any item that has a Name property; the converter turns a null or blank
			// name into empty text.
			nameLabel.SetBinding(Label.TextProperty, new Binding("Name", converter: new UppercaseValueConverter()));

			var circle = new Image()
			{
				Source = "ic_circle.png"
			};

			View = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = 15,
				Spacing = 2,
				Children =
				{
					circle,
					nameLabel

				}
			};

		}
	}
}
