/*
 * Walks the reading paths of the app through Shown: category list, a category's guidelines, a
 * guideline's HTML, search, information pages and text size buttons. Conditions is the shared
 * route. It starts the app, opens GUIDELINES, checks the three synced categories, taps the first
 * and returns the list of its guidelines.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace OptometryGuidelines.Tests
{
	using Models;

	public class ReadingTests
	{
		/// <summary>
		/// The "No results" row is read through this cast too, so it is a Condition as well.
		/// </summary>
		static IEnumerable<string> Names (ListView list)
		{
			return ((IEnumerable<Condition>)list.ItemsSource).Select (condition => condition.Name);
		}

		static ListView Conditions ()
		{
			Shown.Start ();
			Shown.ClickLink ("GUIDELINES");
			var categories = Shown.List ();
			Assert.Equal (new[] { "Anterior Eye", "Posterior Eye", "Lids and Lashes" }, ((IEnumerable<Category>)categories.ItemsSource).Select (category => category.Name));
			Shown.Tap (categories, 0);
			return Shown.List ();
		}

		[Fact]
		public void BrowseOpensACategoryThenAGuideline ()
		{
			var conditions = Conditions ();
			Assert.Equal ("Anterior Eye", Shown.Detail.Title);
			Assert.Equal (new[] { "Acute Conjunctivitis", "Blepharitis" }, Names (conditions));

			Shown.Tap (conditions, 1);

			var source = Shown.Source (Shown.Detail);
			Assert.Contains ("<b>Last updated: </b>10:30 14/05/2024</p><p>Advise lid hygiene twice daily with warm compresses.</p>", source.Html);
			Assert.Contains ("href=\"styles.css\"", source.Html);
			// The stylesheet the page links to must exist in the folder its BaseUrl points at.
			Assert.True (File.Exists (new System.Uri (source.BaseUrl + "styles.css").LocalPath));
		}

		[Fact]
		public void SearchListsMatchesOrOneNoResultsRow ()
		{
			// The condition list's header button opens search, whose result list carries a
			// SearchBar as its header.
			Shown.Click ((Button)Conditions ().Header);
			var results = Shown.List ();
			var searchBar = (SearchBar)results.Header;

			searchBar.Text = "glaucoma";
			// Results load asynchronously after the text changes, so the test waits for them.
			Shown.Until (() => results.ItemsSource != null);
			Assert.Equal (new[] { "No results" }, Names (results));
			var search = Shown.Detail;
			// NotifyRowTapped is called directly because Shown.Tap waits for the page to change
			// and would fail here.
			results.NotifyRowTapped (0, null);
			Assert.Same (search, Shown.Detail);

			searchBar.Text = "hygiene";
			// ItemsSource is already set from the previous search, so the test waits on the new
			// count instead.
			Shown.Until (() => Names (results).Count () == 2);
			Assert.Equal (new[] { "Acute Conjunctivitis", "Blepharitis" }, Names (results));
			Shown.Tap (results, 1);
			Assert.Equal ("Blepharitis", Shown.Detail.Title);
		}

		[Fact]
		public void InformationPagesShowTheSyncedText ()
		{
			Shown.Start ();

			Shown.ClickLink ("INTRODUCTION");
			Assert.Contains ("<body><p>These guidelines support community eye care by optometrists.</p></body>", Shown.Source (Shown.Detail).Html);
			Shown.ClickLink ("HEALTHBOARDS");
			Assert.Contains ("src=\"NHS_Map.png\" /><p>Northshire Health Board and Eastvale Health Board.</p>", Shown.Source (Shown.Detail).Html);
			Shown.ClickLink ("TERMS");
			Assert.Contains ("<body><p>The guidelines do not replace clinical judgement.</p></body>", Shown.Source (Shown.Detail).Html);
		}

		[Fact]
		public void TextSizeRestylesPagesAndRemeasuresLists ()
		{
			var conditions = Conditions ();
			var remeasured = 0;
			// Counts changes of HasUnevenRows; one size click is expected to change it twice on
			// this list, even while a guideline page is shown over it.
			conditions.PropertyChanged += (sender, e) => remeasured += e.PropertyName == nameof (ListView.HasUnevenRows) ? 1 : 0;
			Shown.Tap (conditions, 0);
			// The menu's stack holds the links first and the text size buttons second; button 2
			// gives the largest styles and button 0 the regular ones.
			var sizes = ((StackLayout)((StackLayout)((ContentPage)App.MasterDetailPage.Master).Content).Children [1]).Children;

			Shown.Click ((Button)sizes [2]);

			Assert.Contains ("href=\"largestStyles.css\"", Shown.Source (Shown.Detail).Html);
			Assert.Same (Application.Current.Resources ["largestFontStyle"], Application.Current.Resources ["dynamicLabelStyle"]);
			Assert.Equal (2, remeasured);

			Shown.Click ((Button)sizes [0]);

			Assert.Contains ("href=\"styles.css\"", Shown.Source (Shown.Detail).Html);
			Assert.Same (Application.Current.Resources ["regularFontStyle"], Application.Current.Resources ["dynamicLabelStyle"]);
		}
	}
}
