using OptometryGuidelines.Models;
using System.Diagnostics;
using Xamarin.Forms;

namespace OptometryGuidelines
{
	public partial class App : Application
	{
		static DataAccess database;
        public static MasterDetailPage MasterDetailPage;
	    public static CustomNavigationPage guidelinesNav;
        public static MainPage mainPage;

        /// <summary>
        /// Read by pages to pick a stylesheet: "larger" and "largest" are recognised, anything else
        /// means normal size.
        /// </summary>
        public static string fontSize = "normal";
        /// <summary>
        /// Kept as a string, not a bool.
        /// </summary>
        public static string darkmode = "false";

        public App()
		{
			InitializeComponent();

			// Set the start page to the master detail page

			MasterDetailPage = new MasterDetailPage()
			{
			    Detail = new AppShell(),
				Master = new MenuPage()
			};

		    // Set the display behaviour of the menu links
		    MasterDetailPage.MasterBehavior = MasterBehavior.Popover;

			MainPage = MasterDetailPage;
		}


		// Function to return the db instance

		public static DataAccess Database
		{
			// Created lazily on first use; the null check is not locked, so two threads racing
			// here could each build a DataAccess.
			get
			{
				if (database == null)
				{
					database = new DataAccess();
				}

				return database;
			}
		}

		// ============================
		// = Xamarin Default Lifecycle methods=
		// ============================

		protected override void OnStart()
		{
			// Handle when your app starts

			Debug.WriteLine("//=======================================================");
			Debug.WriteLine("// On App start");
			Debug.WriteLine("//=======================================================");

		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
			Debug.WriteLine("//=======================================================");
			Debug.WriteLine("// On App sleep");
			Debug.WriteLine("//=======================================================");

		}

		protected override void OnResume()
		{
			// Handle when your app resumes
			Debug.WriteLine("//=======================================================");
			Debug.WriteLine("// On App resume");
			Debug.WriteLine("//=======================================================");
		}
	}
}
