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

            ObservableCollection<Poem> coll = new ObservableCollection<Poem>();

            // The page shows the library's own result collection.
            coll = App.library.SearchResults;

            SearchText.Text = App.library.SearchText;

            // Read once, so later changes to the shared results collection leave this count stale.
            ListCount.Text = coll.Count.ToString();

            this.BindingContext = coll;

            PoemListView.ItemsSource = coll;
            
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            Poem poem = args.SelectedItem as Poem;

            // Clearing the selection below raises this handler again with a null item, which
            // returns here.
            if (poem == null)
                return;

            Section section = App.library[poem.BookIndex][poem.SectionIndex];
            int selectedItem = poem.PoemIndex;

            try
            {
                await Navigation.PushModalAsync(new PoemPage(section, selectedItem));
            }
            catch
            {

            }

            // deselect the item.
            PoemListView.SelectedItem = null;
        }
    }
}
