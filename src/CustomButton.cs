/*
 * A Button subclass that adds no behavior of its own.
 */
using Xamarin.Forms;

namespace OptometryGuidelines
{
	public class CustomButton : Button
    {
		public CustomButton()
        {

		}
	}
}
