/*
 * Edits one Exercise in a Gtk dialog. The constructor builds the widgets, loads the exercise's
 * duration, date and sport into two spin buttons, a calendar and an embedded ChooseSportsActivity,
 * and keeps Save disabled while no sport is chosen. SaveExercise reads the widgets back into that
 * same Exercise instance and calls its Save; nothing is written to the exercise before that call.
 * Save and Cancel are registered as Ok and Cancel dialog responses, and their click handlers are
 * empty here. As an IActivity the dialog returns itself as its widget and holds the owner given to
 * Register until Unregister.
 */
using System;
using System.ComponentModel;
using Cyvatix.BusinessLogic;


namespace Cyvatix.Activities.RegisterExercise
{
    [ToolboxItem (true)]
    [CyvatixActivityAttribute ("Edit exercise", true)]
    public class ExerciseEditorDialog : Gtk.Dialog, IActivity
    {
        /// <summary>
        /// Holds the owner passed to Register; Unregister sets it back to null.
        /// </summary>
        private IOwner owner;
        /// <summary>
        /// The instance given to the constructor; SaveExercise mutates this same object and the
        /// Exercise property returns it.
        /// </summary>
        private Exercise exercise;
        private Gtk.VBox vbox1;
        private Gtk.Label label1;
        private Gtk.Label label2;
        private Gtk.HBox hbox1;
        private Gtk.VBox vbChooseSport;
        private Gtk.VSeparator vseparator4;
        private Gtk.VBox vbox3;
        private Gtk.HBox hbox4;
        private Gtk.Label label6;
        private Gtk.SpinButton spbtHours;
        private Gtk.Label label4;
        private Gtk.SpinButton spbtMinutes;
        private Gtk.Label label5;
        private Gtk.Label label3;
        private Gtk.Calendar calDatePerformed;
        private Gtk.HSeparator hseparator1;
        private Gtk.Button buttonCancel;
        private Gtk.Button buttonOK;
        /// <summary>
        /// Created with the dialog object, before Build runs, but only placed into vbChooseSport by
        /// the constructor once Build has created that box.
        /// </summary>
        private ChooseSportsActivity sportsChooser = new ChooseSportsActivity ();

        public ExerciseEditorDialog (Exercise chosenExercise)
        {
            // Build creates every widget field, so it must run first; otherwise the spin buttons,
            // calendar and vbChooseSport read below would still be null.
            this.Build ();
            exercise = chosenExercise;
            // Whole hours, days included, so 1 day 2 h 30 min loads as 26 and 30.
            spbtHours.Value = (int)exercise.Duration.TotalHours;
            // Minutes component only, 0 to 59, so 90 minutes shows as 1 and 30; seconds are
            // dropped and are not restored by SaveExercise.
            spbtMinutes.Value = exercise.Duration.Minutes;
            calDatePerformed.Date = exercise.PerformedDate;
            // Must come after Build, since vbChooseSport is created there.
            vbChooseSport.Add (sportsChooser);
            // The preselected sport is set before the handler below is attached, so this
            // assignment never reaches HandleSportsActivityChanged; the last line here sets the
            // button state for it instead.
            sportsChooser.SportsActivity = exercise.Activity;
            // Build's ShowAll ran before the chooser was added, so without this call the chooser
            // would stay hidden.
            sportsChooser.Show();
            sportsChooser.SportsActivityChanged += HandleSportsActivityChanged;
            // Save starts disabled when the exercise has no sport yet.
            buttonOK.Sensitive = sportsChooser.SportsActivity != null;
        }

        void HandleSportsActivityChanged (object sender, System.EventArgs e)
        {
            // Runs on every change of the chooser, so clearing the selection disables Save again.
            buttonOK.Sensitive = sportsChooser.SportsActivity != null;
        }

