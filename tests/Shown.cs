using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace OptometryGuidelines.Tests
{
	/// <summary>
	/// Starts the app as the desktop start does, on a database of the tests' own, and acts on what it shows.
	/// </summary>
	public static class Shown
	{
		static Shown ()
		{
			Environment.SetEnvironmentVariable ("XDG_DATA_HOME", Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ()));
		}

		/// <summary>
		/// Starts the app against the guidelines API stand-in and waits until the sync has stored the information pages.
		/// </summary>
		public static App Start ()
		{
			Environment.SetEnvironmentVariable ("OPTOMETRY_API_URL", GuidelinesApi.Url);
			var app = Program.Start ();
			Until (() => App.Database.GetInformationPagesAsync ().Result != null);
			return app;
		}

		public static Page Detail => ((NavigationPage)App.MasterDetailPage.Detail).CurrentPage;

		public static void Click (Button button)
		{
			((IButtonController)button).SendClicked ();
		}

		public static void ClickLink (string text)
		{
			Click (Program.MenuLinks ().Single (link => link.Text == text));
		}

		/// <summary>
		/// Waits for the list that the page shown builds when it appears.
		/// </summary>
		public static ListView List ()
		{
			Until (() => ((ContentPage)Detail).Content is ListView);
			return (ListView)((ContentPage)Detail).Content;
		}

		public static void Tap (ListView list, int index)
		{
			var page = Detail;
			list.NotifyRowTapped (index, null);
			Until (() => Detail != page);
		}

		public static HtmlWebViewSource Source (Page page)
		{
			return (HtmlWebViewSource)((WebView)((ContentPage)page).Content).Source;
		}

		public static void Until (Func<bool> condition)
		{
			for (int i = 0; i < 200 && !condition (); i++)
			{
				Thread.Sleep (25);
			}
			Assert.True (condition ());
		}
	}
}
