/*
 * Checks what the app shows right after start and how the foreword button and the menu links
 * change the detail page. PagesReportTheirViews replaces the console writer before Start so it
 * captures the page-view lines that GAService writes.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace OptometryGuidelines.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheForewordAndTheMenu ()
		{
			Shown.Start ();

			Assert.IsType<ForewordPage> (Shown.Detail);
			Assert.Equal (new[] { "FOREWORD", "INTRODUCTION", "GUIDELINES", "HEALTHBOARDS", "FEEDBACK", "TERMS" }, Program.MenuLinks ().Select (link => link.Text));
		}

		[Fact]
		public void ForewordGuidelinesButtonShowsTheCategories ()
		{
			Shown.Start ();

			// The third child of the foreword's stack is the button that opens the guideline
			// categories.
			Shown.Click ((Button)((StackLayout)((ForewordPage)Shown.Detail).Content).Children [2]);

			Assert.IsType<GuidelineCategoriesPage> (Shown.Detail);
		}

		[Fact]
		public void MenuLinkShowsItsPageAndClosesTheMenu ()
		{
			Shown.Start ();
			App.MasterDetailPage.IsPresented = true;

			Shown.ClickLink ("TERMS");

			Assert.IsType<LegalPage> (Shown.Detail);
			Assert.False (App.MasterDetailPage.IsPresented);
		}

		[Fact]
		public void PagesReportTheirViews ()
		{
			var console = new StringWriter ();
			Console.SetOut (console);
			Shown.Start ();

			Shown.ClickLink ("GUIDELINES");

			// The Guidelines view is polled for, while the Foreword view is expected to be written
			// already during start.
			Shown.Until (() => console.ToString ().Contains ("Page view: Guidelines"));
			Assert.Contains ("Page view: Foreword", console.ToString ());
		}
	}
}
