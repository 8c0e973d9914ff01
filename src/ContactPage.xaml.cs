/*
 * A feedback form that checks four fields when its button is pressed. If every field passes, it
 * sends them through ApiClient on a background thread while a busy overlay covers the page. It
 * then clears the form and shows an alert saying whether the send worked.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Newtonsoft.Json;

using OptometryGuidelines.Models;

namespace OptometryGuidelines
{
	public partial class ContactPage : ContentPage
	{
		public ContactPage ()
		{
			InitializeComponent ();
			IsBusy = false;
			Title = "Feedback";

			GASCall.Track_App_Page("Feedback");

			// Platforms give font names in different forms: iOS takes the family name, and Android
			// takes the asset file followed by "#family". Any other platform leaves the name
			// empty.
			var fontFamily = "";
			switch (Device.RuntimePlatform) 
			{
			case Device.iOS:
				fontFamily = "Muli";
				break;

			case Device.Android:
				fontFamily = "muli-regular.ttf#Muli";
				break;
			}

			contactBtn.FontFamily = fontFamily;
			contactBtn.BackgroundColor = (Color)Application.Current.Resources ["midTurquoise"];
			contactBtn.BorderColor = Color.White;
			contactBtn.TextColor = Color.White;
			contactBtn.BorderRadius = 6;

			contactBtn.Clicked += ContactBtn_Clicked;
		}

		void ContactBtn_Clicked (object sender, EventArgs args)
		{
			try {
				// Each check runs even after an earlier one fails, so all invalid fields show
				// their errors together. A false flag stops the send.
				bool validated = true;

				if (!Validation.IsValidEmail (emailTxt)) {
					emailErrors.IsVisible = true;
					validated = false;
				} else {
					emailErrors.IsVisible = false;
				}

				// An error shows when Validation.IsNullOrEmpty returns false for the field.
				if (!Validation.IsNullOrEmpty (firstNameTxt)) {
					firstNameErrors.IsVisible = true;
					validated = false;
				} else {
					firstNameErrors.IsVisible = false;
				}

				if (!Validation.IsNullOrEmpty (lastNameTxt)) {
					lastNameErrors.IsVisible = true;
					validated = false;
				} else {
					lastNameErrors.IsVisible = false;
				}

				if (!Validation.IsNullOrEmptyEditor (messageTxt)) {
					messageErrors.IsVisible = true;
					validated = false;
				} else {
					messageErrors.IsVisible = false;
				}

				if (validated) {
					// The send is not awaited, so the handler returns at once while the send
					// carries on.
					sendDataAsync ();
				}
			} catch (Exception ex) {
			}
		}

		async Task sendDataAsync() 
		{
			activityIndicator.IsRunning = true;
			activityRelativeLayout.IsVisible = true;
			activityIndicatorLayout.IsVisible = true;
			// The button stays disabled until the response arrives, so a second tap cannot start
			// another send.
			contactBtn.IsEnabled = false;

			// SendEmail runs on a thread-pool thread, and its bool result picks the alert. The
			// field texts are read inside that thread.
			var response = await Task.Run( ()=> 
				{	
					ApiClient apiClient = new ApiClient();
					return apiClient.SendEmail (firstNameTxt.Text, lastNameTxt.Text, emailTxt.Text, messageTxt.Text);
				});
			
			activityIndicator.IsRunning = false;
			activityRelativeLayout.IsVisible = false;
			activityIndicatorLayout.IsVisible = false;
			contactBtn.IsEnabled = true;
			firstNameErrors.IsVisible = false;
			lastNameErrors.IsVisible = false;
			emailErrors.IsVisible = false;
			messageErrors.IsVisible = false;

			// The fields are cleared on success and on failure alike.
			firstNameTxt.Text = "";
			lastNameTxt.Text = "";
			emailTxt.Text = "";
			messageTxt.Text = "";

			if (response == true) {
				await DisplayAlert ("Message Sent", "", "OK");
			} else {
				await DisplayAlert ("Sending failed", "", "OK");
			}
		}
		  
	}
}
