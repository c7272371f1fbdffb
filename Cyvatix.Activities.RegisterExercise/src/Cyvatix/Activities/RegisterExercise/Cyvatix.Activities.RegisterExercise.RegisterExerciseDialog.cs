/*
 * Builds the exercise-registration dialog's layout. An instruction label sits on top. Below it, a
 * row holds an empty box for the sports chooser, a separator, and a column with hour and minute
 * spin buttons above a date calendar. Cancel and Save buttons in the action area answer Cancel and
 * Ok. The constructor in RegisterExerciseDialog.cs runs Build first, then places the chooser in
 * vbChooseSport and disables Save. OnBtSaveExerciseClicked later reads spbtHours, spbtMinutes and
 * calDatePerformed to build the Exercise it saves.
 */
namespace Cyvatix.Activities.RegisterExercise
{
	public partial class RegisterExerciseDialog
	{
		private Gtk.VBox vbox1;
		private Gtk.Label label2;
		private Gtk.HBox hbox1;
		/// <summary>
		/// Holder filled after Build with the sports chooser widget; Build itself puts nothing in
		/// it.
		/// </summary>
		private Gtk.VBox vbChooseSport;
		private Gtk.VSeparator vseparator4;
		private Gtk.VBox vbox4;
		private Gtk.HBox hbox4;
		private Gtk.Label label6;
		private Gtk.SpinButton spbtHours;
		private Gtk.Label label4;
		private Gtk.SpinButton spbtMinutes;
		private Gtk.Label label5;
		private Gtk.Label label3;
		private Gtk.Calendar calDatePerformed;
		private Gtk.HSeparator hseparator1;
		private Gtk.Button btCancel;
		private Gtk.Button btSaveExercise;

