/*
 * Lays out the confirmation dialog: a padded row with an icon, an empty label and the message
 * label, then a separator, then Cancel and OK buttons that answer with Cancel and Ok responses.
 * Build creates the fields the other part of this class reads, so the constructor calls it before
 * setting the message. It ends by showing the dialog.
 */
namespace Cyvatix.Activities.Person
{
	public partial class ConfirmDialog
	{
		private Gtk.Alignment alignment1;
		private Gtk.HBox hbox1;
		private Gtk.Image image218;
		private Gtk.Label label2;
		private Gtk.Label label1;
		private Gtk.HSeparator hseparator1;
		private Gtk.Button buttonCancel;
		private Gtk.Button buttonOk;

		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			// Dialog
			this.Name = "Cyvatix.Activities.Person.ConfirmDialog";
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			// Dialog content area
			Gtk.VBox contentArea = this.VBox;
			contentArea.Name = "dialog1_VBox";
			contentArea.BorderWidth = 2;
			// Message area
			this.alignment1 = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment1.Name = "alignment1";
			this.alignment1.LeftPadding = 12;
			this.alignment1.TopPadding = 12;
			this.alignment1.RightPadding = 12;
			this.alignment1.BottomPadding = 24;
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			this.image218 = new Gtk.Image ();
			this.image218.Name = "image218";
			this.image218.Pixbuf = Gdk.Pixbuf.LoadFromResource ("help-contents.svg");
			this.hbox1.Add (this.image218);
			// Indexing a box by a child returns that child's packing settings. Expand and Fill off
			// keep the icon at its natural size.
			Gtk.Box.BoxChild imageChild = (Gtk.Box.BoxChild)this.hbox1 [this.image218];
			imageChild.Position = 0;
			imageChild.Expand = false;
			imageChild.Fill = false;
			// label2 gets no text here, so it only adds spacing between icon and message.
			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.hbox1.Add (this.label2);
			Gtk.Box.BoxChild spacerChild = (Gtk.Box.BoxChild)this.hbox1 [this.label2];
			spacerChild.Position = 1;
			spacerChild.Expand = false;
			spacerChild.Fill = false;
			this.label1 = new Gtk.Label ();
			this.label1.Name = "label1";
			this.hbox1.Add (this.label1);
			// The message label keeps the packing Add gave it, so it takes any spare width.
			Gtk.Box.BoxChild messageChild = (Gtk.Box.BoxChild)this.hbox1 [this.label1];
			messageChild.Position = 2;
			this.alignment1.Add (this.hbox1);
			contentArea.Add (this.alignment1);
			Gtk.Box.BoxChild alignmentChild = (Gtk.Box.BoxChild)contentArea [this.alignment1];
			alignmentChild.Position = 0;
			alignmentChild.Expand = false;
			alignmentChild.Fill = false;
			this.hseparator1 = new Gtk.HSeparator ();
			this.hseparator1.Name = "hseparator1";
			contentArea.Add (this.hseparator1);
			Gtk.Box.BoxChild separatorChild = (Gtk.Box.BoxChild)contentArea [this.hseparator1];
			separatorChild.Position = 1;
			separatorChild.Expand = false;
			separatorChild.Fill = false;
			// Action area
			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			// End packs both buttons toward the right edge.
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
			this.buttonCancel = new Gtk.Button ();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			// With UseStock the label is a stock id, so Gtk supplies the text and icon.
			this.buttonCancel.UseStock = true;
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Label = "gtk-cancel";
			// AddActionWidget packs the button and links its click to the response id the dialog
			// returns.
			this.AddActionWidget (this.buttonCancel, Gtk.ResponseType.Cancel);
			Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonCancel];
			cancelChild.Expand = false;
			cancelChild.Fill = false;
			this.buttonOk = new Gtk.Button ();
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-ok";
			this.AddActionWidget (this.buttonOk, Gtk.ResponseType.Ok);
			Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonOk];
			// Position 1 puts OK after Cancel.
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;
			// New widgets start hidden; without ShowAll the packed contents would not appear.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 400;
			this.DefaultHeight = 155;
			this.Show ();
		}
	}
}
