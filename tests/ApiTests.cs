/*
 * Checks the start-up sync and the sending of feedback against the local guidelines API that
 * GuidelinesApi runs. Every test begins with Shown.Start, which points OPTOMETRY_API_URL back at
 * the running server. This keeps one test's switch to GuidelinesApi.Unreachable from leaking into
 * the next. Feedback fills the contact form, and Alerts records the titles of the alerts that
 * pages raise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace OptometryGuidelines.Tests
{
	public class ApiTests
	{
		[Fact]
		public void StartSyncsTheGuidelinesAndInformationPages ()
		{
			Shown.Start ();

			var categories = App.Database.GetItemsAsync ().Result;
			Assert.Equal (new[] { "Anterior Eye", "Posterior Eye", "Lids and Lashes" }, categories.Select (c => c.Name));
			// Single also asserts that the second category, Posterior Eye, holds exactly one
			// guideline.
			var detachment = App.Database.GetConditionsAsync (categories [1]).Result.Single ();
			Assert.Equal ("Retinal Detachment", detachment.Name);
			Assert.Equal ("<p>Refer the same day to the eye department.</p>", detachment.Content);
			Assert.Equal ("2024-06-20T14:05:00", detachment.UpdateDate);
			var pages = App.Database.GetInformationPagesAsync ().Result;
			Assert.Contains ("community eye care", pages.Introduction);
			Assert.Contains ("clinical judgement", pages.TermsAndCondtions);
			Assert.Contains ("Eastvale Health Board", pages.Healthboards);
		}

		[Fact]
		public void FailedDownloadKeepsTheStoredData ()
		{
			Shown.Start ();
			// The first start filled the database; this second start can only reach a port with no
			// server, so its download fails.
			Environment.SetEnvironmentVariable ("OPTOMETRY_API_URL", GuidelinesApi.Unreachable);

			Program.Start ();

			Assert.Equal (3, App.Database.GetItemsAsync ().Result.Count);
			// The test counts on an empty keyword matching every stored condition, so this is the
			// total number of guidelines.
			Assert.Equal (4, App.Database.SearchConditionsAsync ("").Result.Count);
			Assert.NotNull (App.Database.GetInformationPagesAsync ().Result);
		}

		/// <summary>
		/// Last name and message are fixed and valid, so each test varies only the first name and
		/// the email.
		/// </summary>
		ContactPage Feedback (string firstName, string email)
		{
			Shown.Start ();
			Shown.ClickLink ("FEEDBACK");
			var page = (ContactPage)Shown.Detail;
			page.FindByName<Entry> ("firstNameTxt").Text = firstName;
			page.FindByName<Entry> ("lastNameTxt").Text = "Gray";
			page.FindByName<Entry> ("emailTxt").Text = email;
			page.FindByName<Editor> ("messageTxt").Text = "The search misses abbreviations.";
			return page;
		}

		/// <summary>
		/// The list itself is the subscriber key, so each call adds its own subscription.
		/// Renderer.Init's console subscriber still answers every alert, while this one only
		/// records titles.
		/// </summary>
		List<string> Alerts ()
		{
			var alerts = new List<string> ();
			MessagingCenter.Subscribe<Page, AlertArguments> (alerts, Page.AlertSignalName, (page, alert) => alerts.Add (alert.Title));
			return alerts;
		}

		[Fact]
		public void FeedbackIsSentAndTheFormCleared ()
		{
			var page = Feedback ("Ada", "ada@example.org");
			var alerts = Alerts ();

			Shown.Click (page.FindByName<Button> ("contactBtn"));

			// Sending runs asynchronously, so the test polls; Until gives up and fails after 200
			// checks 25 ms apart, about 5 s.
			Shown.Until (() => alerts.Count == 1);
			Assert.Equal ("Message Sent", alerts [0]);
			// The outbox file is shared by the whole run, so the test looks for this message
			// inside it rather than comparing the whole file.
			Assert.Contains ("From: Ada Gray <ada@example.org>\nThe search misses abbreviations.", File.ReadAllText (GuidelinesApi.Outbox));
			Assert.Equal ("", page.FindByName<Entry> ("firstNameTxt").Text);
			Assert.Equal ("", page.FindByName<Editor> ("messageTxt").Text);
		}

		[Fact]
		public void InvalidFeedbackShowsTheFieldErrorsAndSendsNothing ()
		{
			// The empty first name fails IsNullOrEmpty, and "ada.example.org" fails the email
			// pattern because it has no @, while last name and message pass.
			var page = Feedback ("", "ada.example.org");

			Shown.Click (page.FindByName<Button> ("contactBtn"));

			Assert.True (page.FindByName<Label> ("firstNameErrors").IsVisible);
			Assert.True (page.FindByName<Label> ("emailErrors").IsVisible);
			Assert.False (page.FindByName<Label> ("lastNameErrors").IsVisible);
			Assert.False (page.FindByName<Label> ("messageErrors").IsVisible);
			Assert.True (page.FindByName<Button> ("contactBtn").IsEnabled);
			Assert.Equal ("ada.example.org", page.FindByName<Entry> ("emailTxt").Text);
		}

		[Fact]
		public void FeedbackThatCannotBeSentSaysSo ()
		{
			var page = Feedback ("Ada", "ada@example.org");
			var alerts = Alerts ();
			// The URL is switched only after the form is open, so only the send goes to the port
			// with no server.
			Environment.SetEnvironmentVariable ("OPTOMETRY_API_URL", GuidelinesApi.Unreachable);

			Shown.Click (page.FindByName<Button> ("contactBtn"));

			Shown.Until (() => alerts.Count == 1);
			Assert.Equal ("Sending failed", alerts [0]);
		}
	}
}
