/*
 * Lays out a delete confirmation: a question icon beside a wrapped prompt, and a button row with
 * Cancel and Delete. The empty title leaves the window caption blank. DeleteDialog's constructor
 * only calls Build, so this layout is all the dialog shows, and the caller tells the two choices
 * apart by the response each button is tied to.
 */
namespace Cyvatix.Activities.Inventory
{
	public partial class DeleteDialog
	{
		private Gtk.HBox hbox1;
		private Gtk.Image image252;
		private Gtk.Label label2;
		private Gtk.Button buttonCancel;
		private Gtk.Button buttonOk;

		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			this.Name = "Cyvatix.Activities.Inventory.DeleteDialog";
			this.Title = "";
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			Gtk.VBox dialogVBox = this.VBox;
			dialogVBox.Name = "dialog1_VBox";
			dialogVBox.BorderWidth = 2;
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			this.image252 = new Gtk.Image ();
			this.image252.Name = "image252";
			// The Dialog icon size, loaded at 48 pixels, gives the large question mark beside the
			// prompt.
			this.image252.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-dialog-question", Gtk.IconSize.Dialog, 48);
			this.hbox1.Add (this.image252);
			Gtk.Box.BoxChild imageChild = (Gtk.Box.BoxChild)this.hbox1 [this.image252];
			imageChild.Position = 0;
			// Expand stays at its default of true while Fill is off, so the icon takes any spare
			// width in the row but is drawn at its natural size inside it.
			imageChild.Fill = false;
			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.LabelProp = Mono.Unix.Catalog.GetString ("Are you sure you want to delete this grocery?");
			// Wrapping breaks the question over several lines when the 313-pixel default width is
			// too narrow for it.
			this.label2.Wrap = true;
			this.hbox1.Add (this.label2);
			Gtk.Box.BoxChild labelChild = (Gtk.Box.BoxChild)this.hbox1 [this.label2];
			labelChild.Position = 1;
			// With Expand off the label keeps its natural width, leaving the spare space to the
			// icon.
			labelChild.Expand = false;
			dialogVBox.Add (this.hbox1);
			Gtk.Box.BoxChild hboxChild = (Gtk.Box.BoxChild)dialogVBox [this.hbox1];
			hboxChild.Position = 0;
			hboxChild.Expand = false;
			hboxChild.Fill = false;
			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
			this.buttonCancel = new Gtk.Button ();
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
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseUnderline = true;
			Gtk.Alignment okAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox okBox = new Gtk.HBox ();
			okBox.Spacing = 2;
			Gtk.Image okImage = new Gtk.Image ();
			okImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-delete", Gtk.IconSize.Menu, 16);
			okBox.Add (okImage);
			Gtk.Label okLabel = new Gtk.Label ();
			okLabel.LabelProp = Mono.Unix.Catalog.GetString ("Delete");
			okLabel.UseUnderline = true;
			okBox.Add (okLabel);
			okAlignment.Add (okBox);
			this.buttonOk.Add (okAlignment);
			// The Delete button is tied to -5, Gtk.ResponseType.Ok, so Run returns Ok when Delete
			// is pressed.
			this.AddActionWidget (this.buttonOk, -5);
			Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonOk];
			// Position 1 keeps Delete after Cancel at the right end of the button row.
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;
			// Children are shown before the dialog itself, so it appears with its content already
			// visible.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 313;
			this.DefaultHeight = 119;
			this.Show ();
		}
	}
}
