/*
 * Checks the library that a start builds from the bundled data: counts, titles, verse ids,
 * headings, translations, audio and the rules of Poem.Search. Each test starts the app first,
 * since App.library is only set then.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace Ghalib.Tests
{
	public class LibraryTests
	{
		static Book Book
		{
			get { return App.library[0]; }
		}

		[Fact]
		public void LibraryHoldsTheBundledBooksSectionsPoemsVersesAndAudio()
		{
			Host.Start();

			var book = Assert.Single(App.library);
			Assert.Equal(new[] { "دیوانِ غالبؔ", "Urdu", "1841" }, new[] { book.Name, book.Language, book.Year });
			// Two sections, of two and three poems; the other tests open poems by these indexes.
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

		[Fact]
		public void TitlesHeadingsVerseIdsAndAudioFollowTheXml()
		{
			Host.Start();

			Assert.Equal("نقش فریادی ہے کس کی شوخیِ تحریر کا", Book[0][0].Title);
			var poem = Book[1][0];
			// A null heading and an empty one both stay hidden.
			Assert.Equal(new[] { null, "", "قطعہ", "" }, poem.Select(v => v.Heading));
			Assert.Equal(new[] { false, false, true, false }, poem.Select(v => v.HeadingVisibility));
			// Verse ids may repeat: the last two verses share one.
			Assert.Equal(new[] { "1", "2", "3", "3" }, poem.Select(v => v.ID));
			Assert.Equal(new Uri("https://example.org/audio/1-2-1.mp3"), Assert.Single(poem.Audios).AudioUri);
			Assert.False(poem.HasPremiumAudios);
			Assert.True(Book[1][1].HasPremiumAudios);
			Assert.False(Book[0][0].HasAudios);
		}

		[Fact]
		public void PoemSearchRules()
		{
			Host.Start();
			var poem = Book[1][0];

			// A true second argument drops a match that is found only when it is false; a true
			// third argument rejects a word's start that matches when it is false.
			Assert.True(poem.Search("کوئی", true, true));
			Assert.True(poem.Search("آتی", false, true));
			Assert.False(poem.Search("کوئ", true, true));
			Assert.True(poem.Search("کوئ", true, false));
			Assert.False(poem.Search("موت", true, false));
			Assert.True(poem.Search("موت", false, false));
			// The mark on the title's first word is left out when matching, so the term without it
			// matches and a term with it fails.
			Assert.True(Book[1][1].Search("دل ناداں", true, false));
			Assert.False(Book[1][1].Search("دلِ", true, false));
			var made = new Poem("غزل 12 abc", new ObservableCollection<Verse>(), 0, 0, 0, new ObservableCollection<Audio>(), false);
			// Digits in a title match, while its Latin letters do not.
			Assert.True(made.Search("12", true, true));
			Assert.False(made.Search("abc", true, false));
		}
	}
}
