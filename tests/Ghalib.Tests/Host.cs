using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

// The app is static (Application.Current, App.library), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ghalib.Tests
{
	/// <summary>
	/// Starts the app as the launcher does, from an empty properties store of the test's own, keeps
	/// what the stand-in host writes out, and plays the user's taps.
	/// </summary>
	static class Host
	{
		public static StringWriter Output { get; private set; }

		public static Page Screen
		{
			get { return Launcher.Program.OnScreen(); }
		}

		public static Page Start()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
			return Restart();
		}

		/// <summary>
		/// A new start that keeps the properties store.
		/// </summary>
		public static Page Restart()
		{
			Output = new StringWriter();
			Console.SetOut(Output);
			Launcher.Program.Start();
			return Screen;
		}

		/// <summary>
		/// The element and all below it, a list's rows included.
		/// </summary>
		public static IEnumerable<Element> All(Element element)
		{
			var children = element is ListView list
				? ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<ViewCell>().Select(row => (Element)row.View)
				: ((IElementController)element).LogicalChildren;
			return new[] { element }.Concat(children.SelectMany(All));
		}

		/// <summary>
		/// Presses the first button under root that shows this text or image.
		/// </summary>
		public static void Tap(Element root, string textOrImage)
		{
			Button button = All(root).OfType<Button>().First(b => b.Text == textOrImage || b.Image?.File == textOrImage);
			((IButtonController)button).SendClicked();
		}

		/// <summary>
		/// The row of a list under root that shows this item.
		/// </summary>
		public static Element Row(Element root, object item)
		{
			return All(root).First(e => e.BindingContext == item);
		}

		public static void Choose(string list, object item)
		{
			Screen.FindByName<ListView>(list).SelectedItem = item;
		}

		/// <summary>
		/// Android's back button.
		/// </summary>
		public static void Back()
		{
			Application.Current.MainPage.Navigation.PopModalAsync();
		}

		public static PoemPage OpenPoem(int section, int poem)
		{
			Start();
			Choose("SectionListView", App.library[0][section]);
			Choose("PoemListView", App.library[0][section][poem]);
			return (PoemPage)Screen;
		}

		public static string[] Texts(Element root)
		{
			return All(root).OfType<Label>().Where(l => l.IsVisible).Select(l => l.Text).ToArray();
		}
	}
}
