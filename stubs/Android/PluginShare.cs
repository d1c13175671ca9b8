// Stand-in for Plugin.Share (Xam.Plugin.Share), which hands text to the platform's share sheet.
// The share sheet here writes what it was given to standard output.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
	public class ShareMessage
	{
		public string Title { get; set; }
		public string Text { get; set; }
	}

	public class ShareOptions
	{
	}

	public class ShareImplementation
	{
		public Task<bool> Share(ShareMessage message, ShareOptions options = null)
		{
			Console.WriteLine("Share: " + message.Title + Environment.NewLine + message.Text);
			return Task.FromResult(true);
		}
	}
}

namespace Plugin.Share
{
	public static class CrossShare
	{
		public static ShareImplementation Current { get; } = new ShareImplementation();
	}
}
