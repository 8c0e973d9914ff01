/*
 * A NavigationPage subclass that only passes its root page to the base.
 */
using Xamarin.Forms;

namespace OptometryGuidelines
{
	public class CustomNavigationPage : NavigationPage
	{
		public CustomNavigationPage(Page root) : base(root)
		{
			
		}
	}
}
