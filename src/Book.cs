/*
 * Represents a named book as an observable list of its sections, so bound views are told of
 * changes; the constructor adds each given section to itself in order.
 */
using System;
using System.Collections.ObjectModel;

namespace Ghalib
{
    public class Book : ObservableCollection<Section>
    {
        public Book(string name, string language, string year, int index, ObservableCollection<Section> sectionList)
        {
            Name = name;
            Language = language;
            Year = year;
            Index = index;

            // A null list throws here, while an empty one leaves the book with no sections.
            foreach (Section section in sectionList)
            {
                this.Add(section);
            }
        }
        public string Name { get; private set; }
        public string Language { get; private set; }
        public string Year { get; private set; }
        /// <summary>
        /// Unlike the other properties, Index can still be changed after construction.
        /// </summary>
        public int Index { get; set; }
    }
}
