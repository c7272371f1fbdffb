/*
 * Builds the ingredient editing dialog's widget tree in code: a seven-row grid of labels and
 * editors, a caption, a scrollable nutrient list and three response buttons. Build creates each
 * widget, adds it to its container, then sets its placement through the container's child wrapper:
 * attach rows and columns for the table, and position, expand and fill for the boxes. The dialog's
 * VBox stacks the grid at position 0, the caption at 1 and the list at 2. The action area holds
 * Delete, Cancel and Save at positions 0, 1 and 2, bound to Reject, Cancel and Ok. Once everything
 * is packed, the tree is shown, the default size is set, the dialog is shown, and only then is the
 * row-activation handler connected.
 */
namespace Cyvatix.Activities.Ingredients
{
	public partial class IngredientDialog
	{
		/// <summary>
		/// Grid holding the form; Build fixes which row and column each label and editor occupies.
		/// </summary>
		private Gtk.Table table1;
		private Gtk.ComboBox cbFoodGroup;
		private Gtk.HBox hbox1;
		/// <summary>
		/// Spin buttons for the two day counts; each is packed beside a "days" label inside its own
		/// HBox, and the HBox is what sits in the table.
		/// </summary>
		private Gtk.SpinButton sbShelfDays;
		private Gtk.Label label12;
		private Gtk.HBox hbox2;
		private Gtk.SpinButton sbOpenDays;
		private Gtk.Label label13;
		private Gtk.Label label1;
		private Gtk.Label label2;
		private Gtk.Label label3;
		private Gtk.Label label4;
		private Gtk.Label label5;
		private Gtk.Label label6;
		private Gtk.Label label7;
		private Gtk.Entry txtCommercialName;
		private Gtk.Entry txtLongDescription;
		private Gtk.Entry txtManufacturer;
		private Gtk.Entry txtShortDescription;
		private Gtk.Label label8;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		/// <summary>
		/// Nutrient list, wrapped by GtkScrolledWindow so long lists scroll instead of growing the
		/// dialog.
		/// </summary>
		private Gtk.NodeView nutrientsView;
		/// <summary>
		/// The three action buttons; Build binds them to the Reject, Cancel and Ok responses.
		/// </summary>
		private Gtk.Button btnDelete;
		private Gtk.Button buttonCancel;
		private Gtk.Button buttonOk;

		/// <summary>
		/// Each call creates a fresh set of widgets and packs them into VBox and ActionArea on top
		/// of whatever is already there.
		/// </summary>
		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			this.Name = "Cyvatix.Activities.Ingredients.IngredientDialog";
			// CenterOnParent only takes effect when the dialog has a transient parent; without
			// one, the window manager chooses the position.
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			
			// VBox is the dialog's built-in content area; a BorderWidth of 2 pads everything
			// inside it by 2 pixels.
			Gtk.VBox vbox = this.VBox;
			vbox.Name = "vBox";
			vbox.BorderWidth = 2;
			
			// Seven rows, two columns: labels sit in column 0 and editors in column 1. Rows are
			// full name 0, abbreviated 1, commercial 2, manufacturer 3, shelf life 4, expiration
			// after opening 5 and category 6. Moving a widget means changing both its label's
			// attach values and its editor's.
			this.table1 = new Gtk.Table (7, 2, false);
			this.table1.Name = "table1";
			// 6 pixels between rows and between the label and editor columns.
			this.table1.RowSpacing = 6;
			this.table1.ColumnSpacing = 6;
			
