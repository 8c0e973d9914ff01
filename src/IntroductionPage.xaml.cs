/*
 * Shows the introduction text from the local database in a WebView. The HTML is built with the
 * stylesheet that App.fontSize selects. Each appearance reads the content again, builds a new
 * WebView and subscribes again to "ChangeFontSize". That message rebuilds the HTML with the
 * stylesheet for the new size.
 */
using System;

using Xamarin.Forms;
using System.Threading.Tasks;

using OptometryGuidelines.Models;

namespace OptometryGuidelines
{
	public partial class IntroductionPage : ContentPage
	{
		WebView webView;
		/// <summary>
		/// With this empty default, the body is blank rather than failing if the read below throws.
		/// </summary>
		string content = "";
		public IntroductionPage ()
		{
			InitializeComponent ();
			Title = "Introduction";

			GASCall.Track_App_Page("Introduction");
		}
			
		protected override void OnAppearing() 
		{	
			base.OnAppearing();

			// The subscription runs again every time the page appears, so the last one goes first.
			MessagingCenter.Unsubscribe<App> (this, "ChangeFontSize");
			MessagingCenter.Subscribe<App> (this, "ChangeFontSize", (sender)=>{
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

			try {
				// Result waits on the database task without yielding. If the read fails, content
				// keeps the value it had before.
				Task<InformationPages> dbContent = App.Database.GetInformationPagesAsync ();
				this.content = dbContent.Result.Introduction;
			} catch (Exception e) {
				// PASS
			}

			string fontSizeStyles = "";
			if (App.fontSize == "larger")
			{
				fontSizeStyles = "largerStyles.css";
			}
			else if (App.fontSize == "largest")
			{
				fontSizeStyles = "largestStyles.css";
			}
			else 
			{
				fontSizeStyles = "styles.css";
			}

			// This appearance's WebView replaces the previous one in the field, which the message
			// handler also writes through.
			webView = new WebView()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
			};



			populateWebview (fontSizeStyles);

			this.Content = webView;
		}

		void populateWebview(string stylesheet)
		{
			// The stylesheet is a relative href, so it loads against the base URL that the
			// platform IBaseUrl returns.
			this.webView.Source = new HtmlWebViewSource()
			{

				Html = "<!doctype html><html lang=\"en\">" 
					+ "<head><meta charset=\"utf-8\"><meta name=\"format-detection\" content=\"telephone=no\" /><link rel=\"stylesheet\" href=\""
					+ stylesheet
					+ "\"></head>" 
					+ "<body>"
					+ this.content + "</body></html>",
				BaseUrl = DependencyService.Get<IBaseUrl> ().Get()

			};

		}
			

	}
}
