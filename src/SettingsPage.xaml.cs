/*
 * Runs a modal settings page with a toggle for the plain background, stored in the application's
 * shared properties, and buttons that open the store listing, share a promotional message, open
 * store pages and close the page. The constructor and the toggle both read the same
 * ShowPlainBackground entry, which must already hold a bool or the cast throws. The section and
 * poem index passed in are only stored.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.Share;
using Plugin.Share.Abstractions;
using AuditApp.Android;
using Plugin.CurrentActivity;

namespace Ghalib
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        Section _section;
        int _poemIndex;
        /// <summary>
        /// Both defaults mean the page was opened outside a poem.
        /// </summary>
        public SettingsPage(Section section = null, int poemIndex = 0)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            _section = section;
            _poemIndex = poemIndex;

            // A check icon means the plain background is on, and a cross means it is off.
            BackgroundButton.Image = (bool)Application.Current.Properties["ShowPlainBackground"] ? "check.png" : "cross.png";
        }

        void BackgroundButton_Clicked(object sender, EventArgs e)
        {
            // Flips the stored flag, then refreshes the icon from the new value so the icon always
            // matches the property.
            Application.Current.Properties["ShowPlainBackground"] = !(bool)Application.Current.Properties["ShowPlainBackground"];

            BackgroundButton.Image = (bool)Application.Current.Properties["ShowPlainBackground"] ? "check.png" : "cross.png";
        }

        void ReviewUs_Clicked(object sender, EventArgs e)
        {
            // Any exception from opening the store is swallowed, so a failed tap does nothing
            // visible.
            try
            {
                AndroidAuditUtils.OpenAppStore(CrossCurrentActivity.Current.Activity);
            }
            catch { }
        }

        void ShareButton_Clicked(object sender, EventArgs e)
        {
            CrossShare.Current.Share(new ShareMessage
            {
                Text = "Try this Ghalib Poetry دیوانِ غالبؔ Android App on Google Play\n\nhttps://play.google.com/store/apps/details?id=pk.telvofen.Ghalib_Poetry",
                Title = "Try this Ghalib Poetry دیوانِ غالبؔ Android App"
            }, null);
        }

        void Telvofen_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://play.google.com/store/apps/dev?id=7695113247441476166"));
        }

        void IqbalPoetry_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=pk.telvofen.Iqbal_Poetry"));
        }

        async void ExitButton_Clicked(object sender, EventArgs e)
        {
            // Any error from popping is swallowed, which leaves the page open.
            try
            {
                // Close pops this page, back to the page that opened it; a poem page reloads its
                // poem and background when it appears again.
                await Navigation.PopModalAsync();
            }
            catch { }
        }
    }
}
