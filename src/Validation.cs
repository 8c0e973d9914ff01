using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace OptometryGuidelines
{
	/// <summary>
	/// Form checks for the feedback page; each returns true when its field passes.
	/// </summary>
	public static class Validation
	{
		public static bool IsValidEmail (Entry entry)
		{
			return entry.Text != null && Regex.IsMatch (entry.Text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
		}

		public static bool IsNullOrEmpty (Entry entry)
		{
			return !string.IsNullOrWhiteSpace (entry.Text);
		}

		public static bool IsNullOrEmptyEditor (Editor editor)
		{
			return !string.IsNullOrWhiteSpace (editor.Text);
		}
	}
}
