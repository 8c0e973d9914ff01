// Stand-in for the phone platform's services (Xamarin.Forms serves no platform for this machine):
// the calling thread is the main thread, and the platform name is its own, so the app's iOS and
// Android cases fall to their defaults.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OptometryGuidelines
{
	public class PlatformServices : IPlatformServices
	{
		public bool IsInvokeRequired => false;

		public string RuntimePlatform => "Desktop";

		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		/// <summary>
		/// Runs the action at once on the calling thread before returning, unlike a phone platform,
		/// which posts it to its UI thread to run later.
		/// </summary>
		public void BeginInvokeOnMainThread (Action action)
		{
			action ();
		}

		public Assembly[] GetAssemblies ()
		{
			return AppDomain.CurrentDomain.GetAssemblies ();
		}

		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
			case NamedSize.Micro:
				return 10;
			case NamedSize.Small:
				return 12;
			case NamedSize.Large:
				return 20;
			default:
				return 14;
			}
		}

		/// <summary>
		/// Each of these throws NotSupportedException, where a real platform starts timers, hashes
		/// text, opens links and so on.
		/// </summary>
		public Ticker CreateTicker () => throw new NotSupportedException ();
		public string GetHash (string input) => throw new NotSupportedException ();
		public string GetMD5Hash (string input) => throw new NotSupportedException ();
		public Color GetNamedColor (string name) => throw new NotSupportedException ();
		public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException ();
		public IIsolatedStorageFile GetUserStoreForApplication () => throw new NotSupportedException ();
		public void OpenUriAction (Uri uri) => throw new NotSupportedException ();
		public void StartTimer (TimeSpan interval, Func<bool> callback) => throw new NotSupportedException ();
		public void QuitApplication () => throw new NotSupportedException ();
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException ();
	}

	public class ScreenInfo : DeviceInfo
	{
		public override Size PixelScreenSize => new Size (1080, 1920);

		public override Size ScaledScreenSize => new Size (360, 640);

		public override double ScalingFactor => 3;
	}

	public class SystemResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources ()
		{
			return new ResourceDictionary ();
		}
	}
}
