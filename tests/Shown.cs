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
	/// Starts the app as the desktop start does, on a database of the tests' own, and reads what it shows.
	/// </summary>
	public static class Shown
	{
		static Shown ()
		{
			Environment.SetEnvironmentVariable ("XDG_DATA_HOME", Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ()));
		}

		public static App Start ()
		{
			return Program.Start ();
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
