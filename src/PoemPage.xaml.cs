/*
 * Shows one poem of a section at a time and lets the user page through the section, toggle each
 * verse's translation, mark poems and verses as favorites, and share them. The page holds the
 * section and a current index. Each navigation or toggle first changes state on the section's
 * items, then UpdatePoem rebinds the page and list to the poem at that index. UpdatePoem also sets
 * the favorite icon and hides Prev or Next at the ends of the section.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Ghalib
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PoemPage : ContentPage
	{
		Section _section;
		/// <summary>
		/// Position within _section; the Prev and Next handlers keep it between 0 and Count - 1.
		/// </summary>
		int _poemIndex;

		public PoemPage(Section section, int poemIndex)
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			_section = section;
			_poemIndex = poemIndex;
			OnAppearing();
        }

        protected override void OnAppearing()
        {
            BindingContext = null;
            PoemListView.ItemsSource = null;

            UpdatePoem();
            // The setting is read by key and cast to bool, so it must already be stored in the
            // application properties.
            if ((bool)Application.Current.Properties["ShowPlainBackground"])
                this.BackgroundImage = null;
            else
                this.BackgroundImage = "PageBackground01.png";
        }
        void UpdatePoem()
        {
            // Resetting to null before assigning makes the bindings apply again even when the poem
            // is unchanged, as after a translation toggle.
            BindingContext = null;
            PoemListView.ItemsSource = null;

            try
            { 
             
                BindingContext = _section[_poemIndex];

                PoemListView.ItemsSource = _section[_poemIndex];

                FavoriteButton.Image = _section[_poemIndex].Favorite ? "like1.png" : "like0.png";

               // With 5 poems, index 0 hides Prev and index 4 hides Next.
               PrevButton.IsVisible = _poemIndex > 0;
               NextButton.IsVisible = _poemIndex < _section.Count - 1;


            }
            catch
            {

            }
        }
        void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
		{
			var verse = args.SelectedItem as Verse;
			if (verse == null)
				return;

			// The flag only changes state on the Verse; the UpdatePoem call after it rebinds the
			// list to show the change.
			verse.ShowTranslation = !verse.ShowTranslation;

			UpdatePoem();
			// Clearing the selection lets the same verse be tapped again to hide them.
			PoemListView.SelectedItem = null;
        }
		void NextButton_Clicked(object sender, EventArgs e)
		{
			if (_poemIndex < _section.Count - 1)
			{
				_poemIndex++;
				UpdatePoem();
			}

		}
		void PrevButton_Clicked(object sender, EventArgs e)
		{
			if (_poemIndex > 0)
			{
				_poemIndex--;
				UpdatePoem();
			}
		}

		void FavoriteButton_Clicked(object sender, EventArgs e)
		{
			_section[_poemIndex].Favorite = !_section[_poemIndex].Favorite;
			// Only the icon is updated here, so the list is not rebound.
			FavoriteButton.Image = _section[_poemIndex].Favorite ? "like1.png" : "like0.png";
		}
		void ShareButton_Clicked(object sender, EventArgs e)
		{
			IsBusy = true;
			try
			{
				// The poem's full text is sent with a fixed footer, and the poem title is used as
				// the message title.
				Plugin.Share.CrossShare.Current.Share(new Plugin.Share.Abstractions.ShareMessage
				{
					Text = _section[_poemIndex].FullText() +"\n\nSend by Ghalib Poetry دیوانِ غالبؔ Android App\n\nhttps://play.google.com/store/apps/details?id=pk.telvofen.Ghalib_Poetry",
					Title = _section[_poemIndex].Title
				});
			}
			catch
			{
			}

			IsBusy = false;

		}
		void SettingsButton_Clicked(object sender, EventArgs e)
		{
            try
            {
                Navigation.PushModalAsync(new SettingsPage(_section, _poemIndex));
            }
            catch
            {

            }

		}

		void FavoriteVerseButton_Clicked(object sender, EventArgs e)
		{
			// The button sits inside a list row, so its BindingContext is that row's Verse.
			var verse = (Verse)(sender as Button).BindingContext;
			verse.FavoriteVerse = !verse.FavoriteVerse;
		}
		void ShareVerseButton_Clicked(object sender, EventArgs e)
		{
			try
			{
				// Only the tapped verse's original text is shared, without its translation.
				var verse = (Verse)(sender as Button).BindingContext;

				Plugin.Share.CrossShare.Current.Share(new Plugin.Share.Abstractions.ShareMessage
				{
					Text = verse.OriginalText + "\n\nhttps://play.google.com/store/apps/details?id=pk.telvofen.Ghalib_Poetry",
					Title = _section[_poemIndex].Title
				});
			}
			catch { }

			IsBusy = false;
		}

	}
}
