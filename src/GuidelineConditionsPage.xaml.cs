/*
 * Shows one category's conditions as a tappable list headed by a Search button. The constructor
 * only stores the category. OnAppearing loads the conditions from App.Database and builds the
 * whole page, so the list is rebuilt each time the page appears. Tapping a condition pushes its
 * details page. The Search button replaces the master-detail page's detail with a new search
 * navigation stack and closes the menu. A ChangeFontSize message makes the list remeasure its
 * rows.
 */
using Xamarin.Forms;

namespace OptometryGuidelines
{
	using System.Collections.Generic;
	using Models;

	public partial class GuidelineConditionsPage : ContentPage
	{
		private Category category;
		public GuidelineConditionsPage(Category category)
		{
			InitializeComponent ();
			this.category = category;
		}

        protected async override void OnAppearing()
        {
			base.OnAppearing();

			List<Condition> conditions = await App.Database.GetConditionsAsync(category);

			var listView = new ListView(ListViewCachingStrategy.RecycleElement) {
				ItemsSource =  conditions,
				HasUnevenRows = true,
				ItemTemplate = new DataTemplate (typeof(TextCell)),
                BackgroundColor = BackgroundColor = (Color)Application.Current.Resources["darkGrey"],
                SeparatorColor = Color.Transparent
            };

			listView.ItemTapped += (sender, e) => {
				// Clearing the selection removes the highlight, so the same row can be tapped
				// again later.
				listView.SelectedItem = null;
				Navigation.PushAsync(new GuidelineDetailsPage(e.Item as Condition));
			};

            string font = "";

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
					font = "COCOGOOSE";
                    break;

                case Device.Android:
                    font = "Cocogoose_trial.otf#COCOGOOSE";
                    break;

                default:
                    break;
            }

			Button btnSearch = new Button
			{
				BackgroundColor = (Color)Application.Current.Resources["midTurquoise"],
				TextColor = Color.White,
                FontFamily = font,
				Text = "Search",
				BorderWidth = 0,
				BorderColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = 0
			};

			btnSearch.Clicked += (object sender, System.EventArgs e) =>
			{
				var page = new CustomNavigationPage(new SearchPage())
				{
					BarBackgroundColor = (Color)Application.Current.Resources["lightTurquoise"],
					BarTextColor = Color.White,
				};

                // Setting Detail swaps out the current navigation stack, and this page goes with
                // it.
                App.MasterDetailPage.Detail = page;

                App.MasterDetailPage.IsPresented = false;
			};

			listView.Header = btnSearch;

			Title = category.Name;
            GASCall.Track_App_Page(category.Name);
			Content = listView;

            // Unsubscribing first keeps repeated appearances from stacking several handlers on
            // this page.
            MessagingCenter.Unsubscribe<App>(this, "ChangeFontSize");
            MessagingCenter.Subscribe<App>(this, "ChangeFontSize", (App sender) =>
            {
                // Toggling HasUnevenRows off and on forces the rows to be measured again for the
                // new font size.
                listView.HasUnevenRows = false; 
                listView.HasUnevenRows = true;
            });

        }
	}
}