			// NewText creates a text model, but SetIngredient replaces it with categoryStore. Any
			// strings appended here through the text API would be lost.
			this.cbFoodGroup = Gtk.ComboBox.NewText ();
			// TooltipMarkup is parsed as Pango markup, so a literal & or < in any tooltip text
			// here would have to be escaped.
			this.cbFoodGroup.TooltipMarkup = "The group of food this ingredient belongs to";
			this.cbFoodGroup.Name = "cbFoodGroup";
			this.table1.Add (this.cbFoodGroup);
			// Table children are positioned through the child wrapper after Add. Attach values not
			// set stay at the defaults, row 0 and column 0, which is why the full-name label
			// carries no attach lines.
			Gtk.Table.TableChild foodGroupChild = (Gtk.Table.TableChild) this.table1 [this.cbFoodGroup];
			// TopAttach 6 to BottomAttach 7 spans exactly one row, the last of the seven;
			// LeftAttach 1 to RightAttach 2 puts it in the editor column.
			foodGroupChild.TopAttach = 6;
			foodGroupChild.BottomAttach = 7;
			foodGroupChild.LeftAttach = 1;
			foodGroupChild.RightAttach = 2;
			// Fill without Expand makes the combo fill whatever width column 1 gets without asking
			// for more. Column 1 still widens with the dialog because txtLongDescription, hbox1
			// and hbox2 leave XOptions at the Expand|Fill default.
			foodGroupChild.XOptions = Gtk.AttachOptions.Fill;
			foodGroupChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			
			// Days are limited to 0 through 3650 (about ten years). SaveIngredient reads
			// ValueAsInt, so only whole days are stored. A value of 0 is also the "unset" case on
			// both fields.
			this.sbShelfDays = new Gtk.SpinButton (0, 3650, 1);
			this.sbShelfDays.TooltipMarkup = "How long this ingredient lasts while unopened";
			this.sbShelfDays.CanFocus = true;
			this.sbShelfDays.Name = "sbShelfDays";
			// The step of 1 comes from the constructor; Page Up and Page Down move by 10 days, so
			// 30 becomes 40.
			this.sbShelfDays.Adjustment.PageIncrement = 10;
			this.sbShelfDays.ClimbRate = 1;
			// Numeric rejects non-digit characters typed into the field.
			this.sbShelfDays.Numeric = true;
			this.hbox1.Add (this.sbShelfDays);
			Gtk.Box.BoxChild shelfDaysChild = (Gtk.Box.BoxChild) this.hbox1 [this.sbShelfDays];
			// Position 0 puts the number before its "days" label at position 1. With Expand and
			// Fill off, both keep their natural width and any spare space stays to the right.
			shelfDaysChild.Position = 0;
			shelfDaysChild.Expand = false;
			shelfDaysChild.Fill = false;
			
			this.label12 = new Gtk.Label ();
			this.label12.Name = "label12";
			// Catalog.GetString returns a translation when one exists and otherwise the string
			// itself, so this text also serves as the translation key.
			this.label12.LabelProp = Mono.Unix.Catalog.GetString ("days");
			this.hbox1.Add (this.label12);
			Gtk.Box.BoxChild shelfDaysLabelChild = (Gtk.Box.BoxChild) this.hbox1 [this.label12];
			shelfDaysLabelChild.Position = 1;
			shelfDaysLabelChild.Expand = false;
			shelfDaysLabelChild.Fill = false;
			
			this.table1.Add (this.hbox1);
			Gtk.Table.TableChild shelfBoxChild = (Gtk.Table.TableChild) this.table1 [this.hbox1];
			shelfBoxChild.TopAttach = 4;
			shelfBoxChild.BottomAttach = 5;
			shelfBoxChild.LeftAttach = 1;
			shelfBoxChild.RightAttach = 2;
			// XOptions is not set, so the box keeps the Expand|Fill default and takes the full
			// editor-column width; its children keep their natural width.
			shelfBoxChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.hbox2 = new Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			
			// Same 0 to 3650 day range. Here 0 is saved as TimeSpan.MaxValue, meaning no expiry
			// after opening.
			this.sbOpenDays = new Gtk.SpinButton (0, 3650, 1);
			this.sbOpenDays.TooltipMarkup = "When this ingredient expires after it has been opened";
			this.sbOpenDays.CanFocus = true;
			this.sbOpenDays.Name = "sbOpenDays";
			this.sbOpenDays.Adjustment.PageIncrement = 10;
			this.sbOpenDays.ClimbRate = 1;
			this.sbOpenDays.Numeric = true;
			this.hbox2.Add (this.sbOpenDays);
			Gtk.Box.BoxChild openDaysChild = (Gtk.Box.BoxChild) this.hbox2 [this.sbOpenDays];
			openDaysChild.Position = 0;
			openDaysChild.Expand = false;
			openDaysChild.Fill = false;
			
