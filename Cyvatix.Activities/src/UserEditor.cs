/*
 * Declares the UserEditor bin, whose constructor only runs Build.
 */
using Gtk;

namespace Cyvatix.Activities {
	[System.ComponentModel.ToolboxItem(true)]
	public partial class UserEditor : Gtk.Bin {
		public UserEditor()
		{
			this.Build();
		}
	}
}
