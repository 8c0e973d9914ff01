using System;

namespace OptometryGuidelines
{
	public class BaseUrl : IBaseUrl
	{
		/// <summary>
		/// The program's own folder, which holds the stylesheets and the map image.
		/// </summary>
		public string Get ()
		{
			return new Uri (AppContext.BaseDirectory).AbsoluteUri;
		}
	}
}
