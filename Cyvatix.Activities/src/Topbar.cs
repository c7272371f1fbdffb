/*
 * Builds the top bar, then fills its empty combo boxes with two sample user names and two sample
 * activity names at indexes 0 and 1.
 */
using Gtk;
using Mono.Posix;

namespace Cyvatix.Activities
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class Topbar : Gtk.Bin
	{
		public Topbar()
		{
			this.Build();
			this.TestView();
		}

		private void TestView()
		{
			this.cbUser.InsertText(0, "Kitchen-Anna");
			this.cbUser.InsertText(1, "Pantry-Mark");
			this.cbActivity.InsertText(0, "Register food item");
			this.cbActivity.InsertText(1, "Cook meal");
		}
	}
}
