using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace Ghalib.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheToastAndTheFirstBooksSections()
		{
			var page = Assert.IsType<MainPage>(Host.Start());

			Assert.Contains("Toast: Cannot find AppStore", Host.Output.ToString());
			var sections = (Book)page.FindByName<ListView>("BooksListView").ItemsSource;
			Assert.Same(App.library[0], sections);
			Assert.Equal(new[] { "ردیف الف", "ردیف ی" }, sections.Select(s => s.Name));
		}

		[Fact]
		public void LibraryHoldsTheBundledBooksSectionsPoemsVersesAndAudio()
		{
			Host.Start();

			var book = Assert.Single(App.library);
			Assert.Equal(new[] { "دیوانِ غالبؔ", "Urdu", "1841" }, new[] { book.Name, book.Language, book.Year });
			Assert.Equal(new[] { 2, 3 }, book.Select(s => s.PoemCount));
			var poem = book[1][1];
			Assert.Equal("دلِ ناداں", poem.Title);
			Assert.Equal(new[] { "1", "2" }, poem.Select(v => v.ID));
			Assert.StartsWith("دلِ ناداں تجھے ہوا کیا ہے\nآخر", poem[0].OriginalText);
			Assert.StartsWith("Foolish heart", poem[0].EnglishTranslation);
			Assert.StartsWith("اے نادان دل", poem[0].UrduTranslation);
			Assert.True(poem.TranslationVisibility);
			var audio = Assert.Single(poem.Audios);
			Assert.Equal(new Uri("https://example.org/audio/1-2-2.mp3"), audio.AudioUri);
			Assert.Equal(new[] { "گلوکار", "دلِ ناداں", "6:40" }, new[] { audio.Artist, audio.Title, audio.Length });
		}
	}
}
