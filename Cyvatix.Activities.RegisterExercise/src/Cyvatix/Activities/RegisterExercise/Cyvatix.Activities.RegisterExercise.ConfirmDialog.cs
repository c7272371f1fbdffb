/*
 * Builds the confirmation dialog's widget tree. The content area holds a row with an info icon
 * next to the question text, and the action area holds Cancel and Delete buttons. Each button is
 * tied to a dialog response: Cancel to Cancel and Delete to Ok. So whoever runs the dialog can
 * branch on the returned response. Build is the constructor's only step. It ends by showing the
 * dialog and then attaching the Delete click handler.
 */
namespace Cyvatix.Activities.RegisterExercise
{
	public partial class ConfirmDialog
	{
		private Gtk.HBox hbox1;
		private Gtk.Image image14;
		private Gtk.Label label2;
		private Gtk.Button buttonCancel;
		private Gtk.Button btDelete;

		/// <summary>
		/// Creates every field below, so nothing may touch them before this runs. Children are
		/// packed first and made visible with ShowAll, then the dialog itself is shown.
		/// </summary>
		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			// Widget Cyvatix.Activities.RegisterExercise.ConfirmDialog
			this.Name = "Cyvatix.Activities.RegisterExercise.ConfirmDialog";
			this.Title = Mono.Unix.Catalog.GetString ("Confirm deletion");
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			// Internal child Cyvatix.Activities.RegisterExercise.ConfirmDialog.VBox
			Gtk.VBox dialogVBox = this.VBox;
			dialogVBox.Name = "dialog1_VBox";
			dialogVBox.BorderWidth = 2;
			// Container child dialog1_VBox
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			// Container child hbox1
			this.image14 = new Gtk.Image ();
			this.image14.Name = "image14";
			// The stock info icon is loaded at dialog icon size, with 48 pixels passed as the size
			// for the loader to use.
			this.image14.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-dialog-info", Gtk.IconSize.Dialog, 48);
			this.hbox1.Add (this.image14);
			// The box's packing properties for a child can only be read after Add. Expand and Fill
			// set to false keep the icon at its natural size instead of growing with the window.
			Gtk.Box.BoxChild imageChild = (Gtk.Box.BoxChild)this.hbox1 [this.image14];
			imageChild.Position = 0;
			imageChild.Expand = false;
			imageChild.Fill = false;
			// Container child hbox1
			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.LabelProp = Mono.Unix.Catalog.GetString ("Are you sure you want to delete?");
			this.hbox1.Add (this.label2);
			Gtk.Box.BoxChild labelChild = (Gtk.Box.BoxChild)this.hbox1 [this.label2];
			labelChild.Position = 1;
			labelChild.Expand = false;
			labelChild.Fill = false;
			dialogVBox.Add (this.hbox1);
			Gtk.Box.BoxChild hboxChild = (Gtk.Box.BoxChild)dialogVBox [this.hbox1];
			hboxChild.Position = 0;
			hboxChild.Expand = false;
			hboxChild.Fill = false;
			// Internal child Cyvatix.Activities.RegisterExercise.ConfirmDialog.ActionArea
			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
			// Container child dialog1_ActionArea
			this.buttonCancel = new Gtk.Button ();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseUnderline = true;
			// Alignment scales of 0 with centre offsets of 0.5 keep the icon-and-label row at its
			// natural size, centred inside the button.
			Gtk.Alignment cancelAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox cancelBox = new Gtk.HBox ();
			cancelBox.Spacing = 2;
			Gtk.Image cancelImage = new Gtk.Image ();
			cancelImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-cancel", Gtk.IconSize.Menu, 16);
			cancelBox.Add (cancelImage);
			Gtk.Label cancelLabel = new Gtk.Label ();
			cancelLabel.LabelProp = Mono.Unix.Catalog.GetString ("_Cancel");
			cancelLabel.UseUnderline = true;
			cancelBox.Add (cancelLabel);
			cancelAlignment.Add (cancelBox);
			this.buttonCancel.Add (cancelAlignment);
			// AddActionWidget packs the button into the action area and makes a click emit
			// Response with Cancel.
			this.AddActionWidget (this.buttonCancel, Gtk.ResponseType.Cancel);
			Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonCancel];
			cancelChild.Expand = false;
			cancelChild.Fill = false;
			// Container child dialog1_ActionArea
			this.btDelete = new Gtk.Button ();
			this.btDelete.CanDefault = true;
			this.btDelete.CanFocus = true;
			this.btDelete.Name = "btDelete";
			this.btDelete.UseUnderline = true;
			Gtk.Alignment deleteAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox deleteBox = new Gtk.HBox ();
			deleteBox.Spacing = 2;
			Gtk.Image deleteImage = new Gtk.Image ();
			deleteImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-delete", Gtk.IconSize.Menu, 16);
			deleteBox.Add (deleteImage);
			Gtk.Label deleteLabel = new Gtk.Label ();
			deleteLabel.LabelProp = Mono.Unix.Catalog.GetString ("Delete");
			deleteLabel.UseUnderline = true;
			deleteBox.Add (deleteLabel);
			deleteAlignment.Add (deleteBox);
			this.btDelete.Add (deleteAlignment);
			// Delete reports Ok, so a caller treats Ok as "go ahead and delete". Position 1 puts
			// it after Cancel in the end-aligned button row.
			this.AddActionWidget (this.btDelete, Gtk.ResponseType.Ok);
			Gtk.ButtonBox.ButtonBoxChild deleteChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.btDelete];
			deleteChild.Position = 1;
			deleteChild.Expand = false;
			deleteChild.Fill = false;
			// ShowAll on the content makes every nested widget visible before the dialog itself is
			// shown.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 274;
			this.DefaultHeight = 117;
			this.Show ();
			// The handler is attached after Show, so it only reacts to clicks from here on.
			this.btDelete.Clicked += new System.EventHandler (this.OnBtDeleteClicked);
		}
	}
}
