/*
 * Hosts the Xamarin.Forms app in a portrait-locked Android activity and starts a Play Store audit
 * before the shared App is loaded. The audit's not-found event shows a long toast, and the same
 * handler is detached when the activity is destroyed.
 */
using System;
using AuditApp.Android;
using Plugin.CurrentActivity;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.V7.App;
using Android.OS;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace Ghalib.Droid
{
	[Activity(
		Label = "Ghalib",
		Icon = "@drawable/icon",
		Theme = "@style/MainTheme",
		ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
	public class MainActivity : FormsAppCompatActivity
	{
		/// <summary>
		/// Kept in a field so OnDestroy can remove the exact delegate instance that was subscribed;
		/// a fresh lambda there would not match it.
		/// </summary>
		EventHandler _appStoreNotFound;

		protected override void OnCreate(Bundle bundle)
		{
			TabLayoutResource = Resource.Layout.Tabbar;
			ToolbarResource = Resource.Layout.Toolbar;

			RequestedOrientation = ScreenOrientation.Portrait;

			base.OnCreate(bundle);

			// Forms.Init has to run before LoadApplication builds the Forms App.
			Xamarin.Forms.Forms.Init(this, bundle);

			_appStoreNotFound = (sender, e) => { Toast.MakeText(this, "Cannot find AppStore", ToastLength.Long).Show(); };
			AndroidPlaystoreAudit.Instance.AppStoreNotFound += _appStoreNotFound;
			AndroidPlaystoreAudit.Instance.Run(this);
            
			LoadApplication(new App());

		}

		// The audit outlives this activity, so its handler goes with the activity.
		protected override void OnDestroy()
		{
			AndroidPlaystoreAudit.Instance.AppStoreNotFound -= _appStoreNotFound;
			base.OnDestroy();
		}

	}
}
