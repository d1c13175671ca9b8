// The host's part of the stand-in of Android, and no more: what Android does when the app's icon
// is tapped. It starts the activity that the app marks MainLauncher, shows as text the page that
// the app put on screen, then pauses the activity, as when the user leaves the app.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Plugin.CurrentActivity;
using Xamarin.Forms;

namespace Launcher
{
	public static class Program
	{
		public static int Main()
		{
			Start();
			var page = OnScreen();
			Console.WriteLine("Screen: " + page.GetType().FullName);
			Print(page, "  ");
			Pause();
			return 0;
		}

		/// <summary>
		/// Creates the app's MainLauncher activity and runs its OnCreate.
		/// </summary>
		public static void Start()
		{
			var launcher = typeof(Ghalib.App).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			((Activity)Activator.CreateInstance(launcher)).PerformCreate(null);
		}

		/// <summary>
		/// The user leaves the app: the activity in front pauses.
		/// </summary>
		public static void Pause()
		{
			CrossCurrentActivity.Current.Activity.PerformPause();
		}

		/// <summary>
		/// The top modal page, else the app's main page; of a NavigationPage, the page it shows.
		/// </summary>
		public static Page OnScreen()
		{
			var main = Application.Current.MainPage;
			var page = main.Navigation.ModalStack.LastOrDefault() ?? main;
			return (page as NavigationPage)?.CurrentPage ?? page;
		}

		static void Print(Element element, string indent)
		{
			if (element is Label label)
			{
				if (label.IsVisible && !string.IsNullOrEmpty(label.Text))
				{
					Console.WriteLine(indent + label.Text);
				}
			}
			else if (element is ListView list)
			{
				foreach (ViewCell row in ((ITemplatedItemsView<Cell>)list).TemplatedItems)
				{
					Print(row.View, indent + "  ");
				}
			}
			else
			{
				foreach (var child in ((IElementController)element).LogicalChildren)
				{
					Print(child, indent);
				}
			}
		}
	}
}
