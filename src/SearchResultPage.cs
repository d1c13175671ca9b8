/*
 * Shows the library's current search results as a list, with the query text and match count, and
 * opens a tapped poem in a modal page. The constructor reads the results once from App.library; a
 * selection finds the poem's section by book and section index, then opens a PoemPage at the
 * poem's index.
 */
using System;
using System.Collections.ObjectModel;

using Xamarin.Forms;

namespace Ghalib
{
    public partial class SearchResultPage : ContentPage
    {
        public SearchResultPage()
        {
            InitializeComponent();

            // set navigation bar off
            NavigationPage.SetHasNavigationBar(this, false);

            ObservableCollection<Poem> results = App.library.SearchResults;

            SearchText.Text = App.library.SearchText;

            ListCount.Text = results.Count.ToString();

            this.BindingContext = results;

            PoemListView.ItemsSource = results;
            
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            Poem poem = args.SelectedItem as Poem;

            // Clearing the selection below fires this handler again with a null item.
            if (poem == null)
                return;

            Section section = App.library[poem.BookIndex][poem.SectionIndex];

            try
            {
                await Navigation.PushModalAsync(new PoemPage(section, poem.PoemIndex));
            }
            catch
            {

            }

            // deselect the item.
            PoemListView.SelectedItem = null;
        }
    }
}
