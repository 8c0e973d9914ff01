/*
 * A menu button for one named section. The constructor maps the name to a page, wraps it in a
 * navigation page straight away and styles the button. Pressing the button puts that navigation
 * page into the shared Detail and closes the menu.
 */
using System;
using Xamarin.Forms;

using OptometryGuidelines.Models;

namespace OptometryGuidelines
{
	public class MainLink : CustomButton
	{
		public MainLink (string name)
		{
			Page newPage;

			// Names are matched exactly, and any other name falls back to the foreword page. For
			// example, "Terms" gives LegalPage and "Help" gives ForewordPage.
			switch (name) {
			case "Foreword":
				newPage = new ForewordPage ();
				break;
			case "Introduction":
				newPage = new IntroductionPage ();
				break;
			case "Guidelines":
				newPage = new GuidelineCategoriesPage ();
				break;
			case "Healthboards":
				newPage = new HealthboardsPage ();
				break;
			case "Feedback":
				newPage = new ContactPage ();
				break;
			case "Terms":
				newPage = new LegalPage ();
				break;

			default:
				newPage = new ForewordPage ();
				break;

			}

			// The label is the name in upper case, so "Feedback" shows as "FEEDBACK".
			this.Text = name.ToUpper ();
			this.BackgroundColor = Color.Transparent;
			this.TextColor = Color.White;
			this.BorderWidth = 0;
			this.BorderColor = Color.Transparent;
			this.HorizontalOptions = LayoutOptions.FillAndExpand;

			var cocogooseFontFamily = "";
			switch (Device.RuntimePlatform) 
			{
			case Device.iOS:
				cocogooseFontFamily = "COCOGOOSE";
				break;

			case Device.Android:
				cocogooseFontFamily = "Cocogoose_trial.otf#COCOGOOSE";
				break;
			}

			this.FontFamily = cocogooseFontFamily;

			// The command reuses this one navigation page on every press, so a section keeps the
			// pages pushed onto it between visits.
			var nav = new CustomNavigationPage (newPage);
			nav.BarBackgroundColor = (Color)Application.Current.Resources ["lightTurquoise"];
			nav.BarTextColor = Color.White;

			this.Command = new Command (o => {
				App.MasterDetailPage.Detail = nav;
				App.MasterDetailPage.IsPresented = false;
			});

		}
	}
}
