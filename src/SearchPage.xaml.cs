/*
 * Lets the user search conditions by keyword and open a match. A search bar, placed as the list
 * header, queries App.Database on every text change. The results replace the list's items; when
 * nothing matches, a single placeholder condition named "No results" is shown instead. Taps open
 * the details page only for conditions that have Content, so the placeholder never navigates. The
 * font and search text colour are chosen per platform.
 */
using Xamarin.Forms;

namespace OptometryGuidelines
{
    using System.Collections.Generic;
    using Models;

    public partial class SearchPage : ContentPage
    {
        public SearchPage()
        {
            InitializeComponent();

            var listView = new ListView(ListViewCachingStrategy.RecycleElement) {
                ItemsSource = null,
                ItemTemplate = new DataTemplate(typeof(TextCell)),
                BackgroundColor = BackgroundColor = (Color)Application.Current.Resources["darkGrey"],
                SeparatorColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };

            listView.ItemTapped += (sender, e) =>
            {
                listView.SelectedItem = null;

                // The placeholder row has null Content, so tapping it does nothing.
                if ((e.Item as Condition).Content != null)
                {
                    Navigation.PushAsync(new GuidelineDetailsPage(e.Item as Condition));
                }
            };

            string font = "";
            Color c = Color.Black;

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    font = "Muli";
                    c = (Color)Application.Current.Resources["darkGrey"];
                    break;

                case Device.Android:
                    font = "muli-regular.ttf#Muli";
                    c = Color.White;
                    break;

                default:
                    break;
            }

            SearchBar searchBar = new SearchBar
            {
                BackgroundColor = (Color)Application.Current.Resources["midTurquoise"],
                TextColor = c, 
                FontFamily = font,
                CancelButtonColor = Color.White,
                HeightRequest = 50
            };

            // Clearing the box gives an empty keyword and the pattern "%%", which lists every
            // condition with a non-null Name or Content.
            searchBar.TextChanged += async (object sender, TextChangedEventArgs e) =>
            {
                string keyword = searchBar.Text;

                List<Condition> conditions = await App.Database.SearchConditionsAsync(keyword);

                if (conditions.Count > 0)
                {
                    listView.ItemsSource = conditions;
                }
                else
                {
                    // The placeholder is a new in-memory Condition and is never saved to the
                    // database.
                    listView.ItemsSource = new List<Condition>() { new Condition() { Name = "No results"} };
                }
            };

            listView.Header = searchBar;

			Title = "Search Guidelines";
            GASCall.Track_App_Page("Search page");
			Content = listView;
        }
    }
}