			this.label13 = new Gtk.Label ();
			this.label13.Name = "label13";
			this.label13.LabelProp = Mono.Unix.Catalog.GetString ("days");
			this.hbox2.Add (this.label13);
			Gtk.Box.BoxChild openDaysLabelChild = (Gtk.Box.BoxChild) this.hbox2 [this.label13];
			openDaysLabelChild.Position = 1;
			openDaysLabelChild.Expand = false;
			openDaysLabelChild.Fill = false;
			
			this.table1.Add (this.hbox2);
			Gtk.Table.TableChild openBoxChild = (Gtk.Table.TableChild) this.table1 [this.hbox2];
			openBoxChild.TopAttach = 5;
			openBoxChild.BottomAttach = 6;
			openBoxChild.LeftAttach = 1;
			openBoxChild.RightAttach = 2;
			// Row 5, column 1, directly across from the expiration label in column 0.
			openBoxChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label1 = new Gtk.Label ();
			this.label1.Name = "label1";
			this.label1.Xalign = 0F;
			// UseMarkup must stay true or the <b> tags show as literal text. The same applies to
			// the other bold labels.
			this.label1.LabelProp = Mono.Unix.Catalog.GetString ("<b>Full name:</b>");
			this.label1.UseMarkup = true;
			this.table1.Add (this.label1);
			Gtk.Table.TableChild fullNameLabelChild = (Gtk.Table.TableChild) this.table1 [this.label1];
			fullNameLabelChild.XOptions = Gtk.AttachOptions.Fill;
			fullNameLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.Xalign = 0F;
			// Only TopAttach and BottomAttach are set, so LeftAttach 0 and RightAttach 1 from the
			// defaults keep every label in column 0.
			this.label2.LabelProp = Mono.Unix.Catalog.GetString ("<b>Abbreviated name:</b>");
			this.label2.UseMarkup = true;
			this.table1.Add (this.label2);
			Gtk.Table.TableChild shortNameLabelChild = (Gtk.Table.TableChild) this.table1 [this.label2];
			shortNameLabelChild.TopAttach = 1;
			shortNameLabelChild.BottomAttach = 2;
			shortNameLabelChild.XOptions = Gtk.AttachOptions.Fill;
			shortNameLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label3 = new Gtk.Label ();
			this.label3.Name = "label3";
			this.label3.Xalign = 0F;
			this.label3.LabelProp = Mono.Unix.Catalog.GetString ("<b>Commercial name:</b>");
			this.label3.UseMarkup = true;
			this.table1.Add (this.label3);
			Gtk.Table.TableChild commercialNameLabelChild = (Gtk.Table.TableChild) this.table1 [this.label3];
			commercialNameLabelChild.TopAttach = 2;
			commercialNameLabelChild.BottomAttach = 3;
			commercialNameLabelChild.XOptions = Gtk.AttachOptions.Fill;
			commercialNameLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label4 = new Gtk.Label ();
			this.label4.Name = "label4";
			this.label4.Xalign = 0F;
			this.label4.LabelProp = Mono.Unix.Catalog.GetString ("<b>Manufacturer:</b>");
			this.label4.UseMarkup = true;
			this.table1.Add (this.label4);
			Gtk.Table.TableChild manufacturerLabelChild = (Gtk.Table.TableChild) this.table1 [this.label4];
			manufacturerLabelChild.TopAttach = 3;
			manufacturerLabelChild.BottomAttach = 4;
			manufacturerLabelChild.XOptions = Gtk.AttachOptions.Fill;
			manufacturerLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label5 = new Gtk.Label ();
			this.label5.Name = "label5";
			this.label5.Xalign = 0F;
			this.label5.LabelProp = Mono.Unix.Catalog.GetString ("<b>Shelf life:</b>");
			this.label5.UseMarkup = true;
			this.table1.Add (this.label5);
			Gtk.Table.TableChild shelfLifeLabelChild = (Gtk.Table.TableChild) this.table1 [this.label5];
			shelfLifeLabelChild.TopAttach = 4;
			shelfLifeLabelChild.BottomAttach = 5;
			shelfLifeLabelChild.XOptions = Gtk.AttachOptions.Fill;
			shelfLifeLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label6 = new Gtk.Label ();
			this.label6.Name = "label6";
			this.label6.LabelProp = Mono.Unix.Catalog.GetString ("<b>Expiration after opening:</b>");
			this.label6.UseMarkup = true;
			this.table1.Add (this.label6);
			Gtk.Table.TableChild expirationLabelChild = (Gtk.Table.TableChild) this.table1 [this.label6];
			expirationLabelChild.TopAttach = 5;
			expirationLabelChild.BottomAttach = 6;
			expirationLabelChild.XOptions = Gtk.AttachOptions.Fill;
			expirationLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label7 = new Gtk.Label ();
			this.label7.Name = "label7";
			this.label7.Xalign = 0F;
			this.label7.LabelProp = Mono.Unix.Catalog.GetString ("<b>Category:</b>");
			this.label7.UseMarkup = true;
			this.table1.Add (this.label7);
			Gtk.Table.TableChild categoryLabelChild = (Gtk.Table.TableChild) this.table1 [this.label7];
			categoryLabelChild.TopAttach = 6;
			categoryLabelChild.BottomAttach = 7;
			categoryLabelChild.XOptions = Gtk.AttachOptions.Fill;
			categoryLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.txtCommercialName = new Gtk.Entry ();
			this.txtCommercialName.CanFocus = true;
			this.txtCommercialName.Name = "txtCommercialName";
			this.txtCommercialName.IsEditable = true;
			// InvisibleChar is used only when an entry's Visibility is turned off; Build never
			// turns it off.
			this.txtCommercialName.InvisibleChar = '•';
			this.table1.Add (this.txtCommercialName);
			Gtk.Table.TableChild commercialNameChild = (Gtk.Table.TableChild) this.table1 [this.txtCommercialName];
			commercialNameChild.TopAttach = 2;
			commercialNameChild.BottomAttach = 3;
			commercialNameChild.LeftAttach = 1;
			commercialNameChild.RightAttach = 2;
			commercialNameChild.XOptions = Gtk.AttachOptions.Fill;
			commercialNameChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.txtLongDescription = new Gtk.Entry ();
			// Of the four text entries, only this one has a tooltip.
			this.txtLongDescription.TooltipMarkup = "The name of the ingredient to be displayed";
			this.txtLongDescription.CanFocus = true;
			this.txtLongDescription.Name = "txtLongDescription";
			this.txtLongDescription.IsEditable = true;
			this.txtLongDescription.InvisibleChar = '•';
			this.table1.Add (this.txtLongDescription);
			Gtk.Table.TableChild longDescriptionChild = (Gtk.Table.TableChild) this.table1 [this.txtLongDescription];
			// No TopAttach is set, so the entry stays in row 0 beside the full-name label.
			longDescriptionChild.LeftAttach = 1;
			longDescriptionChild.RightAttach = 2;
			// XOptions is left at Expand|Fill, and this is one of the children that lets the
			// editor column absorb extra width.
			longDescriptionChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.txtManufacturer = new Gtk.Entry ();
			this.txtManufacturer.CanFocus = true;
			this.txtManufacturer.Name = "txtManufacturer";
			this.txtManufacturer.IsEditable = true;
			this.txtManufacturer.InvisibleChar = '•';
			this.table1.Add (this.txtManufacturer);
			Gtk.Table.TableChild manufacturerChild = (Gtk.Table.TableChild) this.table1 [this.txtManufacturer];
			manufacturerChild.TopAttach = 3;
			manufacturerChild.BottomAttach = 4;
			manufacturerChild.LeftAttach = 1;
			manufacturerChild.RightAttach = 2;
			manufacturerChild.XOptions = Gtk.AttachOptions.Fill;
			manufacturerChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.txtShortDescription = new Gtk.Entry ();
			this.txtShortDescription.CanFocus = true;
			this.txtShortDescription.Name = "txtShortDescription";
			this.txtShortDescription.IsEditable = true;
			this.txtShortDescription.InvisibleChar = '•';
			this.table1.Add (this.txtShortDescription);
			Gtk.Table.TableChild shortDescriptionChild = (Gtk.Table.TableChild) this.table1 [this.txtShortDescription];
			shortDescriptionChild.TopAttach = 1;
			shortDescriptionChild.BottomAttach = 2;
			shortDescriptionChild.LeftAttach = 1;
			shortDescriptionChild.RightAttach = 2;
			shortDescriptionChild.XOptions = Gtk.AttachOptions.Fill;
			shortDescriptionChild.YOptions = Gtk.AttachOptions.Fill;
			
