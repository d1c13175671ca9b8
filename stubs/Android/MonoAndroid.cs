// Stand-in for Mono.Android, the Android API that src/Droid calls: a plain host with no device
// and no screen. The host creates activities and runs their lifecycle; a toast and a viewed link
// are written to standard output.
using System;
using System.IO;
using System.Xml.Linq;
using Android.Content.PM;
using Android.OS;

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Content
{
	public class Context
	{
		/// <summary>
		/// The package attribute of the AndroidManifest.xml packed with the app's assembly.
		/// </summary>
		public string PackageName
		{
			get
			{
				using (Stream manifest = GetType().Assembly.GetManifestResourceStream("AndroidManifest.xml"))
				{
					return (string)XElement.Load(manifest).Attribute("package");
				}
			}
		}

		/// <summary>
		/// What the host does for a link it is asked to view: there is no browser or store here.
		/// </summary>
		internal static void ViewLink(string uri)
		{
			Console.WriteLine("Open link: " + uri);
		}
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400
	}

	public enum ScreenOrientation
	{
		Portrait = 1
	}
}

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
	}

	public class Activity : Android.Content.Context
	{
		/// <summary>
		/// The activity that the host created last.
		/// </summary>
		internal static Activity LastCreated { get; private set; }

		public ScreenOrientation RequestedOrientation { get; set; }

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		/// <summary>
		/// As on Android, the host creates the activity and runs its OnCreate.
		/// </summary>
		public void StartActivity(Type type)
		{
			((Activity)Activator.CreateInstance(type)).PerformCreate(null);
		}

		internal void PerformCreate(Bundle savedInstanceState)
		{
			LastCreated = this;
			OnCreate(savedInstanceState);
		}

		internal void PerformPause()
		{
			OnPause();
		}
	}
}

namespace Android.Widget
{
	public enum ToastLength
	{
		Long = 1
	}

	public class Toast
	{
		string _text;

		public static Toast MakeText(Android.Content.Context context, string text, ToastLength duration)
		{
			return new Toast { _text = text };
		}

		public void Show()
		{
			Console.WriteLine("Toast: " + _text);
		}
	}
}

namespace Android.Support.V7.App
{
	public class AppCompatActivity : Android.App.Activity
	{
	}
}

// src/Droid imports these namespaces and calls nothing from them; each holds one type so that
// the imports resolve.
namespace Android.Runtime
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Android.Graphics
{
	internal static class NamespaceAnchor
	{
	}
}
