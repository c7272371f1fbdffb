/*
 * Builds the widget tree of the food-item editing dialog: a two-row table with the quantity spin
 * button and the ingredient name, then a change-ingredient button, an opened check box, an
 * expiration label and a calendar, stacked in a vertical box inside a horizontal box, with Cancel
 * and Save buttons in the action area. Every widget field is created only inside Build, so it must
 * run before any of them is used. Its last steps show the dialog and attach the button and
 * check-box handlers, so anything that sets widget values afterwards, such as the constructor, can
 * fire those handlers.
 */
namespace Cyvatix.Activities.Inventory
{
	public partial class EditFoodItemDialog
	{
		/// <summary>
		/// The widget fields are null until Build assigns them; the nesting is dialog VBox, then
		/// hbox1, then vbox1, then table1 and the controls below.
		/// </summary>
		private Gtk.HBox hbox1;
		private Gtk.VBox vbox1;
		private Gtk.Table table1;
		private Gtk.Label lbAmount1;
		private Gtk.Label lbIngre;
		private Gtk.Label lbIngredient;
		private Gtk.SpinButton spinAmount;
		private Gtk.Button bntIngre;
		private Gtk.CheckButton chOpen;
		private Gtk.Label lbExpiration;
		private Gtk.Calendar cal;
		private Gtk.Button buttonCancel;
		private Gtk.Button buttonOk;

