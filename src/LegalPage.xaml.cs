/*
 * Shows the stored terms and conditions HTML in a web view styled for the user's chosen font size.
 * Each time the page appears it reads the text from the local database, builds a new web view and
 * fills it using a stylesheet picked from App.fontSize. While the page is subscribed, a
 * "ChangeFontSize" message from App re-renders the same content with the matching stylesheet.
 * populateWebview needs both webView and content set beforehand.
 */
using System;

using Xamarin.Forms;

namespace OptometryGuidelines
{
	public partial class LegalPage : ContentPage
	{
	    WebView webView;
		/// <summary>
		/// Starts empty so the page still renders if the database read fails.
		/// </summary>
		string content = "";

	    public LegalPage()
	    {
			InitializeComponent ();
			Title = "Terms & Conditions";

			GASCall.Track_App_Page("Terms");

		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Subscribe to changes in the font size, once: the last appearance's subscription goes first
			MessagingCenter.Unsubscribe<App>(this, "ChangeFontSize");
			MessagingCenter.Subscribe<App>(this, "ChangeFontSize", (sender) =>
			   {

                   if (App.fontSize == "larger")
                   {
                       populateWebview("largerStyles.css");
                   }

                   else if (App.fontSize == "largest")
                   {
                       populateWebview("largestStyles.css");
                   }

                   else
                   {
                       populateWebview("styles.css");
                   }

			   });

			try
			{
				// Result blocks until the read completes; any exception is swallowed and the
				// previous content is kept.
				var infoPages = App.Database.GetInformationPagesAsync();
				content = infoPages.Result.TermsAndCondtions;
			}
			catch (Exception){}

			webView = new WebView { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
            string fontSizeCss;

            // Any value other than "larger" or "largest", including null, falls back to the
            // default stylesheet.
            if (App.fontSize == "larger")
            {
                fontSizeCss = "largerStyles.css";
            }

            else if (App.fontSize == "largest")
            {
                fontSizeCss = "largestStyles.css";
            }

            else
            {
                fontSizeCss = "styles.css";
            }

            populateWebview(fontSizeCss);
            Content = webView;
		}

        /// <summary>
        /// Wraps the content in a full HTML document linking the given stylesheet by relative name,
        /// which the platform base URL resolves; telephone-number detection is turned off.
        /// </summary>
        void populateWebview(string stylesheet)
        {
            webView.Source = new HtmlWebViewSource()
            {
                Html = "<!doctype html><html lang=\"en\"><head><meta charset=\"utf-8\"><meta name=\"format-detection\" content=\"telephone=no\" /><link rel=\"stylesheet\" href=\"" + stylesheet + "\"></head><body>" + content + "</body></html>",
                BaseUrl = DependencyService.Get<IBaseUrl>().Get()
            };

        }


	}
}