			// Expand false keeps the form at its natural height so extra vertical space goes to
			// the nutrient list at position 2.
			vbox.Add (this.table1);
			Gtk.Box.BoxChild tableChild = (Gtk.Box.BoxChild) vbox [this.table1];
			tableChild.Position = 0;
			// Fill is left at its default; with Expand off, that has no visible effect.
			tableChild.Expand = false;
			
			this.label8 = new Gtk.Label ();
			this.label8.Name = "label8";
			this.label8.Xalign = 0F;
			// The caption has no markup, so UseMarkup is not needed here.
			this.label8.LabelProp = Mono.Unix.Catalog.GetString ("Nutritional details per 100g:");
			vbox.Add (this.label8);
			Gtk.Box.BoxChild nutrientsLabelChild = (Gtk.Box.BoxChild) vbox [this.label8];
			nutrientsLabelChild.Position = 1;
			// Expand and Fill off keep the caption at one line of height regardless of the window
			// size.
			nutrientsLabelChild.Expand = false;
			nutrientsLabelChild.Fill = false;
			
			this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			// ShadowType In draws a sunken frame around the list.
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			
			// HoverSelection moves the selection with the pointer, so the selected row is not
			// necessarily the one being edited. Edits locate their node by the event path instead.
			this.nutrientsView = new Gtk.NodeView (this.nutrientsStore);
			this.nutrientsView.CanFocus = true;
			this.nutrientsView.Name = "nutrientsView";
			this.nutrientsView.HoverSelection = true;
			// NodeView scrolls natively, so it is added directly to the scrolled window with no
			// Viewport in between.
			this.GtkScrolledWindow.Add (this.nutrientsView);
			
