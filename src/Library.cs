/*
 * Builds the whole book, section, poem and verse tree from two embedded XML resources. One
 * resource holds the poetry and the other holds audio links, which are matched to poems by a
 * composite ID. The collection holds the books and is filled once by the constructor. The favorite
 * and search methods walk every book, section and poem in order to collect matches, and Search
 * keeps its last results and query in properties.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace Ghalib
{
	public class Library : ObservableCollection<Book>
	{
		private string _name;

		public Library()
		{
			LoadData();
		}

		/// <summary>
		/// Descendants is used throughout, so matching elements are found at any depth under their
		/// parent, not only as direct children.
		/// </summary>
		public void LoadData()
		{            
			var assembly = typeof(Library).GetTypeInfo().Assembly;

			using var poetryStream = assembly.GetManifestResourceStream("Ghalib.Resources.DewaaneGhalib.xml");
			using var audioStream = assembly.GetManifestResourceStream("Ghalib.Resources.AudioLinks.xml");

			XElement poetryXml = XElement.Load(poetryStream);
			XElement audioXml = XElement.Load(audioStream);
			
			_name = (string)poetryXml.Attribute("Name");

			int nBook = 0;

			foreach (var book in poetryXml.Descendants("Book"))
			{
				var bookId = (string)book.Attribute("ID");
				var volumeName = (string)book.Attribute("Name");
				var language = (string)book.Attribute("Language");
				var year = (string)book.Attribute("Year");

				var sectionList = new ObservableCollection<Section>();


				int nSection = 0;

				foreach (var section in book.Descendants("Section"))
				{
					var sectionId = (string)section.Attribute("ID");
					var sectionName = (string)section.Attribute("Name");
					var poemList = new ObservableCollection<Poem>();

					foreach (var poem in section.Descendants("Poem"))
					{
						var poemId = (string)poem.Attribute("ID");
						var poemName = (string)poem.Attribute("Name");

						var poemStatus = false;
						// Display name joining volume, section and poem names, such as "A - B -
						// C", which each Verse receives as its poem name.
						var fullPoemName = volumeName + " - " + sectionName + " - " + poemName;

						// Audio elements link to a poem through PoemID in the form
						// book-section-poem, using the XML IDs; book "1", section "2" and poem "3"
						// give "1-2-3".
						var fullPoemId = string.Format("{0}-{1}-{2}", bookId, sectionId, poemId);
						var audioLinks = from al in audioXml.Elements("Audio") where (string)al.Attribute("PoemID") == fullPoemId select al;

						var audios = new ObservableCollection<Audio>();
						foreach (var audio in audioLinks)
						{
							var artist = (string)audio.Attribute("Artist");
							var title = (string)audio.Attribute("Title");
							var length = (string)audio.Attribute("Length");
							var url = (string)audio.Attribute("Uri");
							// The explicit bool conversion requires every Audio element to carry a
							// Premium attribute.
							var premium = (bool)audio.Attribute("Premium");
							Uri uri = null;
							// A Uri attribute that is not a well-formed absolute URI leaves the
							// Audio with a null Uri instead of failing the load.
							if(Uri.IsWellFormedUriString(url, UriKind.Absolute))
							{
								uri = new Uri(url);

							}

							audios.Add(new Audio(uri, premium, artist, title, length));
						}

						// Counts verses across all Para elements of the poem and supplies the ID
						// of any verse that lacks one, so the fifth verse becomes "4".
						int nVerse = 0;
						var verseList = new ObservableCollection<Verse>();


						foreach (var para in poem.Descendants("Para"))
						{
							string heading = (string)para.Attribute("Name");

							foreach (var ver in para.Descendants("Verse"))
							{
								var verseId = (string)ver.Attribute("ID");
								if (string.IsNullOrWhiteSpace(verseId))
								{
									verseId = nVerse.ToString();
								}

								var textOriginal = "";
								var textUrdu = "";
								var textEnglish = "";

								// For each of the three language values only the last matching
								// Text is kept; other Language values are ignored, and missing
								// ones stay empty.
								foreach (var text in ver.Descendants("Text"))
								{
									switch ((string)text.Attribute("Language"))
									{
										case "Original":
											textOriginal = text.Value.Trim();
											break;
											
										case "Urdu":
											textUrdu = text.Value.Trim();
											break;

										case "English":
											textEnglish = text.Value.Trim();
											break;

									}
								}

								// Becomes true once any verse has a non-blank Urdu or English
								// translation, and is passed to Poem as its translation flag.
								poemStatus = poemStatus || !string.IsNullOrWhiteSpace(textUrdu) || !string.IsNullOrWhiteSpace(textEnglish);

								// Full verse ID, such as "1-2-3-4", keys the verse's favorite flag
								// in the app properties.
								string fullVerseId = string.Format("{0}-{1}-{2}-{3}", bookId, sectionId, poemId, verseId);

								verseList.Add(new Verse(verseId, fullVerseId, fullPoemName, heading, textOriginal, textUrdu, textEnglish));
								// Cleared so that only the first verse of a Para carries its
								// heading.
								heading = "";
								nVerse += 1;
							}
						}


						// The counts of books added so far, sections in this book and poems in
						// this section give the poem its zero-based position, which it uses for
						// its favorite key and page Uri.
						var poemObject = new Poem(poemName, verseList, this.Count, sectionList.Count, poemList.Count, audios, poemStatus);
						poemList.Add(poemObject);
					}

					var sectionObject = new Section(sectionName, volumeName, nSection, poemList);
					sectionList.Add(sectionObject);
					nSection += 1;
				}


				var bookObject = new Book(volumeName, language, year, nBook, sectionList);
				this.Add(bookObject);
				nBook += 1;
			}
		}


		/// <summary>
		/// Scans in book, section, poem order, so results keep reading order; a new collection is
		/// built on each call.
		/// </summary>
		public ObservableCollection<Poem> FavoritePoems()
		{
			var list = new ObservableCollection<Poem>();
			foreach (var volume in this)
			{
				foreach (var section in volume)
				{
					foreach (var poem in section)
					{
						if (poem.Favorite)
						{
							list.Add(poem);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Same walk one level deeper, reading each verse's stored favorite flag.
		/// </summary>
		public ObservableCollection<Verse> FavoriteVerses()
		{
			var list = new ObservableCollection<Verse>();
			foreach (var volume in this)
			{
				foreach (var section in volume)
				{
					foreach (var poem in section)
					{
						foreach (var verse in poem)
						{
							if(verse.FavoriteVerse)
							{
								list.Add(verse);
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Replaces SearchResults and SearchText on every call, so earlier results are discarded;
		/// the matching itself is done by Poem.Search.
		/// </summary>
		public ObservableCollection<Poem> Search(string searchText, bool titleOnly, bool completeWord)
		{
			SearchResults = new ObservableCollection<Poem>();
			SearchText = searchText;
			foreach (var volume in this)
			{
				foreach (var section in volume)
				{
					foreach (var poem in section)
					{
						if (poem.Search(searchText, titleOnly, completeWord))
						{
							SearchResults.Add(poem);
						}
					}
				}
			}
			return SearchResults;
		}

		public ObservableCollection<Poem> SearchResults
		{ 
			get; 
			private set; 
		}

		public string SearchText
		{ 
			get; 
			set; 
		}


		public string Name
		{
			get { return _name; }
		}

	}
}
