/*
 * Forwards a page name to the single global IGAService instance resolved through
 * DependencyService.
 */
namespace OptometryGuidelines
{
	public static class GASCall
	{
        public static void Track_App_Page(string PageNameToTrack)
		{
			Xamarin.Forms.DependencyService.Get<IGAService>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance).Track_App_Page(PageNameToTrack);
		}
	}
}
