/*
 * Represents one poem as a bindable collection of its verses, along with its title, its position
 * in the library, its audio list and its display flags, which raise property-change notifications.
 * The constructor copies the verses and derives a title and a position-based key, then restores
 * the favorite flag saved under that key in the app properties. Search reduces the title or full
 * text to Urdu letters, digits and spaces before testing for the query, and FullText builds the
 * text it searches.
 */
using System;
using System.Text;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Ghalib
{
	public class Poem : ObservableCollection<Verse>, INotifyPropertyChanged
	{        
		/// <summary>
		/// Starts with a space, so spaces survive the search filter and still separate words.
		/// </summary>
		public const string URDU_ALPHABETS = " اآبپتٹثجچحخدڈذرڑزژسشصضطظعغفقکگلمنںوہھءئیے";
		private const string URDU_SYMBOLS = "ًٌٍَُِّ";

		private bool _translationVisibility;
		private bool _audioVisibility;

		private string _poemId;

		bool _favorite;
		public bool _visited;
		Color _visitedColor;

		string _searchableText;

		ObservableCollection<Audio> _audios;


		public Poem(string name, ObservableCollection<Verse> verseList, int nBook, 
									int nSection, int nPoem,
									ObservableCollection<Audio> audios, bool translation)
		{
			foreach (var v in verseList)
			{
				this.Add(v);
			}

			// With no name, the title becomes the first non-empty line of the first verse's
			// original text.
			if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(this[0].OriginalText))
			{
				this.Title = this[0].OriginalText.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
			}
			else
			{
				this.Title = name;
			}

			this.BookIndex = nBook;
			this.SectionIndex = nSection;
			this.PoemIndex = nPoem;
			// Zero-padded position key: book 1, section 2, poem 15 give "0102015". Favorite reads
			// and writes under this key.
			_poemId = string.Format("{0:00}{1:00}{2:000}", nBook, nSection, nPoem);

			if (Application.Current.Properties.ContainsKey(_poemId))
			{
				_favorite = (bool)Application.Current.Properties[_poemId];
			}

			_translationVisibility = translation;
			_audios = audios;

			_audioVisibility = (audios.Count > 0);

			HasPremiumAudios = false;

			// Stops at the first premium audio found.
			for(int i=0; i<audios.Count; i++)
			{
				if (audios[i].Premium)
				{
					HasPremiumAudios = true;
					break;
				}
			}
		}


		/// <summary>
		/// Diacritics and punctuation are removed from the poem text first. With completeWord, "دل"
		/// becomes " دل " and matches only as a whole word, including as the first or last word,
		/// because the text is padded with spaces.
		/// </summary>
		public bool Search(string searchText, bool titleOnly, bool completeWord)
		{
			var searchString = titleOnly ? Title : FullText();

			var poemText = searchString.Replace('\n', ' ');
			poemText = poemText.Replace('\r', ' ');
			poemText = " " + poemText + " ";
			var tempText = new StringBuilder();
			foreach (char c in poemText)
			{
				if (URDU_ALPHABETS.Contains(c) || Char.IsDigit(c))
				{
					tempText.Append(c);
				}
			}

			poemText = tempText.ToString();

			if (completeWord)
			{
				searchText = " " + searchText.Trim() + " ";
			}

			return poemText.Contains(searchText); 
		}

		public string Title
		{
			get;
			private set;
		}

		public int PoemIndex { get; private set; }

		public int PoemNumber
		{ 
			get
			{
				return PoemIndex + 1;
			} 
		}

		public bool TranslationVisibility 
		{
			get { return _translationVisibility; }
			set
			{
				this._translationVisibility = value;
				NotifyPropertyChanged("TranslationVisibility");
			}
		}


		public bool AudioVisibility
		{
			get { return _audioVisibility; }
			set
			{
				this._audioVisibility = value;
				NotifyPropertyChanged("AudioVisibility");
			}
		}

		public bool Favorite
		{
			get { return _favorite; }
			set
			{
				_favorite = value;
				// Written to the app properties at once, so the flag is restored the next time a
				// Poem with the same position key is built.
				Application.Current.Properties[_poemId] = _favorite;
				NotifyPropertyChanged("Favorite");
			}
		}

		public bool Visited 
		{ 
			get { return _visited; } 
			set
			{
				_visited = value;
				// Only VisitedColor raises a notification; the change to Visited itself raises
				// none.
				if (_visited)
				{
					VisitedColor = Color.Cyan;
				}
				else
				{
					VisitedColor = Color.White;
				}
			}
		}

		public Color VisitedColor 
		{ 
			get { return _visitedColor; } 
			set
			{
				_visitedColor = value;
				NotifyPropertyChanged("VisitedColor");
			}
		}


		public string BookName
		{
			get {

				// Looks up names through the shared App.library by the stored indices, so these
				// must match the poem's position there.
				return App.library[BookIndex].Name + "\t-\t" + App.library[BookIndex][SectionIndex].Name;
			}
		}


		public Uri Uri
		{
			get
			{
				// Book 0, section 1, poem 4 give "/PoemPage.xaml?book=0&section=1&poem=4".
				string uriString = string.Format("/PoemPage.xaml?book={0}&section={1}&poem={2}", 
												BookIndex, SectionIndex, PoemIndex);
				return new Uri(uriString, UriKind.Relative);
			}
		}


		public string FullText()
		{
			// Title, a blank line, then each verse's heading if any and its original text, one per
			// line; translations are left out, so searches never match them.
			string poemText = Title + Environment.NewLine + Environment.NewLine;

			foreach (var verse in this)
			{
				if (!string.IsNullOrEmpty(verse.Heading))
				{
					poemText = poemText + verse.Heading + Environment.NewLine;
				}
				poemText = poemText + verse.OriginalText + Environment.NewLine;

			}

			return poemText;
		}


		private string GetSearchableText()
		{           
			if (string.IsNullOrEmpty(_searchableText))
			{
				_searchableText = this.FullText();

				_searchableText = _searchableText.Replace('\n', ' ');
				_searchableText = _searchableText.Replace('\r', ' ');
				_searchableText = " " + _searchableText + " ";
				var tempText = new StringBuilder();
				foreach (char c in _searchableText)
				{
					if (URDU_ALPHABETS.Contains(c))
					{
						tempText.Append(c);
					}
				}
				_searchableText = tempText.ToString();
			}

			return _searchableText;
		}

		public ObservableCollection<Audio> Audios
		{
			get { return _audios; }
		}

		public bool HasAudios
		{
			get { return _audios.Count > 0; }
		}

		public string AudioCount
		{
			get
			{
				// Empty for zero or one audio, so a count string appears only for two or more; 3
				// gives "3".
				if (_audios.Count <= 1)
				{
					return string.Empty;
				}
				else
				{
					return string.Format("{0}", _audios.Count);
				}
			}
		}

		public bool HasPremiumAudios
		{
			get;
			private set;
		}


		public int BookIndex { get; set; }
		public int SectionIndex { get; set; }

		protected override event PropertyChangedEventHandler PropertyChanged;
		void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

	}
}
