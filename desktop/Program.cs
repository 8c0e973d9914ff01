using System;
using System.Linq;
using Xamarin.Forms;

namespace OptometryGuidelines
{
	public static class Program
	{
		/// <summary>
		/// Sets up the stand-in platform and the services, then creates the app, shows it and
		/// starts it, which syncs the database.
		/// </summary>
		public static App Start ()
		{
			Renderer.Init ();
			DependencyService.Register<IFileHelper, FileHelper> ();
			DependencyService.Register<IBaseUrl, BaseUrl> ();
			DependencyService.Register<IGAService, GAService> ();

			var app = new App ();
			Renderer.Show (app.MainPage);
			app.SendStart ();
			return app;
		}

		public static MainLink[] MenuLinks ()
		{
			var links = (StackLayout)((StackLayout)((ContentPage)App.MasterDetailPage.Master).Content).Children [0];
			return links.Children.OfType<MainLink> ().ToArray ();
		}

		public static void Main ()
		{
			Start ();

			Console.WriteLine ("Shown: " + ((NavigationPage)App.MasterDetailPage.Detail).CurrentPage.Title);
			Console.WriteLine ("Menu: " + string.Join (", ", MenuLinks ().Select (link => link.Text)));

			Console.WriteLine ("Press Enter to quit.");
			Console.ReadLine ();
		}
	}
}
