/*
 * Builds the foreword screen entirely in its constructor: it records a page view, fills in the
 * heading and text, applies a platform-specific font and styles the button that leads to the
 * guideline categories. Pressing that button replaces the app's master-detail detail area with a
 * new navigation stack rooted at the categories page, rather than pushing onto the current stack.
 */
using System;
using Xamarin.Forms;

namespace OptometryGuidelines
{
	public partial class ForewordPage : ContentPage
	{
        string fontFamily;

		public ForewordPage()
		{
			InitializeComponent();
			Title = "Foreword";
			GASCall.Track_App_Page("Foreword");

			// Stays empty on any platform other than iOS and Android.
			fontFamily = "";

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					fontFamily = "Muli";
					break;

				// On Android the font is named by its bundled file, with the family name after the
				// hash.
				case Device.Android:
					fontFamily = "muli-regular.ttf#Muli";
					break;
			}

            foreword.Text = "Foreword".ToUpper();
            forewordTxt.Text = "The Community Eye Care website and app have been developed by Northshire Health Board and Eastvale Health Board, with the support of the eye care department of the Regional Clinical Education Board and the Centre for Assistive Technologies, Lakeside University. The guidelines give advice to support the management and care of patients in a primary care setting and have been based on the Scottish General Ophthalmic Services contract. Every professional must act within the boundaries of their own clinical competence and seek advice, or refer patients on, when this is reached. Some medication can only be utilised by Independent Prescribers or as part of a NHS Board’s Locally Enhanced Scheme.";

            forewordTxt.FontFamily = fontFamily;
            guidelinesBtn.FontFamily = fontFamily;

			// A missing resource key throws here, while the page is being constructed.
			guidelinesBtn.BackgroundColor = (Color)Application.Current.Resources["midTurquoise"];
			guidelinesBtn.BorderColor = Color.White;
			guidelinesBtn.TextColor = Color.White;
			guidelinesBtn.BorderRadius = 6;

			guidelinesBtn.Clicked += (sender, e) =>
			{
				// A fresh navigation page is made on every click, so the earlier detail stack is
				// dropped.
				var page = new CustomNavigationPage(new GuidelineCategoriesPage());
				page.BarBackgroundColor = (Color)Application.Current.Resources["lightTurquoise"];
                page.BarTextColor = Color.White;

				App.MasterDetailPage.Detail = page;
			};
		}
	}
}
