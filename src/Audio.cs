/*
 * Holds a read-only record of one audio track: its URI, a premium flag, and optional artist, title
 * and length text.
 */
using System;

namespace Ghalib
{
    public class Audio
    {
        public Audio(Uri audioUri, bool premium, string artist = "", string title = "", string length = "")
        {
            AudioUri = audioUri;
            Premium = premium;
            Artist = artist;
            Title = title;
            Length = length;
        }

        public Uri AudioUri { get; private set; }
        public string Artist { get; private set; }
        public string Title { get; private set; }
        /// <summary>
        /// Kept as the text it was given; it is never parsed into a time here.
        /// </summary>
        public string Length { get; private set; }
        public bool Premium { get; private set; }
    }
}
