using Gtk;
using Mono.Unix;

namespace Cyvatix.Activities.Administration
{
	/// <summary>
	/// Modal dialog asking for the administration password. OK answers ResponseType.Ok and Cancel
	/// ResponseType.Cancel; the caller checks what was typed.
	/// </summary>
	public class LoginDialog : Dialog
	{
		private Entry passwordEntry = new Entry ();

		public LoginDialog (Gtk.Window parent)
			: base (Catalog.GetString ("Log in"), parent, DialogFlags.Modal | DialogFlags.DestroyWithParent,
			        Stock.Cancel, ResponseType.Cancel, Stock.Ok, ResponseType.Ok)
		{
			passwordEntry.Visibility = false;
			passwordEntry.ActivatesDefault = true;
			DefaultResponse = ResponseType.Ok;
			VBox.PackStart (new Label (Catalog.GetString ("Password:")), false, false, 6);
			VBox.PackStart (passwordEntry, false, false, 6);
			ShowAll ();
		}

		public string Password {
			get { return passwordEntry.Text; }
		}
	}
}