			vbox.Add (this.GtkScrolledWindow);
			Gtk.Box.BoxChild scrolledWindowChild = (Gtk.Box.BoxChild) vbox [this.GtkScrolledWindow];
			// Expand and Fill are left at their default of true, which makes this the only VBox
			// child that grows.
			scrolledWindowChild.Position = 2;
			
			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			// End layout packs the buttons against the right edge of the action area.
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
			
			this.btnDelete = new Gtk.Button ();
			this.btnDelete.TooltipMarkup = "Deletes this ingredient";
			this.btnDelete.CanFocus = true;
			this.btnDelete.Name = "btnDelete";
			// The underscore in the inner label's "_Delete" marks the mnemonic. The label has no
			// mnemonic widget set, so GTK activates the enclosing button on Alt+D.
			this.btnDelete.UseUnderline = true;
			// Alignment 0.5/0.5 with scale 0/0 keeps the icon and text centred at their natural
			// size inside the button.
			Gtk.Alignment deleteAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox deleteBox = new Gtk.HBox ();
			deleteBox.Spacing = 2;
			Gtk.Image deleteImage = new Gtk.Image ();
			// Loads the stock "gtk-delete" icon at menu size, 16 pixels.
			deleteImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-delete", Gtk.IconSize.Menu, 16);
			deleteBox.Add (deleteImage);
			Gtk.Label deleteLabel = new Gtk.Label ();
			deleteLabel.LabelProp = Mono.Unix.Catalog.GetString ("_Delete");
			deleteLabel.UseUnderline = true;
			deleteBox.Add (deleteLabel);
			deleteAlignment.Add (deleteBox);
			this.btnDelete.Add (deleteAlignment);
			// Reject is the response that callers must treat as delete; Cancel and Ok map to
			// discard and save. Changing these response types changes what the caller does with
			// the ingredient.
			this.AddActionWidget (this.btnDelete, Gtk.ResponseType.Reject);
			Gtk.ButtonBox.ButtonBoxChild deleteChild = (Gtk.ButtonBox.ButtonBoxChild) actionArea [this.btnDelete];
			deleteChild.Expand = false;
			deleteChild.Fill = false;
			
