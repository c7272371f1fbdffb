/*
 * After Build creates the widgets, TestView backs tvUsers with a one-column string TreeStore,
 * shows it through a text renderer on column 0, and adds two sample rows.
 */
using Gtk;
using Mono.Unix;

namespace Cyvatix.Activities
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class Administration : Gtk.Bin
	{
		private TreeStore usersStore;

		public Administration()
		{
			this.Build();
			this.TestView();
		}

		private void TestView()
		{
			usersStore = new TreeStore(typeof(string));
			tvUsers.Model = usersStore;
			tvUsers.AppendColumn("Name", new CellRendererText(), "text", 0);

			usersStore.AppendValues("Kitchen-Anna");
			usersStore.AppendValues("Pantry-Mark");
		}
	}
}
