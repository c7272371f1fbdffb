/*
 * Asks to confirm deleting a grocery; construction only builds the layout.
 */
namespace Cyvatix.Activities.Inventory
{
	public partial class DeleteDialog : Gtk.Dialog
	{
		public DeleteDialog ()
		{
			this.Build ();
		}
	}
}
