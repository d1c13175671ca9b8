/*
 * Shows one section of a book at a time as a list of poems, with previous and next buttons moving
 * between sections and a tapped poem opening in a modal page. The page keeps the book and the
 * current section index, and UpdateSection must run after every index change to refresh the button
 * visibility, binding context and list together.
 */
using System;
using Xamarin.Forms;

namespace Ghalib
{
    public partial class SectionPage : ContentPage
    {
        private Book _book;
        private int _sectionIndex;

        public SectionPage(Book book, int sectionIndex)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
         
            if ((bool)Application.Current.Properties["ShowPlainBackground"]) this.BackgroundImage = null;

            _book = book;
            _sectionIndex = sectionIndex;
            UpdateSection();
        }

        private void UpdateSection()
        {
            PrevButton.IsVisible = _sectionIndex > 0;
            // Next is hidden on the last section: with 3 sections, index 2 hides it.
            NextButton.IsVisible = _sectionIndex < _book.Count - 1;
            BindingContext = _book[_sectionIndex];
            PoemListView.ItemsSource = _book[_sectionIndex];
            
         }

        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as Poem;
            // Clearing the selection below raises this event again with a null item, which ends
            // here.
            if (item == null)
            {
                return;
            }
            try
            {
                // Any exception from the push is ignored, so the selection is still cleared
                // afterwards.
                await Navigation.PushModalAsync(new PoemPage(_book[_sectionIndex], item.PoemIndex));
            }
            catch
            { }
            // Resetting the selection lets the same poem be tapped again.
            PoemListView.SelectedItem = null;
        }

        private void NextButton_Clicked(object sender, EventArgs e)
        {
            // The bounds check mirrors the button visibility, so the index stays within the book's
            // sections.
            if (_sectionIndex < _book.Count - 1)
            {
                _sectionIndex++;
                UpdateSection();
            }
        }

        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            if (_sectionIndex > 0)
            {
                _sectionIndex--;
                UpdateSection();

            }
        }
    }
}
