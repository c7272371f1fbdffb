using Gtk;

namespace Cyvatix.Activities
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class Home : Gtk.Bin
	{
		public Home()
		{
			this.Build();
		}
	}
}
