/*
 * Builds the app's root shell: a popover menu beside a navigation stack that opens on the foreword
 * page. Other pages reach that shell through static fields so they can replace its Detail page.
 * The same static state holds the text-size and dark-mode settings as strings, plus a database
 * created on first use. On start the app asks SyncDatabase to update the local database.
 */
using System.Diagnostics;
using Xamarin.Forms;
using SQLite;

using OptometryGuidelines.Models;

namespace OptometryGuidelines
{
	public partial class App : Application
	{
		/// <summary>
		/// Shared root page. Menu links and the Search button replace its Detail and close the menu
		/// through this field.
		/// </summary>
		public static MasterDetailPage MasterDetailPage;
		public static CustomNavigationPage guidelinesNav;

		private static OptometryDatabase database;
		/// <summary>
		/// Pages compare this with "larger" and "largest" to pick a stylesheet. Any other value,
		/// including this default, gets styles.css.
		/// </summary>
		public static string fontSize = "normal";
		public static string darkmode = "false";

		public App ()
		{
			InitializeComponent ();

			var nav = new CustomNavigationPage (new ForewordPage ());
			// The cast needs a lightTurquoise Color in the application resources, which
			// InitializeComponent loads first.
			nav.BarBackgroundColor = (Color)Application.Current.Resources ["lightTurquoise"];
			nav.BarTextColor = Color.White;

			var menuPage = new MenuPage ();

			MasterDetailPage = new MasterDetailPage
			{
				Master = menuPage,
				Detail = nav
			};

			// Set the display behaviour of the menu links
			MasterDetailPage.MasterBehavior = MasterBehavior.Popover;

			MainPage = MasterDetailPage;

			// Labels that use dynamicLabelStyle start on the regular font style, because this key
			// is assigned rather than fixed.
			Application.Current.Resources ["dynamicLabelStyle"] = Application.Current.Resources ["regularFontStyle"];
		}
	

		public static OptometryDatabase Database {
			get {
				// The database is created only on the first read, at a path the platform
				// IFileHelper gives. Every later read returns the same instance.
				if (database == null) {
					database = new OptometryDatabase (DependencyService.Get<IFileHelper> ().GetLocalFilePath ("optometry-care_sqlite-net.db"));
				}
				return database;
			}
		}

		protected override void OnStart ()
		{
			// Handle when your app starts
			Debug.WriteLine("//=======================================================");
			Debug.WriteLine("// On App start");
			Debug.WriteLine("//=======================================================");
			// Runs on each app start, before the user opens any page that reads the database.
			SyncDatabase.UpdateDatabase ();
		}

		protected override void OnSleep ()
		{
			// Handle when your app sleeps
			Debug.WriteLine("//=======================================================");
			Debug.WriteLine("// On App sleep");
			Debug.WriteLine("//=======================================================");
		}

		protected override void OnResume ()
		{
			// Handle when your app resumes
			Debug.WriteLine("//=======================================================");
			Debug.WriteLine("// On App resume");
			Debug.WriteLine("//=======================================================");
		}
	}
}