        protected virtual void OnBtSaveExerciseClicked (object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// All three fields are assigned before the single Save call, so the exercise is never
        /// saved with only part of the edit applied.
        /// </summary>
        public void SaveExercise ()
        {
            // Example: spinners at 26 and 30 give 1.02:30:00; TimeSpan carries overflowing
            // minutes, so 1 hour and 60 minutes gives 2:00:00.
            TimeSpan duration = new TimeSpan ((int)spbtHours.Value, (int)spbtMinutes.Value, 0);
            exercise.Activity = sportsChooser.SportsActivity;
            exercise.Duration = duration;
            // Takes the date currently selected in the calendar.
            exercise.PerformedDate = calDatePerformed.Date;
            exercise.Save ();
        }

        /// <summary>
        /// Same instance as the constructor argument; it shows the edited values only after
        /// SaveExercise has run.
        /// </summary>
        public Exercise Exercise {
            get {
                return exercise;
            }
        }

        #region IActivity implementation
        public void Register (IOwner owner)
        {
            this.owner = owner;
        }

        public void Unregister ()
        {
            owner = null;
        }
        #endregion
        /// <summary>
        /// Attached at the end of Build and empty here; virtual, so a subclass can add behaviour.
        /// The dialog's Ok response comes from AddActionWidget whether or not this does anything.
        /// </summary>
        protected virtual void OnButtonOKClicked (object sender, System.EventArgs e)
        {
        }
        protected virtual void OnButtonCancelClicked (object sender, System.EventArgs e)
        {
        }

        #region IActivity implementation
        /// <summary>
        /// The dialog itself is the activity's widget.
        /// </summary>
        public Gtk.Widget Widget {
            get {
                return this;
            }
        }
        #endregion

        protected virtual void Build ()
        {
            // Only sets a one-time static flag; it builds no widgets.
            Stetic.Gui.Initialize (this);
            this.Name = "Cyvatix.Activities.RegisterExercise.ExerciseEditorDialog";
            this.WindowPosition = Gtk.WindowPosition.CenterOnParent;

            // Widgets go into the dialog's built-in content box, above the action area.
            Gtk.VBox dialogBox = this.VBox;
            dialogBox.Name = "dialog1_VBox";
            dialogBox.BorderWidth = 2;

            vbox1 = new Gtk.VBox ();
            vbox1.Name = "vbox1";
            vbox1.Spacing = 6;

            label1 = new Gtk.Label ();
            label1.Name = "label1";
            label1.Xalign = 0F;
            label1.LabelProp = Mono.Unix.Catalog.GetString ("Edit Exercise");
            vbox1.Add (label1);
            // The indexer returns the packing properties; with Expand and Fill false the label
            // keeps its natural height.
            Gtk.Box.BoxChild label1Child = (Gtk.Box.BoxChild)vbox1 [label1];
            label1Child.Position = 0;
            label1Child.Expand = false;
            label1Child.Fill = false;

            label2 = new Gtk.Label ();
            label2.Name = "label2";
            label2.Xalign = 0F;
            label2.LabelProp = Mono.Unix.Catalog.GetString ("Choose the sports activity from the list, enter the duration to the right and/or\nchange the date in the calendar.");
            vbox1.Add (label2);
            Gtk.Box.BoxChild label2Child = (Gtk.Box.BoxChild)vbox1 [label2];
            label2Child.Position = 1;
            label2Child.Expand = false;
            label2Child.Fill = false;

            hbox1 = new Gtk.HBox ();
            hbox1.Name = "hbox1";
            hbox1.Spacing = 6;

            vbChooseSport = new Gtk.VBox ();
            vbChooseSport.Name = "vbChooseSport";
            vbChooseSport.Spacing = 6;
            hbox1.Add (vbChooseSport);
            // Only Position is set, so vbChooseSport keeps the expand and fill defaults of Add and
            // takes the spare width of hbox1, while the separator and date column keep their
            // natural width.
            Gtk.Box.BoxChild chooseSportChild = (Gtk.Box.BoxChild)hbox1 [vbChooseSport];
            chooseSportChild.Position = 0;

            vseparator4 = new Gtk.VSeparator ();
            vseparator4.Name = "vseparator4";
            hbox1.Add (vseparator4);
            Gtk.Box.BoxChild vseparatorChild = (Gtk.Box.BoxChild)hbox1 [vseparator4];
            vseparatorChild.Position = 1;
            vseparatorChild.Expand = false;
            vseparatorChild.Fill = false;

            vbox3 = new Gtk.VBox ();
            vbox3.Name = "vbox3";
            vbox3.Spacing = 6;

            hbox4 = new Gtk.HBox ();
            hbox4.Name = "hbox4";
            hbox4.Spacing = 6;

            label6 = new Gtk.Label ();
            label6.Name = "label6";
            label6.LabelProp = Mono.Unix.Catalog.GetString ("Duration:");
            hbox4.Add (label6);
            Gtk.Box.BoxChild label6Child = (Gtk.Box.BoxChild)hbox4 [label6];
            label6Child.Position = 0;
            label6Child.Expand = false;
            label6Child.Fill = false;

            // Hours range from 0 to 100 in steps of 1; the adjustment clamps any value set outside
            // that range, including one loaded by the constructor.
            spbtHours = new Gtk.SpinButton (0, 100, 1);
            spbtHours.CanFocus = true;
            spbtHours.Name = "spbtHours";
            // PageUp and PageDown move by 10 hours.
            spbtHours.Adjustment.PageIncrement = 10;
            spbtHours.ClimbRate = 1;
            // Numeric makes the spin button reject non-digit input.
            spbtHours.Numeric = true;
            hbox4.Add (spbtHours);
            Gtk.Box.BoxChild hoursChild = (Gtk.Box.BoxChild)hbox4 [spbtHours];
            hoursChild.Position = 1;
            hoursChild.Expand = false;
            hoursChild.Fill = false;

            label4 = new Gtk.Label ();
            label4.Name = "label4";
            label4.LabelProp = Mono.Unix.Catalog.GetString ("hours");
            hbox4.Add (label4);
            Gtk.Box.BoxChild label4Child = (Gtk.Box.BoxChild)hbox4 [label4];
            label4Child.Position = 2;
            label4Child.Expand = false;
            label4Child.Fill = false;

            // Minutes range from 0 to 60 inclusive; a value of 60 becomes an extra hour in
            // SaveExercise's TimeSpan.
            spbtMinutes = new Gtk.SpinButton (0, 60, 1);
            spbtMinutes.CanFocus = true;
            spbtMinutes.Name = "spbtMinutes";
            spbtMinutes.Adjustment.PageIncrement = 10;
            spbtMinutes.ClimbRate = 1;
            spbtMinutes.Numeric = true;
            hbox4.Add (spbtMinutes);
            Gtk.Box.BoxChild minutesChild = (Gtk.Box.BoxChild)hbox4 [spbtMinutes];
            minutesChild.Position = 3;
            minutesChild.Expand = false;
            minutesChild.Fill = false;

            label5 = new Gtk.Label ();
            label5.Name = "label5";
            label5.LabelProp = Mono.Unix.Catalog.GetString ("minutes");
            hbox4.Add (label5);
            Gtk.Box.BoxChild label5Child = (Gtk.Box.BoxChild)hbox4 [label5];
            label5Child.Position = 4;
            label5Child.Expand = false;
            label5Child.Fill = false;

            vbox3.Add (hbox4);
            Gtk.Box.BoxChild hbox4Child = (Gtk.Box.BoxChild)vbox3 [hbox4];
            hbox4Child.Position = 0;
            hbox4Child.Expand = false;
            hbox4Child.Fill = false;

            label3 = new Gtk.Label ();
            label3.Name = "label3";
            label3.Xalign = 0F;
            label3.LabelProp = Mono.Unix.Catalog.GetString ("Date:");
            vbox3.Add (label3);
            Gtk.Box.BoxChild label3Child = (Gtk.Box.BoxChild)vbox3 [label3];
            label3Child.Position = 1;
            label3Child.Expand = false;
            label3Child.Fill = false;

            calDatePerformed = new Gtk.Calendar ();
            calDatePerformed.TooltipMarkup = "Date the exercise was performed.";
            calDatePerformed.CanFocus = true;
            calDatePerformed.Name = "calDatePerformed";
            // Only the month heading and the day names are shown.
            calDatePerformed.DisplayOptions = Gtk.CalendarDisplayOptions.ShowHeading | Gtk.CalendarDisplayOptions.ShowDayNames;
            vbox3.Add (calDatePerformed);
            Gtk.Box.BoxChild calendarChild = (Gtk.Box.BoxChild)vbox3 [calDatePerformed];
            calendarChild.Position = 2;
            calendarChild.Expand = false;
            calendarChild.Fill = false;

            hbox1.Add (vbox3);
            Gtk.Box.BoxChild vbox3Child = (Gtk.Box.BoxChild)hbox1 [vbox3];
            vbox3Child.Position = 2;
            vbox3Child.Expand = false;
            vbox3Child.Fill = false;

            vbox1.Add (hbox1);
            Gtk.Box.BoxChild hbox1Child = (Gtk.Box.BoxChild)vbox1 [hbox1];
            hbox1Child.Position = 2;
            hbox1Child.Expand = false;
            hbox1Child.Fill = false;

            hseparator1 = new Gtk.HSeparator ();
            hseparator1.Name = "hseparator1";
            vbox1.Add (hseparator1);
            Gtk.Box.BoxChild hseparatorChild = (Gtk.Box.BoxChild)vbox1 [hseparator1];
            hseparatorChild.Position = 3;
            hseparatorChild.Expand = false;
            hseparatorChild.Fill = false;

            dialogBox.Add (vbox1);
            Gtk.Box.BoxChild vbox1Child = (Gtk.Box.BoxChild)dialogBox [vbox1];
            vbox1Child.Position = 0;
            vbox1Child.Expand = false;
            vbox1Child.Fill = false;

            Gtk.HButtonBox actionArea = this.ActionArea;
            actionArea.Name = "dialog1_ActionArea";
            actionArea.Spacing = 6;
            actionArea.BorderWidth = 5;
            // End packs the buttons against the right edge of the action area.
            actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;

            buttonCancel = new Gtk.Button ();
            buttonCancel.CanDefault = true;
            buttonCancel.CanFocus = true;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseUnderline = true;
            Gtk.Alignment cancelAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
            Gtk.HBox cancelBox = new Gtk.HBox ();
            cancelBox.Spacing = 2;
            Gtk.Image cancelImage = new Gtk.Image ();
            // Tries the widget's stock icon first, then the default theme at 16 pixels, then a
            // missing-image icon or a drawn placeholder, so a Pixbuf is returned whether or not
            // the theme has the icon.
            cancelImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-cancel", Gtk.IconSize.Menu, 16);
            cancelBox.Add (cancelImage);
            Gtk.Label cancelLabel = new Gtk.Label ();
            cancelLabel.LabelProp = Mono.Unix.Catalog.GetString ("_Cancel");
            cancelLabel.UseUnderline = true;
            cancelBox.Add (cancelLabel);
            cancelAlignment.Add (cancelBox);
            buttonCancel.Add (cancelAlignment);
            // Clicking Cancel now emits the Cancel response, so a Run call returns
            // ResponseType.Cancel.
            this.AddActionWidget (buttonCancel, Gtk.ResponseType.Cancel);
            Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [buttonCancel];
            cancelChild.Expand = false;
            cancelChild.Fill = false;

            buttonOK = new Gtk.Button ();
            buttonOK.CanDefault = true;
            buttonOK.CanFocus = true;
            buttonOK.Name = "buttonOK";
            buttonOK.UseUnderline = true;
            Gtk.Alignment okAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
            Gtk.HBox okBox = new Gtk.HBox ();
            okBox.Spacing = 2;
            Gtk.Image okImage = new Gtk.Image ();
            okImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-save", Gtk.IconSize.Menu, 16);
            okBox.Add (okImage);
            Gtk.Label okLabel = new Gtk.Label ();
            okLabel.LabelProp = Mono.Unix.Catalog.GetString ("Save");
            okLabel.UseUnderline = true;
            okBox.Add (okLabel);
            okAlignment.Add (okBox);
            buttonOK.Add (okAlignment);
            this.AddActionWidget (buttonOK, Gtk.ResponseType.Ok);
            Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [buttonOK];
            // Position 1 puts Save after Cancel, at the right end.
            okChild.Position = 1;
            okChild.Expand = false;
            okChild.Fill = false;

            // Shows every child built so far; any widget added later, such as the sports chooser,
            // needs its own Show.
            if (this.Child != null) {
                this.Child.ShowAll ();
            }
            this.DefaultWidth = 761;
            this.DefaultHeight = 382;
            // The dialog is already visible when the constructor returns.
            this.Show ();
            // The click handlers are attached only after the dialog is shown.
            buttonCancel.Clicked += OnButtonCancelClicked;
            buttonOK.Clicked += OnButtonOKClicked;
        }
    }
}
