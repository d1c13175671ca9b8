/*
 * Drives the app's pages through Host as a user would: choosing list items, tapping buttons by
 * text or image file, and pressing back, then reading the labels and bindings left on screen. Each
 * page opened here goes on the modal stack, so Host.Back pops one page and Host.Screen reads the
 * top of that stack. The tests cover moving between sections and poems, favourites, the search
 * keypad, sharing, the settings page, and what the properties store keeps from one start to the
 * next.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace Ghalib.Tests
{
	public class PageTests
	{
		static Book Book
		{
			get { return App.library[0]; }
		}

		[Fact]
		public void MainPageOpensTheChosenSection()
		{
			var main = Host.Start();
			// Choosing a section pushes its page and clears the main list's selection, so choosing
			// the same section again still counts as a change.
			Host.Choose("SectionListView", Book[1]);

			Assert.Same(Book[1], Assert.IsType<SectionPage>(Host.Screen).BindingContext);
			Assert.Null(main.FindByName<ListView>("SectionListView").SelectedItem);
		}

		[Fact]
		public void SectionPageMovesBetweenSectionsAndOpensAPoem()
		{
			Host.Start();
			Host.Choose("SectionListView", Book[0]);
			var page = Host.Screen;
			Button next = page.FindByName<Button>("NextButton"), prev = page.FindByName<Button>("PrevButton");
			// On the first of the two sections only the next button shows; on the last only the
			// previous one.
			Assert.Equal(new[] { true, false }, new[] { next.IsVisible, prev.IsVisible });

			((IButtonController)next).SendClicked();
			// Moving swaps the list's items and the binding on the same page rather than pushing
			// another page.
			Assert.Same(Book[1], page.FindByName<ListView>("PoemListView").ItemsSource);
			Assert.Equal(new[] { false, true }, new[] { next.IsVisible, prev.IsVisible });
			((IButtonController)prev).SendClicked();
			Assert.Same(Book[0], page.BindingContext);

			Host.Choose("PoemListView", Book[0][1]);
			Assert.Same(Book[0][1], Assert.IsType<PoemPage>(Host.Screen).BindingContext);
		}

		[Fact]
		public void PoemPageShowsThePoemMovesAndTogglesAVersesTranslation()
		{
			var page = Host.OpenPoem(1, 1);
			var poem = Book[1][1];
			// The first labels are two spaces, the book and section names joined by tabs and a
			// dash, the poem's number in its section and its title.
			Assert.Equal(new[] { "  ", "دیوانِ غالبؔ\t-\tردیف ی", "2", "دلِ ناداں" }, Host.Texts(page).Take(4));
			Assert.Contains(poem[1].OriginalText, Host.Texts(page));

			// The left arrow goes forward: from the second poem of a three-poem section to the
			// third, the last, where the next button hides.
			Host.Tap(page, "left_arrow.png");
			Assert.Same(Book[1][2], page.BindingContext);
			Assert.False(page.FindByName<Button>("NextButton").IsVisible);
			Host.Tap(page, "right_arrow.png");
			Assert.Same(poem, page.FindByName<ListView>("PoemListView").ItemsSource);

			// Choosing a verse shows both its translations and its row's buttons; choosing it
			// again hides them and clears ShowTranslation.
			Assert.DoesNotContain(poem[0].EnglishTranslation, Host.Texts(page));
			Host.Choose("PoemListView", poem[0]);
			Assert.Contains(poem[0].UrduTranslation, Host.Texts(page));
			Assert.Contains(poem[0].EnglishTranslation, Host.Texts(page));
			Assert.True(Host.All(Host.Row(page, poem[0])).OfType<Button>().All(b => ((View)b.Parent).IsVisible));
			Host.Choose("PoemListView", poem[0]);
			Assert.DoesNotContain(poem[0].EnglishTranslation, Host.Texts(page));
			Assert.False(poem[0].ShowTranslation);
		}

		[Fact]
		public void HeartMakesAFavouritePoemThatItsPageListsAndOpens()
		{
			var page = Host.OpenPoem(0, 1);
			var favorite = page.FindByName<Button>("FavoriteButton");
			// The heart's image file shows the state: like0 before the tap and like1 after it.
			Assert.Equal("like0.png", favorite.Image.File);
			((IButtonController)favorite).SendClicked();
			Assert.Equal("like1.png", favorite.Image.File);
			// Two backs pop the poem and section pages and leave the main page.
			Host.Back();
			Host.Back();

			Host.Tap(Host.Screen, "like1.png");
			var list = Assert.IsType<FavoritePoemPage>(Host.Screen);
			Assert.Equal("1", list.FindByName<Label>("ListCount").Text);
			Assert.Equal(new[] { Book[0][1] }, list.FindByName<ListView>("PoemListView").ItemsSource.Cast<Poem>());
			// Opened twice, which holds only because the list clears its selection after each
			// choice.
			for (int i = 0; i < 2; i++)
			{
				Host.Choose("PoemListView", Book[0][1]);
				Assert.Same(Book[0][1], Assert.IsType<PoemPage>(Host.Screen).BindingContext);
				Host.Back();
			}
		}

		[Fact]
		public void StarMakesAFavouriteVerseThatTheBinRemovesForGood()
		{
			var page = Host.OpenPoem(1, 0);
			var verse = Book[1][0][1];
			// Choosing the verse first shows its row's buttons; three star taps toggle it on, off
			// and on again.
			Host.Choose("PoemListView", verse);
			Host.Tap(Host.Row(page, verse), "starS0.png");
			Assert.True(verse.FavoriteVerse);
			Host.Tap(Host.Row(page, verse), "starS1.png");
			Assert.False(verse.FavoriteVerse);
			Host.Tap(Host.Row(page, verse), "starS0.png");
			Host.Back();
			Host.Back();

			Host.Tap(Host.Screen, "star1.png");
			var list = Host.Screen;
			Assert.Equal("1", list.FindByName<Label>("ListCount").Text);
			Assert.Contains(verse.OriginalText, Host.Texts(list));
			// The bin empties the list, and reopening the list shows that the verse stays removed.
			Host.Tap(list, "bin.png");
			Assert.Equal("0", list.FindByName<Label>("ListCount").Text);
			Assert.DoesNotContain(verse.OriginalText, Host.Texts(list));
			Host.Back();
			Host.Tap(Host.Screen, "star1.png");
			Assert.Equal("0", Host.Screen.FindByName<Label>("ListCount").Text);
		}

		[Fact]
		public void KeypadSearchesAndOpensAResult()
		{
			Host.Tap(Host.Start(), "search.png");
			var keypad = Host.Screen;
			var box = keypad.FindByName<Entry>("SearchBox");
			// Back on an empty box leaves it empty.
			Host.Tap(keypad, "Back");
			Assert.Equal("", box.Text);
			foreach (var key in new[] { "ک", "و", "ء", "ی" })
			{
				Host.Tap(keypad, key);
			}
			// The box text differs from the third key's label, so the keypad does not just append
			// each label.
			Assert.Equal("کوئی", box.Text);

			Host.Tap(keypad, "Search");
			var results = Assert.IsType<SearchResultPage>(Host.Screen);
			// The results page shows the term, a heading and the count, then here the two matching
			// poems in the book's order.
			Assert.Equal(new[] { "کوئی", "تلاش کے نتائج", "2" }, Host.Texts(results).Take(3));
			Assert.Equal(new[] { Book[0][1], Book[1][0] }, results.FindByName<ListView>("PoemListView").ItemsSource.Cast<Poem>());
			Host.Choose("PoemListView", Book[1][0]);
			Assert.Same(Book[1][0], Assert.IsType<PoemPage>(Host.Screen).BindingContext);
			Host.Back();
			Host.Back();

			// Title-only search leaves one of the two poems; then, with whole words on and the
			// last letter removed, the shorter term finds none, since a word's start no longer
			// matches.
			Host.Tap(keypad.FindByName<Button>("TitleOnly"), "cross.png");
			Assert.Equal("check.png", keypad.FindByName<Button>("TitleOnly").Image.File);
			Host.Tap(keypad, "Search");
			Assert.Equal("1", Host.Screen.FindByName<Label>("ListCount").Text);
			Host.Back();
			Host.Tap(keypad.FindByName<Button>("CompleteWord"), "cross.png");
			Host.Tap(keypad, "Back");
			Host.Tap(keypad, "Search");
			Assert.Equal(new[] { "کوئ", "0" }, new[] { App.library.SearchText, Host.Screen.FindByName<Label>("ListCount").Text });
			Host.Back();

			Host.Tap(keypad, "Close");
			Assert.IsType<MainPage>(Host.Screen);
		}

		[Fact]
		public void SharesAPoemAVerseAndTheApp()
		{
			var page = Host.OpenPoem(1, 1);
			var poem = Book[1][1];
			Host.Tap(page, "share.png");
			Assert.Contains("Share: دلِ ناداں\n" + poem.FullText(), Host.Output.ToString());
			// A verse's share carries the poem title, the verse text and, after a blank line, a
			// link to the app's store page.
			Host.Choose("PoemListView", poem[1]);
			Host.Tap(Host.Row(page, poem[1]), "share24.png");
			Assert.Contains("Share: دلِ ناداں\n" + poem[1].OriginalText + "\n\nhttps://play.google.com/", Host.Output.ToString());

			Host.Tap(page, "settings.png");
			Host.Tap(Host.Screen, "ShareButton.png");
			Assert.Contains("Share: Try this Ghalib Poetry دیوانِ غالبؔ Android App\nTry this", Host.Output.ToString());
		}

		[Fact]
		public void SettingsTogglePlainBackgroundOpenLinksAndClose()
		{
			Host.Tap(Host.Start(), "settings.png");
			var settings = Host.Screen;
			// Plain background starts off, so cross.png is its button; the tap turns it on.
			Host.Tap(settings, "cross.png");
			Assert.Equal("check.png", settings.FindByName<Button>("BackgroundButton").Image.File);
			Host.Tap(settings, "reviewUs.png");
			Host.Tap(settings, "Telvofen.jpg");
			var iqbal = Host.All(settings).OfType<Image>().Single(i => ((FileImageSource)i.Source).File == "IqbalPoetry.png");
			// The image's parent holds the button to press, found by its null text or image.
			Host.Tap(iqbal.Parent, null);
			// Each of the three buttons asks the host to view a link, in tap order: the store page
			// for this package, then two other pages.
			Assert.Equal(new[] {
				"Open link: market://details?id=pk.telvofen.Ghalib_Poetry",
				"Open link: https://play.google.com/store/apps/dev?id=7695113247441476166",
				"Open link: https://play.google.com/store/apps/details?id=pk.telvofen.Iqbal_Poetry" },
				Host.Output.ToString().Split('\n').Where(l => l.StartsWith("Open link")));

			Host.Tap(settings, "Close");
			// Closing from the main page pops its only modal page, and with plain background on
			// neither the section page nor the poem page has a background image.
			var modals = Application.Current.MainPage.Navigation.ModalStack;
			Assert.Empty(modals);
			Assert.IsType<MainPage>(Host.Screen);
			Host.Choose("SectionListView", Book[0]);
			Assert.Null(Host.Screen.BackgroundImage);
			Host.Choose("PoemListView", Book[0][1]);
			var poem = Host.Screen;
			Assert.Null(poem.BackgroundImage);
			// Opening and closing settings from the poem twice keeps the same two pages under it,
			// so closing pops only the settings page.
			for (int i = 0; i < 2; i++)
			{
				Host.Tap(poem, "settings.png");
				Host.Tap(Host.Screen, "Close");
				Assert.Same(poem, Host.Screen);
				Assert.Equal(2, modals.Count);
			}
			Host.Tap(poem, "settings.png");
			Host.Tap(Host.Screen, "check.png");
			Host.Tap(Host.Screen, "Close");
			// Turning plain background off gives the poem its background when it reappears after
			// settings closes, and the poem stays the same.
			Assert.Equal("PageBackground01.png", ((FileImageSource)poem.BackgroundImage).File);
			Assert.Same(Book[0][1], poem.BindingContext);
		}

		[Fact]
		public void FavouritesAndSettingsAreKeptFromOneStartToTheNext()
		{
			var page = Host.OpenPoem(0, 0);
			Host.Tap(page, "like0.png");
			Host.Tap(page, "settings.png");
			Host.Tap(Host.Screen, "cross.png");
			// Pausing sends the app to sleep, which saves its properties; Restart keeps the data
			// folder that Start chose, so the next start reads them back.
			Launcher.Program.Pause();

			Host.Restart();
			Assert.True(Book[0][0].Favorite);
			Assert.True((bool)Application.Current.Properties["ShowPlainBackground"]);
		}
	}
}
