using Xamarin.Forms;

namespace Ghalib
{
	public class App : Application
	{
		/// <summary>
		/// The whole collection, read once at start; every page and Poem.BookName read it.
		/// </summary>
		public static Library library;

		public App()
		{
			// The pages and Verse unbox these settings without a check, so each must hold a bool
			// before the first page or verse is made.
			foreach (var key in new[] { "ShowPlainBackground", "SearchTitleOnly", "SearchCompleteWord", "AlwaysShowUrduTranslation", "AlwaysShowEnglishTranslation" })
			{
				if (!Properties.ContainsKey(key))
				{
					Properties[key] = false;
				}
			}

			// Verse and Poem read Application.Current.Properties, which this constructor has set.
			library = new Library();

			MainPage = new NavigationPage(new Ghalib.MainPage());
		}
	}
}
