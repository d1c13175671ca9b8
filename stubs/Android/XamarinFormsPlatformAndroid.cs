// Stand-in for Xamarin.Forms.Platform.Android, which renders a Xamarin.Forms app on Android.
// There is no screen here: the app's pages live in Xamarin.Forms itself (the real package), and
// this part only sets Xamarin.Forms up, keeps Application.Properties in a file, runs the app's
// start and sleep with the activity's lifecycle, and, as Android's platform does, makes the page
// that a modal page covers disappear and appear again when that page is popped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static void Init(Context activity, Bundle bundle)
		{
			Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
			DependencyService.RegisterSingleton<ISystemResourcesProvider>(new Platform.Android.SystemResourcesProvider());
			DependencyService.RegisterSingleton<IDeserializer>(new Platform.Android.PropertyStore(activity.PackageName));
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : global::Android.Support.V7.App.AppCompatActivity
	{
		Application _application;

		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		protected void LoadApplication(Application application)
		{
			_application = application;
			application.ModalPushing += (sender, e) => ((IPageController)PageBelowModal(application)).SendDisappearing();
			application.ModalPushed += (sender, e) => ((IPageController)e.Modal).SendAppearing();
			application.ModalPopping += (sender, e) => ((IPageController)e.Modal).SendDisappearing();
			application.ModalPopped += (sender, e) => ((IPageController)PageBelowModal(application)).SendAppearing();
			application.SendStart();
		}

		/// <summary>
		/// The top page of the modal stack, else the main page: while a modal page is pushed or
		/// after it is popped, the page under it.
		/// </summary>
		static Page PageBelowModal(Application application)
		{
			return application.MainPage.Navigation.ModalStack.LastOrDefault() ?? application.MainPage;
		}

		protected override void OnPause()
		{
			base.OnPause();
			_application?.SendSleep();
		}
	}

	class AndroidPlatformServices : IPlatformServices
	{
		public bool IsInvokeRequired
		{
			get { return false; }
		}

		public string RuntimePlatform
		{
			get { return Device.Android; }
		}

		public OSAppTheme RequestedTheme
		{
			get { return OSAppTheme.Unspecified; }
		}

		/// <summary>
		/// There is one thread: what is sent to the main thread runs at once.
		/// </summary>
		public void BeginInvokeOnMainThread(Action action)
		{
			action();
		}

		public Assembly[] GetAssemblies()
		{
			return AppDomain.CurrentDomain.GetAssemblies();
		}

		/// <summary>
		/// Android's default sizes in scaled pixels.
		/// </summary>
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 14;
				case NamedSize.Medium: return 17;
				case NamedSize.Large: return 22;
				case NamedSize.Title: return 24;
				case NamedSize.Header: return 96;
				default: return 14;
			}
		}

		public void OpenUriAction(Uri uri)
		{
			global::Android.Content.Context.ViewLink(uri.ToString());
		}

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer(_ =>
			{
				if (!callback())
				{
					timer.Dispose();
				}
			}, null, interval, interval);
		}

		public Ticker CreateTicker() { throw new NotSupportedException(); }
		public string GetHash(string input) { throw new NotSupportedException(); }
		public string GetMD5Hash(string input) { throw new NotSupportedException(); }
		public Color GetNamedColor(string name) { throw new NotSupportedException(); }
		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) { throw new NotSupportedException(); }
		public IIsolatedStorageFile GetUserStoreForApplication() { throw new NotSupportedException(); }
		public void QuitApplication() { throw new NotSupportedException(); }
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) { throw new NotSupportedException(); }
	}

	class SystemResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources()
		{
			return new ResourceDictionary();
		}
	}

	/// <summary>
	/// Keeps Application.Properties in a file of the app's under the user's local application data
	/// folder, so that they last from one start to the next as on a phone.
	/// </summary>
	class PropertyStore : IDeserializer
	{
		readonly string _packageName;
		readonly DataContractSerializer _serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

		public PropertyStore(string packageName)
		{
			_packageName = packageName;
		}

		// Read each time, so the folder follows the environment of the moment.
		string FilePath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), _packageName, "PropertyStore.forms"); }
		}

		public Task<IDictionary<string, object>> DeserializePropertiesAsync()
		{
			if (!File.Exists(FilePath))
			{
				return Task.FromResult<IDictionary<string, object>>(null);
			}
			using (var stream = File.OpenRead(FilePath))
			{
				return Task.FromResult<IDictionary<string, object>>((Dictionary<string, object>)_serializer.ReadObject(stream));
			}
		}

		public Task SerializePropertiesAsync(IDictionary<string, object> properties)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			using (var stream = File.Create(FilePath))
			{
				_serializer.WriteObject(stream, new Dictionary<string, object>(properties));
			}
			return Task.CompletedTask;
		}
	}
}
