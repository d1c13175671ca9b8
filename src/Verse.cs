/*
 * Holds one verse's original text, translations and heading, with bindable visibility flags and a
 * favorite flag saved in the app properties under the verse's full ID. Translation visibility
 * combines the per-verse ShowTranslation toggle with the global AlwaysShow settings. Setters raise
 * change events for every property derived from the value they change.
 */
using System;
using Xamarin.Forms;
using System.ComponentModel;

namespace Ghalib
{
	public class Verse : INotifyPropertyChanged
	{
		bool _showTranslation;
		string _verseId;
		bool _favoriteVerse;


		public Verse(string id, string fullVerseId, string poemName, string heading, string text, string urduTranslation, string englishTranslation)
		{
			ID = id;
			_verseId = fullVerseId;

			PoemName = poemName;
			Heading = heading;
			OriginalText = text;
			UrduTranslation = urduTranslation;
			EnglishTranslation = englishTranslation;
			ShowTranslation = false;

			_favoriteVerse = false;

			// Restores a favorite saved by an earlier FavoriteVerse set; when the key is absent
			// the flag stays false.
			if (Application.Current.Properties.ContainsKey(_verseId))
			{
				_favoriteVerse = (bool)Application.Current.Properties[_verseId];
			}
		}


		public string ID
		{
			get;
			private set;
		}
		public string Heading
		{
			get;
			private set;
		}
		public string PoemName
		{
			get;
			private set;
		}
		public string OriginalText
		{
			get;
			private set;
		}
		public string UrduTranslation
		{
			get;
			private set;
		}
		public string EnglishTranslation
		{
			get;
			private set;
		}

		public bool HeadingVisibility
		{
			get
			{
				return !string.IsNullOrWhiteSpace(Heading);
			}
		}

		public bool UrduTranslationVisibility
		{
			get
			{
				// Reads AlwaysShowUrduTranslation through the indexer, so that key must already
				// exist in the app properties; a blank translation is never shown.
				return (ShowTranslation || (bool)Application.Current.Properties["AlwaysShowUrduTranslation"]) 
								&& !string.IsNullOrWhiteSpace(UrduTranslation);
			}
		}

		public bool EnglishTranslationVisibility
		{
			get
			{
				// Same rule with the AlwaysShowEnglishTranslation key.
				return (ShowTranslation || (bool)Application.Current.Properties["AlwaysShowEnglishTranslation"]) 
								&& !string.IsNullOrWhiteSpace(EnglishTranslation);
			}
		}

		public bool ShowTranslation
		{
			get { return _showTranslation; }
			set
			{
				_showTranslation = value;
				// Both visibility properties derive from ShowTranslation, so bound views are told
				// to re-read them.
				this.NotifyPropertyChanged("EnglishTranslationVisibility");
				this.NotifyPropertyChanged("UrduTranslationVisibility");
				this.NotifyPropertyChanged("ShowTranslation");
			}

		}

		public bool FavoriteVerse
		{
			get { return _favoriteVerse; }
			set
			{
				_favoriteVerse = value;
				Application.Current.Properties[_verseId] = _favoriteVerse;
				NotifyPropertyChanged("FavoriteVerse");
				// FavoriteImagePath depends on the flag, so its change is raised too.
				NotifyPropertyChanged("FavoriteImagePath");
			}
		}

		public string FavoriteImagePath
		{
			get
			{
				if (!_favoriteVerse)
				{
					return "starS0.png";
				}
				else
				{
					return "starS1.png";
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		void NotifyPropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

	}
}