			this.buttonCancel = new Gtk.Button ();
			this.buttonCancel.TooltipMarkup = "Cancel any changes made to this ingredient";
			// CanDefault lets this button become the default, but Build never calls GrabDefault,
			// so no button is the default after Build. Delete does not set CanDefault.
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
			cancelLabel.LabelProp = Mono.Unix.Catalog.GetString ("_Cancel");
			cancelLabel.UseUnderline = true;
			cancelBox.Add (cancelLabel);
			cancelAlignment.Add (cancelBox);
			this.buttonCancel.Add (cancelAlignment);
			// Position 1 places Cancel after Delete; Delete keeps the default first slot.
			this.AddActionWidget (this.buttonCancel, Gtk.ResponseType.Cancel);
			Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild) actionArea [this.buttonCancel];
			cancelChild.Position = 1;
			cancelChild.Expand = false;
			cancelChild.Fill = false;
			
			this.buttonOk = new Gtk.Button ();
			this.buttonOk.TooltipMarkup = "Saves changes made to this ingredient";
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseUnderline = true;
			Gtk.Alignment okAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox okBox = new Gtk.HBox ();
			okBox.Spacing = 2;
			Gtk.Image okImage = new Gtk.Image ();
			// The button shows the stock apply icon and reads "_Save", while its response is Ok.
			okImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-apply", Gtk.IconSize.Menu, 16);
			okBox.Add (okImage);
			Gtk.Label okLabel = new Gtk.Label ();
			okLabel.LabelProp = Mono.Unix.Catalog.GetString ("_Save");
			okLabel.UseUnderline = true;
			okBox.Add (okLabel);
			okAlignment.Add (okBox);
			this.buttonOk.Add (okAlignment);
			// Ok is the response that should lead the caller to SaveIngredient; the dialog itself
			// never saves on response.
			this.AddActionWidget (this.buttonOk, Gtk.ResponseType.Ok);
			Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild) actionArea [this.buttonOk];
			// With End layout, position 2 makes Save the rightmost button.
			okChild.Position = 2;
			okChild.Expand = false;
			okChild.Fill = false;
			
			// ShowAll on the child before Show makes every packed widget visible. Widgets added
			// later by SetIngredient, such as the nutrient columns, are shown through the view
			// they belong to.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			// The default size applies when the window is first shown. With the table not
			// expanding, any height beyond the form's natural size goes to the nutrient list.
			this.DefaultWidth = 426;
			this.DefaultHeight = 512;
			// Show maps the dialog at the end of Build, so it appears as soon as Build returns.
			this.Show ();
			// The handler is attached after Show, so activation events raised while building
			// cannot reach it.
			this.nutrientsView.RowActivated += new Gtk.RowActivatedHandler (this.OnNutrientsViewRowActivated);
		}
	}
}
