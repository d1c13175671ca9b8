using System;
using System.IO;
using Xamarin.Forms;
using Xunit;

// The app is static (Application.Current, App.library), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ghalib.Tests
{
	/// <summary>
	/// Starts the app as the launcher does, from an empty properties store of the test's own, and
	/// keeps what the stand-in host writes out.
	/// </summary>
	static class Host
	{
		public static StringWriter Output { get; private set; }

		public static Page Start()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
			return Restart();
		}

		/// <summary>
		/// A new start that keeps the properties store.
		/// </summary>
		public static Page Restart()
		{
			Output = new StringWriter();
			Console.SetOut(Output);
			Launcher.Program.Start();
			return Launcher.Program.OnScreen();
		}
	}
}
