/*
 * Checks the first screen: a toast for the missing app store, and a section list bound directly to
 * the first book.
 */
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
			var sections = (Book)page.FindByName<ListView>("SectionListView").ItemsSource;
			Assert.Same(App.library[0], sections);
			Assert.Equal(new[] { "ردیف الف", "ردیف ی" }, sections.Select(s => s.Name));
		}
	}
}
