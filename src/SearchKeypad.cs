using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Plugin.CurrentActivity;


#if __ANDROID__
using Android.Content.PM;
using Android.Provider;
using Android.Widget;
using Android.Util;
using Java.IO;
#endif

namespace Ghalib
{
	public partial class SearchKeypad : ContentPage
	{
        public SearchKeypad()
        {
            InitializeComponent();
            SearchBox.Text = "";
            NavigationPage.SetHasNavigationBar(this, false);

            TitleOnly.Image = (Boolean)Application.Current.Properties["SearchTitleOnly"] ? "check.png" : "cross.png";
            CompleteWord.Image = (Boolean)Application.Current.Properties["SearchCompleteWord"] ? "check.png" : "cross.png";
        }

        void Key_Clicked(System.Object sender, System.EventArgs e)
        {
            var k = (Button)sender;
            if (SearchBox.Text.EndsWith("ء") && "ءاآبپتٹثجچحخدڈذرڑزژسشصضطظعغفقکگلمنںوہھءیے".Contains(k.Text))   //last = Hamza + Text
                SearchBox.Text = SearchBox.Text.Remove(SearchBox.Text.Length - 1) + "ئ";    //remove Last and replace with Hamza+Yae
            SearchBox.Text += k.Text;
        }

        void BackKey_Clicked(System.Object sender, System.EventArgs e)
        {
            if (SearchBox.Text.Length > 0)
                SearchBox.Text = SearchBox.Text.Remove(SearchBox.Text.Length - 1);
        }

        void SearchKey_Clicked(System.Object sender, System.EventArgs e)
        {
            App.library.Search(SearchBox.Text, (Boolean)Application.Current.Properties["SearchTitleOnly"], (Boolean)Application.Current.Properties["SearchCompleteWord"]);
            try
            {
                Navigation.PushModalAsync(new SearchResultPage());
            }
            catch { }
        }

        void TitleOnly_Clicked(System.Object sender, System.EventArgs e)
        {
            Application.Current.Properties["SearchTitleOnly"] = !(Boolean)Application.Current.Properties["SearchTitleOnly"];
            TitleOnly.Image = (Boolean)Application.Current.Properties["SearchTitleOnly"] ? "check.png" : "cross.png";
        }

        void CompleteWord_Clicked(System.Object sender, System.EventArgs e)
        {
            Application.Current.Properties["SearchCompleteWord"] = !(Boolean)Application.Current.Properties["SearchCompleteWord"];
            CompleteWord.Image = (Boolean)Application.Current.Properties["SearchCompleteWord"] ? "check.png" : "cross.png";
        }

        async void ExitButton_Clicked(System.Object sender, System.EventArgs e)
		{
            try
            {
                await Navigation.PopModalAsync(true);
            }
            catch { }
		}
	}
}
