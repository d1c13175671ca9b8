/*
 * Home page that lists the sections of the first library entry and opens a modal page when a
 * section is picked or a button is tapped; any exception from opening a page is ignored.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ghalib
{
	public partial class MainPage : ContentPage
	{
	
		public MainPage ()
		{
			InitializeComponent();
			
			NavigationPage.SetHasNavigationBar(this, false);

			BindingContext = App.library[0];
			
			SectionListView.ItemsSource = App.library[0];
		}
		

		async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
		{
			var section = args.SelectedItem as Section;
			// Clearing the selection in the finally block fires this handler again with no item,
			// and this check ends that call.
			if (section == null)
				return;
			
			try {
				await Navigation.PushModalAsync (new SectionPage (App.library[0], section.Index));
			} catch {
			} finally {
				// Resetting the selection lets the same section be tapped again, even if opening
				// its page failed.
				SectionListView.SelectedItem = null;
			}
		}
		
		async void SearchButton_Clicked(object sender, EventArgs e)
		{
			try {
				await Navigation.PushModalAsync (new SearchKeypad ());
			} catch {
			}
		}
		
		async void FavoritePoemButton_Clicked(object sender, EventArgs e)
		{
			try {
				await Navigation.PushModalAsync (new FavoritePoemPage ());
			} catch {
			}
		}
		
		async void FavoriteVerseButton_Clicked(object sender, EventArgs e)
		{
			try {
				await Navigation.PushModalAsync (new FavoriteVersePage ());
			} catch {
			}
		}
		
		async void SettingsButton_Clicked(object sender, EventArgs e)
		{
			try {
				await Navigation.PushModalAsync (new SettingsPage (null, 0));
			} catch {
			}
		}
	}
}
