// Stand-in for Plugin.CurrentActivity, which tells shared code the activity in front. The real
// plugin learns it from the activity lifecycle; here the host tells it.
using Android.App;

namespace Plugin.CurrentActivity
{
	public static class CrossCurrentActivity
	{
		public static CurrentActivity Current { get; } = new CurrentActivity();
	}

	public class CurrentActivity
	{
		/// <summary>
		/// The activity that the host created last.
		/// </summary>
		public Activity Activity
		{
			get { return Activity.LastCreated; }
		}
	}
}
