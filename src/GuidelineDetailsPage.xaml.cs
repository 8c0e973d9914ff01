/*
 * Shows one condition's HTML content in a WebView. The content is wrapped in a generated page that
 * links the stylesheet chosen by App.fontSize and begins with the last update time. When a
 * "ChangeFontSize" message arrives, the same HTML is rebuilt with the stylesheet for the new size.
 */
using System;
using Xamarin.Forms;

namespace OptometryGuidelines
{
	using Models;

	public partial class GuidelineDetailsPage : ContentPage
	{
		/// <summary>
		/// Stays null if the condition's UpdateDate cannot be parsed. The paragraph then shows only
		/// its bold label.
		/// </summary>
		string lastUpdateDate;
		string content;
		WebView webView;

		public GuidelineDetailsPage (Condition condition)
		{
			InitializeComponent ();
			Title = condition.Name;

			// Reloads the page with the stylesheet for the new size; the sender argument is not
			// used. The page subscribes itself, so the subscription goes once the page is closed.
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

			GASCall.Track_App_Page(condition.Name);
			try {
				var updateDate = DateTimeOffset.Parse (condition.UpdateDate);
				this.lastUpdateDate = updateDate.ToString ("H:mm dd/MM/yyy");
			} catch (Exception e) {
				// Cannot parse    
			}

			// This uses the same mapping as the message handler: "larger" gives largerStyles.css,
			// "largest" gives largestStyles.css, and anything else gives styles.css.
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

			this.content = condition.Content;

			// The webView field has to be set before populateWebview runs, because that method
			// assigns webView.Source.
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
			// The BaseUrl from the platform IBaseUrl lets relative names such as the stylesheet
			// resolve against that base. The condition's content goes into the body as raw HTML.
			this.webView.Source = new HtmlWebViewSource()
			{

				Html = "<!doctype html><html lang=\"en\">" 
					+ "<head><meta charset=\"utf-8\"><meta name=\"format-detection\" content=\"telephone=no\" /><link rel=\"stylesheet\" href=\""
					+ stylesheet
					+ "\"></head>" 
					+ "<body>"  
					+ "<p><b>Last updated: </b>" 
					+ this.lastUpdateDate 
					+ "</p>"
					+ this.content 
					+ "</body></html>",
				BaseUrl = DependencyService.Get<IBaseUrl> ().Get()

			};
		}
	}
}
