/*
 * Builds the side menu: navigation links separated by white underlines, three buttons that change
 * the app's text size, and a footer with a developer credit and logo. Each size button stores a
 * size name in App.fontSize, points the dynamicLabelStyle resource at the matching style and
 * broadcasts ChangeFontSize so open pages can lay out again. The font family is chosen per
 * platform: Android takes the font file name plus the family, while iOS takes only the family
 * name.
 */
using Xamarin.Forms;

namespace OptometryGuidelines {
	public class MenuPage : ContentPage {
		public MenuPage()
		{
			string font = "";

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					font = "Muli";
					break;

				case Device.Android:
					font = "muli-regular.ttf#Muli";
					break;

				default:
					break;
			}
			 
			// The three buttons differ only in font size (20, 40, 60). The Clicked handlers below
			// find them by index 0, 1 and 2, so reordering Children changes which size each button
			// applies.
			var fontSizeButtons = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(20,20,20,0),
				Margin = 0,
				Spacing = 10,
				Children = {
					new Button{ Text = "A", FontSize = 20, TextColor = Color.White, BackgroundColor = Color.Transparent },
					new Button{ Text = "A", FontSize = 40, TextColor = Color.White, BackgroundColor = Color.Transparent },
					new Button{ Text = "A", FontSize = 60, TextColor = Color.White, BackgroundColor = Color.Transparent }
				}
			};

			var links = new StackLayout {
				Padding = new Thickness (20, 20, 20, 0),
				Children = {
					new MainLink ("Foreword"),
					new UnderlineView (),
					new MainLink ("Introduction"),
					new UnderlineView (),
					new MainLink ("Guidelines"),
					new UnderlineView (),
					new MainLink ("Healthboards"),
					new UnderlineView (),
					new MainLink ("Feedback"),
					new UnderlineView (),
					new MainLink ("Terms"),
				}
			};

			// EndAndExpand pushes the footer to the bottom of the menu's outer stack.
			var footer = new StackLayout {
				VerticalOptions = LayoutOptions.EndAndExpand,
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness (20, 10, 20, 10),
				Spacing = 0,
				Margin = 0,
				BackgroundColor = (Color)Application.Current.Resources ["darkTurquoise"],
				Children = {
					new Label {
						Text = "Developed by:",
						HorizontalOptions = LayoutOptions.StartAndExpand,
						TextColor = Color.White,
						FontFamily = font
					},

					new Image { Source = ImageSource.FromFile ("ic_dormerel_logo.jpg"), Aspect = Aspect.AspectFit }

				}
			};

			Icon = "ic_action_hamburger_icon.png";
			Title = "Master";
			Content = new StackLayout {
				Padding = 0,
				BackgroundColor = (Color)Application.Current.Resources ["midTurquoise"],
				Children = {
					links,
					fontSizeButtons,
					footer
				}
			};

			((Button)fontSizeButtons.Children [0]).Clicked += delegate {
				App.fontSize = "regular";
				// Swapping this resource entry updates views that reference dynamicLabelStyle
				// dynamically. The message then lets listening pages remeasure rows whose height
				// changed.
				Application.Current.Resources ["dynamicLabelStyle"] = Application.Current.Resources ["regularFontStyle"];
				MessagingCenter.Send<App> ((App)Application.Current, "ChangeFontSize");
			};

			((Button)fontSizeButtons.Children [1]).Clicked += delegate {
				App.fontSize = "larger";
				Application.Current.Resources ["dynamicLabelStyle"] = Application.Current.Resources ["largerFontStyle"];
				MessagingCenter.Send<App> ((App)Application.Current, "ChangeFontSize");
			};

			((Button)fontSizeButtons.Children [2]).Clicked += delegate {
				App.fontSize = "largest";
				Application.Current.Resources ["dynamicLabelStyle"] = Application.Current.Resources ["largestFontStyle"];
				MessagingCenter.Send<App> ((App)Application.Current, "ChangeFontSize");
			};
		}
	}
}
