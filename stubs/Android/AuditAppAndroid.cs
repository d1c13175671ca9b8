// Stand-in for AuditApp.Android, which checks that the device has an app store and opens the
// app's page in it. There is no app store here: the audit always finds none.
using System;
using Android.App;
using Android.Content;

namespace AuditApp.Android
{
	public class AndroidPlaystoreAudit
	{
		public static AndroidPlaystoreAudit Instance { get; } = new AndroidPlaystoreAudit();

		public event EventHandler AppStoreNotFound;

		public void Run(Activity activity)
		{
			AppStoreNotFound?.Invoke(this, EventArgs.Empty);
		}
	}

	public static class AndroidAuditUtils
	{
		/// <summary>
		/// Asks the host to view the app's store page, as the store link that Android would hand on.
		/// </summary>
		public static void OpenAppStore(Activity activity)
		{
			Context.ViewLink("market://details?id=" + activity.PackageName);
		}
	}
}