		/// <summary>
		/// Must run before anything uses the fields, since it creates all of them. The dialog's
		/// children get ShowAll first and the dialog is shown afterwards. Click handlers are wired
		/// last.
		/// </summary>
		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			// Widget Cyvatix.Activities.RegisterExercise.RegisterExerciseDialog
			this.Name = "Cyvatix.Activities.RegisterExercise.RegisterExerciseDialog";
			this.Title = Mono.Unix.Catalog.GetString ("Register Exercise");
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			// Internal child Cyvatix.Activities.RegisterExercise.RegisterExerciseDialog.VBox
			Gtk.VBox dialogVBox = this.VBox;
			dialogVBox.Name = "dialog1_VBox";
			dialogVBox.BorderWidth = 2;
			// Container child dialog1_VBox
			this.vbox1 = new Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 6;
			// Container child vbox1
			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.Xalign = 0F;
			// UseMarkup makes the label parse this text as Pango markup, so characters such as "<"
			// or "&" in a translation would need escaping. The "\n" breaks it into two lines.
			this.label2.LabelProp = Mono.Unix.Catalog.GetString ("Choose the sports activity from the list, and enter the duration to the right.\nSelect the date from the calendar.");
			this.label2.UseMarkup = true;
			this.vbox1.Add (this.label2);
			Gtk.Box.BoxChild introChild = (Gtk.Box.BoxChild)this.vbox1 [this.label2];
			introChild.Position = 0;
			introChild.Expand = false;
			introChild.Fill = false;
			// Container child vbox1
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			// Container child hbox1
			this.vbChooseSport = new Gtk.VBox ();
			this.vbChooseSport.Name = "vbChooseSport";
			this.vbChooseSport.Spacing = 6;
			this.hbox1.Add (this.vbChooseSport);
			Gtk.Box.BoxChild chooseSportChild = (Gtk.Box.BoxChild)this.hbox1 [this.vbChooseSport];
			// Only Position is set, so Expand and Fill keep the values Add gives them. That lets
			// this column take spare width, while the separator and the duration/date column are
			// packed with Expand false.
			chooseSportChild.Position = 0;
			// Container child hbox1
			this.vseparator4 = new Gtk.VSeparator ();
			this.vseparator4.Name = "vseparator4";
			this.hbox1.Add (this.vseparator4);
			Gtk.Box.BoxChild vseparatorChild = (Gtk.Box.BoxChild)this.hbox1 [this.vseparator4];
			vseparatorChild.Position = 1;
			vseparatorChild.Expand = false;
			vseparatorChild.Fill = false;
			// Container child hbox1
			this.vbox4 = new Gtk.VBox ();
			this.vbox4.Name = "vbox4";
			this.vbox4.Spacing = 6;
			// Container child vbox4
			this.hbox4 = new Gtk.HBox ();
			this.hbox4.Name = "hbox4";
			this.hbox4.Spacing = 6;
			// Container child hbox4
			this.label6 = new Gtk.Label ();
			this.label6.Name = "label6";
			this.label6.LabelProp = Mono.Unix.Catalog.GetString ("Duration:");
			this.hbox4.Add (this.label6);
			Gtk.Box.BoxChild durationChild = (Gtk.Box.BoxChild)this.hbox4 [this.label6];
			durationChild.Position = 0;
			durationChild.Expand = false;
			durationChild.Fill = false;
			// Container child hbox4
			this.spbtHours = new Gtk.SpinButton (0, 100, 1);
			this.spbtHours.CanFocus = true;
			this.spbtHours.Name = "spbtHours";
			this.spbtHours.Adjustment.PageIncrement = 10;
			this.spbtHours.ClimbRate = 1;
			this.spbtHours.Numeric = true;
			this.hbox4.Add (this.spbtHours);
			Gtk.Box.BoxChild hoursChild = (Gtk.Box.BoxChild)this.hbox4 [this.spbtHours];
			hoursChild.Position = 1;
			hoursChild.Expand = false;
			hoursChild.Fill = false;
			// Container child hbox4
			this.label4 = new Gtk.Label ();
			this.label4.Name = "label4";
			this.label4.LabelProp = Mono.Unix.Catalog.GetString ("hours");
			this.hbox4.Add (this.label4);
			Gtk.Box.BoxChild hoursLabelChild = (Gtk.Box.BoxChild)this.hbox4 [this.label4];
			hoursLabelChild.Position = 2;
			hoursLabelChild.Expand = false;
			hoursLabelChild.Fill = false;
			// Container child hbox4
			this.spbtMinutes = new Gtk.SpinButton (0, 60, 1);
			this.spbtMinutes.CanFocus = true;
			this.spbtMinutes.Name = "spbtMinutes";
			this.spbtMinutes.Adjustment.PageIncrement = 10;
			this.spbtMinutes.ClimbRate = 1;
			this.spbtMinutes.Numeric = true;
			this.hbox4.Add (this.spbtMinutes);
			Gtk.Box.BoxChild minutesChild = (Gtk.Box.BoxChild)this.hbox4 [this.spbtMinutes];
			minutesChild.Position = 3;
			minutesChild.Expand = false;
			minutesChild.Fill = false;
			// Container child hbox4
			this.label5 = new Gtk.Label ();
			this.label5.Name = "label5";
			this.label5.LabelProp = Mono.Unix.Catalog.GetString ("minutes");
			this.hbox4.Add (this.label5);
			Gtk.Box.BoxChild minutesLabelChild = (Gtk.Box.BoxChild)this.hbox4 [this.label5];
			minutesLabelChild.Position = 4;
			minutesLabelChild.Expand = false;
			minutesLabelChild.Fill = false;
			this.vbox4.Add (this.hbox4);
			Gtk.Box.BoxChild hbox4Child = (Gtk.Box.BoxChild)this.vbox4 [this.hbox4];
			hbox4Child.Position = 0;
			hbox4Child.Expand = false;
			hbox4Child.Fill = false;
			// Container child vbox4
			this.label3 = new Gtk.Label ();
			this.label3.Name = "label3";
			this.label3.Xalign = 0F;
			this.label3.LabelProp = Mono.Unix.Catalog.GetString ("Date:");
			this.vbox4.Add (this.label3);
			Gtk.Box.BoxChild dateLabelChild = (Gtk.Box.BoxChild)this.vbox4 [this.label3];
			dateLabelChild.Position = 1;
			dateLabelChild.Expand = false;
			dateLabelChild.Fill = false;
			// Container child vbox4
			this.calDatePerformed = new Gtk.Calendar ();
			this.calDatePerformed.TooltipMarkup = "Date the exercise was performed";
			this.calDatePerformed.CanFocus = true;
			this.calDatePerformed.Name = "calDatePerformed";
			this.calDatePerformed.DisplayOptions = Gtk.CalendarDisplayOptions.ShowHeading | Gtk.CalendarDisplayOptions.ShowDayNames;
			this.vbox4.Add (this.calDatePerformed);
			Gtk.Box.BoxChild calendarChild = (Gtk.Box.BoxChild)this.vbox4 [this.calDatePerformed];
			calendarChild.Position = 2;
			calendarChild.Expand = false;
			calendarChild.Fill = false;
			this.hbox1.Add (this.vbox4);
			Gtk.Box.BoxChild vbox4Child = (Gtk.Box.BoxChild)this.hbox1 [this.vbox4];
			vbox4Child.Position = 2;
			vbox4Child.Expand = false;
			vbox4Child.Fill = false;
			this.vbox1.Add (this.hbox1);
			Gtk.Box.BoxChild hbox1Child = (Gtk.Box.BoxChild)this.vbox1 [this.hbox1];
			hbox1Child.Position = 1;
			hbox1Child.Expand = false;
			hbox1Child.Fill = false;
			// Container child vbox1
			this.hseparator1 = new Gtk.HSeparator ();
			this.hseparator1.Name = "hseparator1";
			this.vbox1.Add (this.hseparator1);
			Gtk.Box.BoxChild hseparatorChild = (Gtk.Box.BoxChild)this.vbox1 [this.hseparator1];
			hseparatorChild.Position = 2;
			hseparatorChild.Expand = false;
			hseparatorChild.Fill = false;
			// With Expand and Fill false, the whole form keeps its natural height at the top of
			// the content area when the window is enlarged.
			dialogVBox.Add (this.vbox1);
			Gtk.Box.BoxChild vbox1Child = (Gtk.Box.BoxChild)dialogVBox [this.vbox1];
			vbox1Child.Position = 0;
			vbox1Child.Expand = false;
			vbox1Child.Fill = false;
			// Internal child Cyvatix.Activities.RegisterExercise.RegisterExerciseDialog.ActionArea
			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
			// Container child dialog1_ActionArea
			this.btCancel = new Gtk.Button ();
			this.btCancel.CanDefault = true;
			this.btCancel.CanFocus = true;
			this.btCancel.Name = "btCancel";
			this.btCancel.UseUnderline = true;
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
			this.btCancel.Add (cancelAlignment);
			// A click on Cancel emits Response with Cancel. OnBtCancelClicked, wired below, is
			// attached to the same button's Clicked signal.
			this.AddActionWidget (this.btCancel, Gtk.ResponseType.Cancel);
			Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.btCancel];
			cancelChild.Expand = false;
			cancelChild.Fill = false;
			// Container child dialog1_ActionArea
			this.btSaveExercise = new Gtk.Button ();
			this.btSaveExercise.CanDefault = true;
			this.btSaveExercise.CanFocus = true;
			this.btSaveExercise.Name = "btSaveExercise";
			this.btSaveExercise.UseUnderline = true;
			Gtk.Alignment saveAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox saveBox = new Gtk.HBox ();
			saveBox.Spacing = 2;
			Gtk.Image saveImage = new Gtk.Image ();
			saveImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-save", Gtk.IconSize.Menu, 16);
			saveBox.Add (saveImage);
			Gtk.Label saveLabel = new Gtk.Label ();
			saveLabel.LabelProp = Mono.Unix.Catalog.GetString ("Save");
			saveLabel.UseUnderline = true;
			saveBox.Add (saveLabel);
			saveAlignment.Add (saveBox);
			this.btSaveExercise.Add (saveAlignment);
			// Save reports Ok. Position 1 places it after Cancel in the end-aligned row. Its
			// Clicked handler saves the exercise from the current form values.
			this.AddActionWidget (this.btSaveExercise, Gtk.ResponseType.Ok);
			Gtk.ButtonBox.ButtonBoxChild saveChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.btSaveExercise];
			saveChild.Position = 1;
			saveChild.Expand = false;
			saveChild.Fill = false;
			// Nested widgets are made visible before the dialog is shown, so the window appears
			// complete.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The default size is wide enough for the chooser column beside the duration and
			// calendar column.
			this.DefaultWidth = 887;
			this.DefaultHeight = 359;
			this.Show ();
			// Both handlers are attached after Show. The save handler needs the owner set through
			// Register, because it reads owner.CurrentUser.
			this.btCancel.Clicked += new System.EventHandler (this.OnBtCancelClicked);
			this.btSaveExercise.Clicked += new System.EventHandler (this.OnBtSaveExerciseClicked);
		}
	}
}
