// Stand-in for the phone platform's renderer (Xamarin.Forms serves no platform for this machine):
// it draws nothing; it enables and sends Appearing to the pages that become visible, Disappearing
// to those that leave, and answers alerts on the console.
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OptometryGuidelines
{
	public static class Renderer
	{
		static readonly object alertSubscriber = new object ();

		/// <summary>
		/// Sets up the platform services, as a platform's Forms.Init does.
		/// </summary>
		public static void Init ()
		{
			Device.PlatformServices = new PlatformServices ();
			Device.Info = new ScreenInfo ();
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider> ();

			MessagingCenter.Unsubscribe<Page, AlertArguments> (alertSubscriber, Page.AlertSignalName);
			MessagingCenter.Subscribe<Page, AlertArguments> (alertSubscriber, Page.AlertSignalName, (page, alert) =>
			{
				Console.WriteLine ("Alert: " + alert.Title + " " + alert.Message);
				alert.SetResult (true);
			});
		}

		public static void Show (Page page)
		{
			Enable (page);
			if (page is NavigationPage nav)
			{
				Enable (nav.CurrentPage);
				nav.Pushed -= OnPushed;
				nav.Pushed += OnPushed;
			}

			// A NavigationPage passes Appearing on to its current page.
			page.SendAppearing ();

			if (page is MasterDetailPage masterDetail)
			{
				masterDetail.PropertyChanging -= OnDetailChanging;
				masterDetail.PropertyChanging += OnDetailChanging;
				masterDetail.PropertyChanged -= OnDetailChanged;
				masterDetail.PropertyChanged += OnDetailChanged;
				Show (masterDetail.Master);
				Show (masterDetail.Detail);
			}
		}

		static void Enable (Page page)
		{
			((IVisualElementController)page).IsPlatformEnabled = true;
		}

		static void OnDetailChanging (object sender, PropertyChangingEventArgs e)
		{
			if (e.PropertyName == nameof (MasterDetailPage.Detail))
			{
				((MasterDetailPage)sender).Detail?.SendDisappearing ();
			}
		}

		static void OnDetailChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof (MasterDetailPage.Detail))
			{
				Show (((MasterDetailPage)sender).Detail);
			}
		}

		static void OnPushed (object sender, NavigationEventArgs e)
		{
			var stack = ((NavigationPage)sender).Navigation.NavigationStack;
			stack [stack.Count - 2].SendDisappearing ();
			Show (e.Page);
		}
	}
}
