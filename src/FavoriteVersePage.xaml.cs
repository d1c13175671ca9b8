/*
 * Lists the library's favorite verses with a count label; each row's remove button unmarks its
 * verse, drops it from the displayed collection and refreshes the count.
 */
namespace Ghalib
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Collections.ObjectModel;
	using global::System.Linq;
	using global::System.Text;
	using global::Xamarin.Forms;
	using global::Xamarin.Forms.Xaml;

	public partial class FavoriteVersePage : ContentPage
	{
		ObservableCollection<Verse> _verseList;

		public FavoriteVersePage()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			_verseList = App.library.FavoriteVerses();
			ListCount.Text = _verseList.Count.ToString();
			this.BindingContext = _verseList;
			this.VerseListView.ItemsSource = _verseList;

			//Checking User Preference for BackGround
			if ((bool)Application.Current.Properties["ShowPlainBackground"])
			{
				this.BackgroundImage = null;
			}
			else {
				this.BackgroundImage = "PageBackground01.png";
			}
		}

		void RemoveButton_Clicked(object sender, EventArgs e)
		{
			try
			{
				// Each row's button inherits that row's Verse as its binding context, which
				// identifies the verse to unmark.
				var verse = (sender as Button).BindingContext as Verse;
				verse.FavoriteVerse = false;
				_verseList.Remove(verse);
				// The count label is not bound to the collection, so it is reset after each
				// removal.
				ListCount.Text = _verseList.Count.ToString();
			}
			catch { }
		}
	}
}
