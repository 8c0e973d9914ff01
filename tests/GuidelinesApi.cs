/*
 * Runs the API server built from stubs/GuidelinesApi as a separate dotnet process on a free
 * loopback port. It starts on the first use of any member and is killed when the test process
 * exits. The static constructor then waits up to about 10 s (100 tries, 100 ms apart) for the port
 * to accept a connection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace OptometryGuidelines.Tests
{
	/// <summary>
	/// Runs the guidelines API stand-in on a free loopback port while the tests run.
	/// </summary>
	public static class GuidelinesApi
	{
		public static readonly string Outbox = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		public static readonly string Url;
		/// <summary>
		/// FreePort releases the port again, so unless something else takes it, calls to this URL
		/// find nothing listening.
		/// </summary>
		public static readonly string Unreachable = "http://127.0.0.1:" + FreePort () + "/Umbraco/Api/";

		static GuidelinesApi ()
		{
			var build = new DirectoryInfo (AppContext.BaseDirectory.TrimEnd ('/'));
			// From tests/bin/<config>/<framework>, four parents up is the repository root. The
			// server's dll is then taken from the matching config and framework folders.
			var dll = Path.Combine (build.Parent.Parent.Parent.Parent.FullName, "stubs", "GuidelinesApi", "bin", build.Parent.Name, build.Name, "GuidelinesApi.dll");
			var port = FreePort ();
			var server = Process.Start (new ProcessStartInfo ("dotnet", $"\"{dll}\" --urls http://127.0.0.1:{port} --outbox \"{Outbox}\" --Logging:LogLevel:Default=Warning"));
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => server.Kill ();
			Url = "http://127.0.0.1:" + port + "/Umbraco/Api/";

			for (int i = 0; i < 100; i++)
			{
				try
				{
					new TcpClient ("127.0.0.1", port).Dispose ();
					return;
				}
				catch (SocketException)
				{
					Thread.Sleep (100);
				}
			}
		}

		static int FreePort ()
		{
			var listener = new TcpListener (IPAddress.Loopback, 0);
			listener.Start ();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop ();
			return port;
		}
	}
}
