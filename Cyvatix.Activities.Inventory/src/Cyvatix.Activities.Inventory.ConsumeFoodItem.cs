/*
 * Lays out the consume dialog: a prompt, the person's name, and a row with a quantity spin button
 * between a Quantity label and a grams label, above a separator and a Cancel and an Ok button. The
 * constructor calls Build first, then overwrites lbUser's text and replaces the spin button's
 * adjustment, so the name text and spin range set here last only until that point. Each button is
 * tied to a dialog response, and the caller reads the chosen amount through the Quantity property.
 */
namespace Cyvatix.Activities.Inventory
{
	public partial class ConsumeFoodItem
	{
		/// <summary>
		/// These fields are assigned in Build; lbUser and spingram are also changed or read by the
		/// constructor and the Quantity property in the other part of the class.
		/// </summary>
		private Gtk.Alignment alignment1;
		private Gtk.VBox vbox2;
		private Gtk.Label lbover;
		private Gtk.Label lbUser;
		private Gtk.HBox hbox1;
		private Gtk.Label lbQuan;
		private Gtk.SpinButton spingram;
		private Gtk.Label lbgram;
		private Gtk.HSeparator hseparator2;
		private Gtk.Button buttonCancel;
		private Gtk.Button buttonOk;

		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			this.Name = "Cyvatix.Activities.Inventory.ConsumeFoodItem";
			// Catalog.GetString looks the text up in the translation catalog and returns it
			// unchanged when no translation exists.
			this.Title = Mono.Unix.Catalog.GetString ("Consume food item");
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			Gtk.VBox dialogVBox = this.VBox;
			dialogVBox.Name = "dialog1_VBox";
			dialogVBox.BorderWidth = 2;
			// Scales of 1 let vbox2 fill the alignment; only left and top padding are set, so the
			// content sits 12 pixels in from those two edges.
			this.alignment1 = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment1.Name = "alignment1";
			this.alignment1.LeftPadding = 12;
			this.alignment1.TopPadding = 12;
			this.vbox2 = new Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			this.lbover = new Gtk.Label ();
			this.lbover.Name = "lbover";
			this.lbover.Xalign = 0F;
			this.lbover.LabelProp = Mono.Unix.Catalog.GetString ("Select an quantity to consume by:");
			this.vbox2.Add (this.lbover);
			// Each Add is followed by its packing record: Position fixes the order inside the box,
			// and Expand and Fill set to false keep the child at its natural size instead of
			// sharing extra space.
			Gtk.Box.BoxChild loverChild = (Gtk.Box.BoxChild)this.vbox2 [this.lbover];
			loverChild.Position = 0;
			loverChild.Expand = false;
			loverChild.Fill = false;
			this.lbUser = new Gtk.Label ();
			this.lbUser.Name = "lbUser";
			this.lbUser.Xalign = 0F;
			this.lbUser.LabelProp = Mono.Unix.Catalog.GetString ("fullname");
			// Markup mode makes Pango parse the text, which the constructor's bold name markup
			// relies on.
			this.lbUser.UseMarkup = true;
			this.vbox2.Add (this.lbUser);
			Gtk.Box.BoxChild userChild = (Gtk.Box.BoxChild)this.vbox2 [this.lbUser];
			userChild.Position = 1;
			userChild.Expand = false;
			userChild.Fill = false;
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			this.lbQuan = new Gtk.Label ();
			this.lbQuan.Name = "lbQuan";
			this.lbQuan.Xalign = 0F;
			this.lbQuan.LabelProp = Mono.Unix.Catalog.GetString ("<b>Quantity:</b>");
			this.lbQuan.UseMarkup = true;
			this.hbox1.Add (this.lbQuan);
			Gtk.Box.BoxChild quanChild = (Gtk.Box.BoxChild)this.hbox1 [this.lbQuan];
			quanChild.Position = 0;
			quanChild.Expand = false;
			quanChild.Fill = false;
			// The range 0 to 100, step 50 and page size 50 hold only until the constructor
			// replaces the whole adjustment with one bounded by the item's quantity.
			this.spingram = new Gtk.SpinButton (0, 100, 50);
			this.spingram.WidthRequest = 90;
			this.spingram.CanFocus = true;
			this.spingram.Name = "spingram";
			this.spingram.Adjustment.PageIncrement = 50;
			this.spingram.Adjustment.PageSize = 50;
			this.spingram.ClimbRate = 50;
			this.spingram.Numeric = true;
			this.hbox1.Add (this.spingram);
			Gtk.Box.BoxChild spinChild = (Gtk.Box.BoxChild)this.hbox1 [this.spingram];
			spinChild.Position = 1;
			spinChild.Expand = false;
			spinChild.Fill = false;
			this.lbgram = new Gtk.Label ();
			this.lbgram.Name = "lbgram";
			this.lbgram.LabelProp = Mono.Unix.Catalog.GetString ("grams");
			this.hbox1.Add (this.lbgram);
			Gtk.Box.BoxChild gramChild = (Gtk.Box.BoxChild)this.hbox1 [this.lbgram];
			gramChild.Position = 2;
			gramChild.Expand = false;
			gramChild.Fill = false;
			this.vbox2.Add (this.hbox1);
			Gtk.Box.BoxChild hboxChild = (Gtk.Box.BoxChild)this.vbox2 [this.hbox1];
			hboxChild.Position = 2;
			hboxChild.Expand = false;
			hboxChild.Fill = false;
			this.alignment1.Add (this.vbox2);
			dialogVBox.Add (this.alignment1);
			Gtk.Box.BoxChild alignmentChild = (Gtk.Box.BoxChild)dialogVBox [this.alignment1];
			alignmentChild.Position = 0;
			alignmentChild.Expand = false;
			alignmentChild.Fill = false;
			this.hseparator2 = new Gtk.HSeparator ();
			this.hseparator2.Name = "hseparator2";
			dialogVBox.Add (this.hseparator2);
			Gtk.Box.BoxChild separatorChild = (Gtk.Box.BoxChild)dialogVBox [this.hseparator2];
			// Packing at the end puts the separator at the bottom of the content area, next to the
			// button row, whatever is packed at the start before it.
			separatorChild.PackType = Gtk.PackType.End;
			separatorChild.Position = 2;
			separatorChild.Expand = false;
			separatorChild.Fill = false;
			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
			this.buttonCancel = new Gtk.Button ();
			this.buttonCancel.TooltipMarkup = "Cancel consumption";
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseUnderline = true;
			Gtk.Alignment cancelAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox cancelBox = new Gtk.HBox ();
			cancelBox.Spacing = 2;
			Gtk.Image cancelImage = new Gtk.Image ();
			cancelImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-cancel", Gtk.IconSize.Menu, 16);
			cancelBox.Add (cancelImage);
			Gtk.Label cancelLabel = new Gtk.Label ();
			cancelLabel.LabelProp = Mono.Unix.Catalog.GetString ("Cancel");
			cancelLabel.UseUnderline = true;
			cancelBox.Add (cancelLabel);
			cancelAlignment.Add (cancelBox);
			this.buttonCancel.Add (cancelAlignment);
			// -6 is Gtk.ResponseType.Cancel, so Run returns Cancel when this button is pressed.
			this.AddActionWidget (this.buttonCancel, -6);
			Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonCancel];
			cancelChild.Expand = false;
			cancelChild.Fill = false;
			this.buttonOk = new Gtk.Button ();
			this.buttonOk.TooltipMarkup = "Consume the specified quantity";
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseUnderline = true;
			Gtk.Alignment okAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox okBox = new Gtk.HBox ();
			okBox.Spacing = 2;
			Gtk.Image okImage = new Gtk.Image ();
			okImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-apply", Gtk.IconSize.Menu, 16);
			okBox.Add (okImage);
			Gtk.Label okLabel = new Gtk.Label ();
			okLabel.LabelProp = Mono.Unix.Catalog.GetString ("Ok");
			okLabel.UseUnderline = true;
			okBox.Add (okLabel);
			okAlignment.Add (okBox);
			this.buttonOk.Add (okAlignment);
			// -5 is Gtk.ResponseType.Ok, so Run returns Ok when the chosen quantity is confirmed.
			this.AddActionWidget (this.buttonOk, -5);
			Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonOk];
			// Position 1 keeps Ok after Cancel in the right-aligned button row.
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;
			// ShowAll makes every widget built above visible; Show on the dialog itself comes
			// last, after the default size is set.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 301;
			this.DefaultHeight = 171;
			this.Show ();
		}
	}
}
