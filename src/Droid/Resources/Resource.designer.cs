// Resource ids of the files under Resources/, as a Xamarin.Android build generates them and keeps
// them in the project: the layouts that MainActivity names.
namespace Ghalib.Droid
{
	public partial class Resource
	{
		public partial class Layout
		{
			public const int Tabbar = 0x7f040000;
			public const int Toolbar = 0x7f040001;
		}
	}
}
