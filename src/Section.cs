/*
 * Groups a section's poems as a collection with its name, owning book name and zero-based index;
 * the given poems are copied in order, and PoemCount mirrors Count.
 */
using System;
using System.Collections.ObjectModel;

namespace Ghalib
{
	public class Section : ObservableCollection<Poem>
	{
		public Section(string name, string bookName, int index, ObservableCollection<Poem> poemList)
		{
			Name = name;
			BookName = bookName;
			Index = index;

			foreach (var p in poemList)
			{
				this.Add(p);
			}
		}


		public string Name
		{
			get;
			private set;
		}

		public string BookName
		{
			get;
			private set;
		}

		public int Index
		{
			get;
			private set;
		}

		public int PoemCount
		{
			get
			{
				return Count;
			}
		}
	}
}
