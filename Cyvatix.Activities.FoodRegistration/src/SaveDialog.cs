using Gtk;
using Mono.Unix;

namespace Cyvatix.Activities.FoodRegistration
{
	/// <summary>
	/// Asks whether to save the unsaved food items when the screen is left: Save answers
	/// ResponseType.Apply, Cancel ResponseType.Cancel (stay), and Don't save ResponseType.No.
	/// </summary>
	public class SaveDialog : Dialog
	{
		public SaveDialog ()
			: base (Catalog.GetString ("Save food items"), null, DialogFlags.Modal,
			        Catalog.GetString ("Do_n't save"), ResponseType.No, Stock.Cancel, ResponseType.Cancel,
			        Stock.Save, ResponseType.Apply)
		{
			VBox.PackStart (new Label (Catalog.GetString ("The registered food items are not saved. Save them before leaving?")), false, false, 12);
			ShowAll ();
		}
	}
}
