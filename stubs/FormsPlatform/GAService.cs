// Stand-in for the analytics service (not rebuilt here): each page view goes to the console.
using System;

namespace OptometryGuidelines
{
	public class GAService : IGAService
	{
		public void Track_App_Page (string PageNameToTrack)
		{
			Console.WriteLine ("Page view: " + PageNameToTrack);
		}
	}
}
