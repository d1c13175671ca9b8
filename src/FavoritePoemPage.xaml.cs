/*
 * Lists the favorite poems from the shared library with their count and picks a plain or image
 * background from an app property. Tapping a poem opens it modally within its section, then clears
 * the selection.
 */
using System;
using System.Collections.ObjectModel;

using Xamarin.Forms;

namespace Ghalib
{
	public partial class FavoritePoemPage : ContentPage
	{
		public FavoritePoemPage ()
		{
			InitializeComponent ();
            NavigationPage.SetHasNavigationBar(this, false);
			
			// get favorite poems
			ObservableCollection<Poem> poems = App.library.FavoritePoems ();

            // set listview item count
            ListCount.Text = poems.Count.ToString();

			// set page binding context
			BindingContext = poems;

			PoemListView.ItemsSource = poems;
            // The property must hold a bool; true removes the background image.
            if ((bool)Application.Current.Properties["ShowPlainBackground"])
                BackgroundImage = null;
            else
                BackgroundImage = "PageBackground01.png";
		}

		async void OnItemSelected (object sender, SelectedItemChangedEventArgs args) 
		{
			var item = args.SelectedItem as Poem;
			// Clearing the selection below raises this handler again with a null item, which ends
			// here.
			if (item == null) 
				return;

            // The library is indexed by book, then section; the poem index then picks the poem
            // within that section.
            Section section = App.library[item.BookIndex][item.SectionIndex];            
            try		
            {
                await Navigation.PushModalAsync(new PoemPage(section, item.PoemIndex));
            }
            catch { }
            // Clearing the selection lets the same poem be tapped again.
            PoemListView.SelectedItem = null;
		}
	}
}