		protected virtual void Build()
		{
			Stetic.Gui.Initialize(this);
			this.Name = "Cyvatix.Activities.Inventory.EditFoodItemDialog";
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;

			// The dialog's built-in content box receives hbox1, while the action area further down
			// holds the response buttons.
			Gtk.VBox dialogVBox = this.VBox;
			dialogVBox.Name = "dialog1_VBox";
			dialogVBox.BorderWidth = 2;

			this.hbox1 = new Gtk.HBox();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;

			this.vbox1 = new Gtk.VBox();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 6;

			// Two rows by two columns, not homogeneous: row 0 holds the quantity caption and spin
			// button, row 1 the ingredient caption and its value, with the captions in column 0.
			this.table1 = new Gtk.Table(2, 2, false);
			this.table1.Name = "table1";
			this.table1.RowSpacing = 6;
			this.table1.ColumnSpacing = 6;

			this.lbAmount1 = new Gtk.Label();
			this.lbAmount1.Name = "lbAmount1";
			this.lbAmount1.Xalign = 0F;
			// UseMarkup, set next, makes the <b> tags render as bold instead of showing as text,
			// and Catalog.GetString passes the string through gettext so it can be translated.
			this.lbAmount1.LabelProp = Mono.Unix.Catalog.GetString("<b>Quantity (g):</b>");
			this.lbAmount1.UseMarkup = true;
			// Table.Add attaches the label to the default cell, column 0 of row 0, so only the
			// fill options need changing here.
			this.table1.Add(this.lbAmount1);
			Gtk.Table.TableChild amountLabelChild = (Gtk.Table.TableChild)this.table1[this.lbAmount1];
			amountLabelChild.XOptions = Gtk.AttachOptions.Fill;
			amountLabelChild.YOptions = Gtk.AttachOptions.Fill;

			this.lbIngre = new Gtk.Label();
			this.lbIngre.Name = "lbIngre";
			this.lbIngre.Xalign = 0F;
			this.lbIngre.LabelProp = Mono.Unix.Catalog.GetString("<b>Ingredient:</b>");
			this.lbIngre.UseMarkup = true;
			this.table1.Add(this.lbIngre);
			Gtk.Table.TableChild ingreLabelChild = (Gtk.Table.TableChild)this.table1[this.lbIngre];
			// TopAttach 1 and BottomAttach 2 move this caption to row 1, and the column stays at
			// the default 0.
			ingreLabelChild.TopAttach = 1;
			ingreLabelChild.BottomAttach = 2;
			ingreLabelChild.XOptions = Gtk.AttachOptions.Fill;
			ingreLabelChild.YOptions = Gtk.AttachOptions.Fill;

			this.lbIngredient = new Gtk.Label();
			this.lbIngredient.TooltipMarkup = "The ingredient this grocery represents";
			this.lbIngredient.Name = "lbIngredient";
			this.lbIngredient.Xalign = 0F;
			// This is placeholder text that the constructor replaces with the ingredient's
			// LongDescription.
			this.lbIngredient.LabelProp = Mono.Unix.Catalog.GetString("ingredient");
			this.table1.Add(this.lbIngredient);
			Gtk.Table.TableChild ingredientChild = (Gtk.Table.TableChild)this.table1[this.lbIngredient];
			ingredientChild.TopAttach = 1;
			ingredientChild.BottomAttach = 2;
			ingredientChild.LeftAttach = 1;
			ingredientChild.RightAttach = 2;
			ingredientChild.XOptions = Gtk.AttachOptions.Fill;
			ingredientChild.YOptions = Gtk.AttachOptions.Fill;

			// The range is 1 to 100000 with a step of 50, so the arrows move by 50 grams, and
			// values outside the range are clamped; for example, an item with Quantity 0 shows as
			// 1 and is written back as 1 when Food is read.
			this.spinAmount = new Gtk.SpinButton(1, 100000, 50);
			this.spinAmount.TooltipMarkup = "The quantity currently in storage";
			this.spinAmount.CanFocus = true;
			this.spinAmount.Name = "spinAmount";
			this.spinAmount.Adjustment.PageIncrement = 50;
			// A spin button's page size is 0, so every value up to 100000 can be chosen.
			this.spinAmount.Adjustment.PageSize = 0;
			this.spinAmount.ClimbRate = 1;
			// Numeric makes the entry ignore non-numeric characters typed into it.
			this.spinAmount.Numeric = true;
			this.spinAmount.Value = 1;
			this.table1.Add(this.spinAmount);
			Gtk.Table.TableChild amountChild = (Gtk.Table.TableChild)this.table1[this.spinAmount];
			amountChild.LeftAttach = 1;
			amountChild.RightAttach = 2;
			amountChild.XOptions = Gtk.AttachOptions.Fill;
			amountChild.YOptions = Gtk.AttachOptions.Fill;

			// Box positions 0 to 4 fix the top-to-bottom order: table, change button, opened check
			// box, expiration label, calendar; Expand and Fill set to false keep each at its
			// natural height.
			this.vbox1.Add(this.table1);
			Gtk.Box.BoxChild tableChild = (Gtk.Box.BoxChild)this.vbox1[this.table1];
			tableChild.Position = 0;
			tableChild.Expand = false;
			tableChild.Fill = false;

			this.bntIngre = new Gtk.Button();
			this.bntIngre.TooltipMarkup = "Select another ingredient to represent this grocery";
			this.bntIngre.WidthRequest = 200;
			this.bntIngre.CanFocus = true;
			this.bntIngre.Name = "bntIngre";
			this.bntIngre.UseUnderline = true;
			this.bntIngre.Label = Mono.Unix.Catalog.GetString("Change ingredient");
			this.vbox1.Add(this.bntIngre);
			Gtk.Box.BoxChild ingreButtonChild = (Gtk.Box.BoxChild)this.vbox1[this.bntIngre];
			ingreButtonChild.Position = 1;
			ingreButtonChild.Expand = false;
			ingreButtonChild.Fill = false;

			this.chOpen = new Gtk.CheckButton();
			this.chOpen.TooltipMarkup = "Checked if this grocery has been opened";
			this.chOpen.CanFocus = true;
			this.chOpen.Name = "chOpen";
			this.chOpen.Label = Mono.Unix.Catalog.GetString("This has been opened");
			// The box starts checked without calling any handler, because Toggled is attached only
			// at the end of Build; the constructor later sets the item's real state.
			this.chOpen.Active = true;
			this.chOpen.DrawIndicator = true;
			this.chOpen.UseUnderline = true;
			this.vbox1.Add(this.chOpen);
			Gtk.Box.BoxChild openChild = (Gtk.Box.BoxChild)this.vbox1[this.chOpen];
			openChild.Position = 2;
			openChild.Expand = false;
			openChild.Fill = false;

			this.lbExpiration = new Gtk.Label();
			this.lbExpiration.Name = "lbExpiration";
			this.lbExpiration.Xalign = 0F;
			this.lbExpiration.LabelProp = Mono.Unix.Catalog.GetString("<b>Expiration Date:</b>");
			this.lbExpiration.UseMarkup = true;
			this.vbox1.Add(this.lbExpiration);
			Gtk.Box.BoxChild expirationChild = (Gtk.Box.BoxChild)this.vbox1[this.lbExpiration];
			expirationChild.Position = 3;
			expirationChild.Expand = false;
			expirationChild.Fill = false;

			this.cal = new Gtk.Calendar();
			this.cal.CanFocus = true;
			this.cal.Name = "cal";
			// Only the heading and the day names are shown, and week numbers are left out.
			this.cal.DisplayOptions = Gtk.CalendarDisplayOptions.ShowHeading | Gtk.CalendarDisplayOptions.ShowDayNames;
			this.vbox1.Add(this.cal);
			Gtk.Box.BoxChild calChild = (Gtk.Box.BoxChild)this.vbox1[this.cal];
			calChild.Position = 4;
			calChild.Expand = false;
			calChild.Fill = false;

			this.hbox1.Add(this.vbox1);
			Gtk.Box.BoxChild vboxChild = (Gtk.Box.BoxChild)this.hbox1[this.vbox1];
			vboxChild.Position = 0;
			vboxChild.Expand = false;
			vboxChild.Fill = false;

			dialogVBox.Add(this.hbox1);
			Gtk.Box.BoxChild hboxChild = (Gtk.Box.BoxChild)dialogVBox[this.hbox1];
			hboxChild.Position = 0;
			hboxChild.Expand = false;
			hboxChild.Fill = false;

			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			// The End layout packs the buttons at the right edge, with Cancel before Save because
			// Save is given Position 1.
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;

			this.buttonCancel = new Gtk.Button();
			this.buttonCancel.TooltipMarkup = "Cancel changes med to this grocery";
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseUnderline = true;
			// Alignment 0.5/0.5 with scale 0 centres the icon-and-label box inside the button
			// without stretching it.
			Gtk.Alignment cancelAlignment = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
			Gtk.HBox cancelBox = new Gtk.HBox();
			cancelBox.Spacing = 2;
			Gtk.Image cancelImage = new Gtk.Image();
			cancelImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-cancel", Gtk.IconSize.Menu, 16);
			cancelBox.Add(cancelImage);
			Gtk.Label cancelLabel = new Gtk.Label();
			cancelLabel.LabelProp = Mono.Unix.Catalog.GetString("Cancel");
			cancelLabel.UseUnderline = true;
			cancelBox.Add(cancelLabel);
			cancelAlignment.Add(cancelBox);
			this.buttonCancel.Add(cancelAlignment);
			// AddActionWidget packs the button into the action area and ties it to
			// ResponseType.Cancel, so clicking it ends Run with that value; the child lookup after
			// it works only because of this packing.
			this.AddActionWidget(this.buttonCancel, Gtk.ResponseType.Cancel);
			Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea[this.buttonCancel];
			cancelChild.Expand = false;
			cancelChild.Fill = false;

			this.buttonOk = new Gtk.Button();
			this.buttonOk.TooltipMarkup = "Save changes made to this grocery";
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseUnderline = true;
			Gtk.Alignment okAlignment = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
			Gtk.HBox okBox = new Gtk.HBox();
			okBox.Spacing = 2;
			Gtk.Image okImage = new Gtk.Image();
			okImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-apply", Gtk.IconSize.Menu, 16);
			okBox.Add(okImage);
			Gtk.Label okLabel = new Gtk.Label();
			okLabel.LabelProp = Mono.Unix.Catalog.GetString("Save");
			okLabel.UseUnderline = true;
			okBox.Add(okLabel);
			okAlignment.Add(okBox);
			this.buttonOk.Add(okAlignment);
			// Clicking Save makes Run return ResponseType.Ok.
			this.AddActionWidget(this.buttonOk, Gtk.ResponseType.Ok);
			Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea[this.buttonOk];
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;

			// ShowAll on the content child makes every widget built above visible before Show
			// displays the dialog itself.
			if (this.Child != null)
			{
				this.Child.ShowAll();
			}
			this.DefaultWidth = 282;
			this.DefaultHeight = 337;
			// Show runs inside Build, so the dialog is on screen before the constructor fills in
			// the item's values.
			this.Show();
			// The handlers are attached last, after chOpen.Active was set to true, so building the
			// dialog never calls OnChOpenToggled, but any later change to chOpen.Active does.
			this.bntIngre.Clicked += new System.EventHandler(this.OnBntIngreClicked);
			this.chOpen.Toggled += new System.EventHandler(this.OnChOpenToggled);
		}
	}
}
