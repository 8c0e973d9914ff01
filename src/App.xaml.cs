using Xamarin.Forms;
using SQLite;

using OptometryGuidelines.Models;

namespace OptometryGuidelines
{
	public partial class App : Application
	{
		/// <summary>
		/// Shared so menu links and the search button can swap the Detail page and close the menu
		/// from anywhere.
		/// </summary>
		public static MasterDetailPage MasterDetailPage;

		private static OptometryDatabase database;
		/// <summary>
		/// Read by pages as "larger", "largest" or anything else, which falls back to the regular
		/// stylesheet.
		/// </summary>
		public static string fontSize;

		public App ()
		{
			InitializeComponent ();

			var nav = new CustomNavigationPage (new ForewordPage ());
			nav.BarBackgroundColor = (Color)Application.Current.Resources ["lightTurquoise"];
			nav.BarTextColor = Color.White;

			var menuPage = new MenuPage ();

			MasterDetailPage = new MasterDetailPage
			{
				Master = menuPage,
				Detail = nav
			};

			MainPage = MasterDetailPage;

			// Starts the dynamic label style at the regular size; other code can later point this
			// key at another style.
			Application.Current.Resources ["dynamicLabelStyle"] = Application.Current.Resources ["regularFontStyle"];
		}
	

		/// <summary>
		/// Opened lazily on first use, so the file path comes from the platform helper only once
		/// and every caller shares one connection object.
		/// </summary>
		public static OptometryDatabase Database {
			get {
				if (database == null) {
					database = new OptometryDatabase (DependencyService.Get<IFileHelper> ().GetLocalFilePath ("optometry-care_sqlite-net.db"));
				}
				return database;
			}
		}

		protected override void OnStart ()
		{
			// Handle when your app starts
			SyncDatabase.UpdateDatabase ();
		}

		protected override void OnSleep ()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume ()
		{
			// Handle when your app resumes
		}
	}
}
