/*
 * Builds the widget tree of the ingredient picker dialog. An IngredientsActivity sits on top, and
 * below it is a row with a bold "Quantity (g):" label and a spin button. The action area holds
 * Cancel and OK buttons that report the Cancel and Ok response codes. All fields stay null until
 * Build runs, so the constructor in the other part of the class calls it before setting them.
 * Build ends with OK disabled, the quantity row hidden and the dialog already shown.
 */
namespace Cyvatix.Activities.Ingredients
{
    public partial class IngredientSelector
    {
        private IngredientsActivity ingredientsActivity;
        private Gtk.HBox hbox;
        private Gtk.Label lblQuantity;
        private Gtk.SpinButton sbQuantity;
        private Gtk.Button buttonCancel;
        private Gtk.Button buttonOk;

        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            // Widget Cyvatix.Activities.Ingredients.IngredientSelector
            this.Name = "Cyvatix.Activities.Ingredients.IngredientSelector";
            // Centers the dialog over its transient parent window when it opens.
            this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
            // Internal child Cyvatix.Activities.Ingredients.IngredientSelector.VBox
            Gtk.VBox vBox = this.VBox;
            vBox.Name = "vBox";
            // Two pixels of padding around the whole vertical layout.
            vBox.BorderWidth = 2u;
            // Container child vBox.Gtk.Box+BoxChild
            this.ingredientsActivity = new IngredientsActivity();
            // Lets the activity widget receive mouse button press events.
            this.ingredientsActivity.Events = Gdk.EventMask.ButtonPressMask;
            this.ingredientsActivity.Name = "ingredientsActivity";
            vBox.Add(this.ingredientsActivity);
            // Indexing a box with one of its children returns that child's packing properties,
            // which are then adjusted through the cast.
            Gtk.Box.BoxChild activityChild = (Gtk.Box.BoxChild)vBox[this.ingredientsActivity];
            // Position 0 keeps the ingredient view above the quantity row, which gets position 1.
            // Both keep the default expand and fill, so the activity takes the extra height.
            activityChild.Position = 0;
            // Container child vBox.Gtk.Box+BoxChild
            this.hbox = new Gtk.HBox();
            this.hbox.Name = "hbox";
            this.hbox.Spacing = 6;
            this.hbox.BorderWidth = 6u;
            // Container child hbox.Gtk.Box+BoxChild
            this.lblQuantity = new Gtk.Label();
            this.lblQuantity.Name = "lblQuantity";
            // The text goes through the translation catalog, and UseMarkup below makes the b tags
            // render as bold rather than literally.
            this.lblQuantity.LabelProp = Mono.Unix.Catalog.GetString("<b>Quantity (g):</b>");
            this.lblQuantity.UseMarkup = true;
            this.hbox.Add(this.lblQuantity);
            Gtk.Box.BoxChild labelChild = (Gtk.Box.BoxChild)this.hbox[this.lblQuantity];
            labelChild.Position = 0;
            // With expand and fill off, the label and spin button keep their natural width instead
            // of stretching across the row.
            labelChild.Expand = false;
            labelChild.Fill = false;
            // Container child hbox.Gtk.Box+BoxChild
            this.sbQuantity = new Gtk.SpinButton(0d, 100000d, 50d);
            this.sbQuantity.TooltipMarkup = "The quantity to add of the selected ingredient";
            this.sbQuantity.CanFocus = true;
            this.sbQuantity.Name = "sbQuantity";
            // Page increment is set separately from the step, to 10.
            this.sbQuantity.Adjustment.PageIncrement = 10d;
            this.sbQuantity.ClimbRate = 1d;
            // Numeric mode makes the entry accept only digits and number characters.
            this.sbQuantity.Numeric = true;
            this.hbox.Add(this.sbQuantity);
            Gtk.Box.BoxChild spinChild = (Gtk.Box.BoxChild)this.hbox[this.sbQuantity];
            spinChild.Position = 1;
            spinChild.Expand = false;
            spinChild.Fill = false;
            vBox.Add(this.hbox);
            Gtk.Box.BoxChild hboxChild = (Gtk.Box.BoxChild)vBox[this.hbox];
            hboxChild.Position = 1;
            // Not expanding keeps the quantity row at its natural height, so resizing gives all
            // the extra space to the ingredient view.
            hboxChild.Expand = false;
            hboxChild.Fill = false;
            // Internal child Cyvatix.Activities.Ingredients.IngredientSelector.ActionArea
            Gtk.HButtonBox actionArea = this.ActionArea;
            actionArea.Name = "dialog1_ActionArea";
            actionArea.Spacing = 6;
            actionArea.BorderWidth = 5u;
            // End style packs the buttons against the trailing edge of the action area.
            actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
            // Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
            this.buttonCancel = new Gtk.Button();
            this.buttonCancel.TooltipMarkup = "Cancel selecting ingredient";
            this.buttonCancel.CanDefault = true;
            this.buttonCancel.CanFocus = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseUnderline = true;
            // Container child buttonCancel.Gtk.Container+ContainerChild
            Gtk.Alignment cancelAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            // Container child cancelAlignment.Gtk.Container+ContainerChild
            Gtk.HBox cancelBox = new Gtk.HBox();
            cancelBox.Spacing = 2;
            // Container child cancelBox.Gtk.Container+ContainerChild
            Gtk.Image cancelImage = new Gtk.Image();
            // Loads the stock cancel icon at menu size, with 16 pixels as the size argument.
            cancelImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-cancel", Gtk.IconSize.Menu, 16);
            cancelBox.Add(cancelImage);
            // Container child cancelBox.Gtk.Container+ContainerChild
            Gtk.Label cancelLabel = new Gtk.Label();
            cancelLabel.LabelProp = Mono.Unix.Catalog.GetString("_Cancel");
            // With UseUnderline set, the underscore in "_Cancel" marks C as the mnemonic key.
            cancelLabel.UseUnderline = true;
            cancelBox.Add(cancelLabel);
            cancelAlignment.Add(cancelBox);
            this.buttonCancel.Add(cancelAlignment);
            // Registering the button as an action widget makes a click end the dialog's run with
            // the Cancel response.
            this.AddActionWidget(this.buttonCancel, (int)Gtk.ResponseType.Cancel);
            Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea[this.buttonCancel];
            cancelChild.Expand = false;
            cancelChild.Fill = false;
            // Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
            this.buttonOk = new Gtk.Button();
            this.buttonOk.TooltipMarkup = "Choose the selected ingredient";
            // OK starts insensitive because nothing is selected yet; the constructor enables it
            // once an ingredient is chosen.
            this.buttonOk.Sensitive = false;
            this.buttonOk.CanDefault = true;
            this.buttonOk.CanFocus = true;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseUnderline = true;
            // Container child buttonOk.Gtk.Container+ContainerChild
            Gtk.Alignment okAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            // Container child okAlignment.Gtk.Container+ContainerChild
            Gtk.HBox okBox = new Gtk.HBox();
            okBox.Spacing = 2;
            // Container child okBox.Gtk.Container+ContainerChild
            Gtk.Image okImage = new Gtk.Image();
            okImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-apply", Gtk.IconSize.Menu, 16);
            okBox.Add(okImage);
            // Container child okBox.Gtk.Container+ContainerChild
            Gtk.Label okLabel = new Gtk.Label();
            okLabel.LabelProp = Mono.Unix.Catalog.GetString("_OK");
            okLabel.UseUnderline = true;
            okBox.Add(okLabel);
            okAlignment.Add(okBox);
            this.buttonOk.Add(okAlignment);
            // A click on OK yields the Ok response, which callers can compare against to read the
            // selection.
            this.AddActionWidget(this.buttonOk, (int)Gtk.ResponseType.Ok);
            Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea[this.buttonOk];
            // Position 1 places OK after Cancel, which was added first and sits at position 0.
            okChild.Position = 1;
            okChild.Expand = false;
            okChild.Fill = false;
            if ((this.Child != null))
            {
                // ShowAll makes every descendant visible, including the quantity row, so the Hide
                // further down has to come after this call.
                this.Child.ShowAll();
            }
            // Starting size in pixels, which the user can still resize.
            this.DefaultWidth = 928;
            this.DefaultHeight = 686;
            // Undoes the ShowAll for the quantity row; the constructor then sets its visibility
            // from its showQuantity argument.
            this.hbox.Hide();
            // The dialog becomes visible at the end of Build, during construction, before the
            // caller has configured anything.
            this.Show();
        }
    }
}
