/*
 * Lists guideline categories from the local database, under a header that holds the last update
 * time and a Search button. The whole list and header are rebuilt each time the page appears.
 * Tapping a category pushes that category's conditions page. Search replaces the menu's Detail
 * with a fresh search page. Each appearance also subscribes again to the font-size message so that
 * rows are re-measured.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Threading.Tasks;

using OptometryGuidelines.Models;

namespace OptometryGuidelines
{
	public partial class GuidelineCategoriesPage : ContentPage
	{
		/// <summary>
		/// Stays null when the date cannot be read, so the label then shows "Last updated: " with
		/// nothing after it.
		/// </summary>
		string lastUpdateDate;
		public GuidelineCategoriesPage()
		{
			InitializeComponent();
		}

		protected override async void OnAppearing() 
		{	
			base.OnAppearing();

			List<OptometryGuidelines.Models.Category> categories = await App.Database.GetItemsAsync ();
			// This task is not awaited here. Reading its Result inside the try waits for it, so a
			// failed query or an unparsable date only leaves the date unset.
			Task<OptometryGuidelines.Models.Condition> latestUpdateDateTask = App.Database.GetLatestUpdateDate ();

			try {
				var updateDate = DateTimeOffset.Parse (latestUpdateDateTask.Result.UpdateDate);
				// The date shows as hour:minutes, then day/month/year.
				this.lastUpdateDate = updateDate.ToString ("H:mm dd/MM/yyy");
			} catch (Exception e) {
				// Cannot parse    
			}

			var lastUpdateDateLbl = new Label () {
				Text = "Last updated: " + this.lastUpdateDate,
				Style = (Style)Application.Current.Resources ["labelStyle"]
			};

			// The date label set as Header here is replaced further down by a header that holds
			// it above the search button.
			var listView = new ListView (ListViewCachingStrategy.RecycleElement) {
				ItemsSource = categories,
				HasUnevenRows = true,
				SeparatorColor = Color.Transparent,
				ItemTemplate = new DataTemplate (typeof(TextCell)),
				BackgroundColor = (Color)Application.Current.Resources ["darkGrey"],
				Margin = 0,
				Header = lastUpdateDateLbl,
			};

			listView.ItemTapped += (sender, e) => 
			{
				((ListView)sender).SelectedItem = null;
				// The item is cast with "as", so an item that is not a Category reaches the
				// conditions page as null.
				Navigation.PushAsync (new GuidelineConditionsPage (e.Item as OptometryGuidelines.Models.Category));
			};

			var guidelinesLinkCocogooseFontFamily = "";
			switch (Device.RuntimePlatform) {
				case Device.iOS:
					guidelinesLinkCocogooseFontFamily = "COCOGOOSE";
					break;

				case Device.Android:
					guidelinesLinkCocogooseFontFamily = "Cocogoose_trial.otf#COCOGOOSE";
					break;
			}
				
			var searchGuidelinesBtn = new Button {
				BackgroundColor = (Color)Application.Current.Resources ["midTurquoise"],
				TextColor = Color.White,
				FontFamily = guidelinesLinkCocogooseFontFamily,
				Text = "Search",
				BorderWidth = 0,
				BorderColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = 0
			};

			searchGuidelinesBtn.Clicked += (object sender, EventArgs e) => {

				// Each tap builds a new search navigation page. It replaces the Detail page
				// instead of being pushed, then closes the menu.
				var nav = new CustomNavigationPage (new SearchPage());
				nav.BarBackgroundColor = (Color)Application.Current.Resources["lightTurquoise"];
				nav.BarTextColor = Color.White;
				App.MasterDetailPage.Detail = nav;
				App.MasterDetailPage.IsPresented = false;
			};
				
			// The header becomes the date label stacked above the Search button.
			listView.Header = new StackLayout { Children = { lastUpdateDateLbl, searchGuidelinesBtn } };

			Title = "Guidelines";

			GASCall.Track_App_Page("Guidelines");

			this.Content = listView;

			// Toggling HasUnevenRows makes the list measure its rows again after the text size
			// changes. The subscription is repeated on each appearance, so the last one goes first.
			MessagingCenter.Unsubscribe<App>(this, "ChangeFontSize");
			// The handler captures this appearance's listView, which is the one set as Content.
			MessagingCenter.Subscribe<App>(this, "ChangeFontSize", (sender)=>{
				listView.HasUnevenRows = false;
				listView.HasUnevenRows = true;
			});
		}

	}
}
