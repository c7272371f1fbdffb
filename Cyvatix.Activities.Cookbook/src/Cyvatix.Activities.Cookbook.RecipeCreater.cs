/*
 * Builds the recipe creation form in code and connects its events to handlers in the other part of
 * the class. The form is a vertical stack: a bold heading, a two-column content row, a separator
 * and a row holding the Cancel and Save buttons. The left column stacks the title, the categories
 * and a scrolling directions editor. The right column holds a four-row grid for meal type,
 * difficulty, preparation time and servings, then the ingredient list with add and remove buttons,
 * and a picture chooser with a preview. Build must run before any widget field is used, because
 * each one stays null until Build assigns it.
 */
namespace Cyvatix.Activities.Cookbook
{
	public partial class RecipeCreater
	{
		/// <summary>
		/// Outermost container, with four children in order: the heading, the content row hbox2,
		/// the separator hseparator1 and the button row hbox4.
		/// </summary>
		private Gtk.VBox vbox2;
		private Gtk.Label lbWidgetTitle;
		/// <summary>
		/// Content row that splits into the left text column vbox3 and the right column
		/// bxIngredient; both keep the default Expand, so they share the spare width.
		/// </summary>
		private Gtk.HBox hbox2;
		private Gtk.VBox vbox3;
		private Gtk.Label label3;
		private Gtk.Entry entTitle;
		private Gtk.Label label4;
		private Gtk.Entry entCategories;
		private Gtk.Label label5;
		private Gtk.ScrolledWindow GtkScrolledWindow2;
		private Gtk.TextView tvDirections;
		private Gtk.VBox bxIngredient;
		/// <summary>
		/// Grid with column 0 for the bold captions and column 1 for the inputs; its rows from top
		/// to bottom are meal type, difficulty, preparation time and servings.
		/// </summary>
		private Gtk.Table table4;
		private Gtk.ComboBox cbxDifficulty;
		private Gtk.ComboBox cbxMealtype;
		/// <summary>
		/// Servings row, holding the spin button and then an empty label that takes up the spare
		/// width.
		/// </summary>
		private Gtk.HBox hbox1;
		private Gtk.SpinButton sbMultiplier;
		private Gtk.Label label13;
		/// <summary>
		/// Preparation time row, with three spin buttons, each followed by its unit label.
		/// </summary>
		private Gtk.HBox hbox7;
		private Gtk.SpinButton sbDays;
		private Gtk.Label label12;
		private Gtk.SpinButton sbHours;
		private Gtk.Label label11;
		private Gtk.SpinButton sbMinutes;
		private Gtk.Label label10;
		private Gtk.Label label1;
		private Gtk.Label label2;
		private Gtk.Label label8;
		private Gtk.Label label9;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		/// <summary>
		/// List of the ingredients added so far, shown over the ingredient node store.
		/// </summary>
		private Gtk.NodeView nvIngredients;
		private Gtk.HBox hbox3;
		private Gtk.Button btnAddIngredient;
		private Gtk.Button btnRemoveIngredient;
		private Gtk.HSeparator hseparator2;
		private Gtk.HBox hbox5;
		private Gtk.Label label6;
		/// <summary>
		/// Chooses the picture file; its FileSet event loads the file and shows a preview.
		/// </summary>
		private Gtk.FileChooserButton fcbPicture;
		private Gtk.Image imgRecipe;
		private Gtk.HSeparator hseparator1;
		/// <summary>
		/// Bottom row, holding an empty expanding label and then the Cancel and Save buttons.
		/// </summary>
		private Gtk.HBox hbox4;
		private Gtk.Label label7;
		private Gtk.Button btnCancel;
		private Gtk.Button btnSave;

		/// <summary>
		/// Creates each widget, sets its properties, adds it to its container and fixes its
		/// position and packing. It then shows the children, hides the widget itself and connects
		/// the event handlers last, so the initial property values set here do not run any handler.
		/// </summary>
		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			Stetic.BinContainer.Attach (this);
			this.Name = "Cyvatix.Activities.Cookbook.RecipeCreater";
			
			this.vbox2 = new Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			// BorderWidth 9 leaves a 9-pixel margin around the whole form, and Spacing 6 puts 6
			// pixels between its rows.
			this.vbox2.BorderWidth = 9;
			
			this.lbWidgetTitle = new Gtk.Label ();
			this.lbWidgetTitle.Name = "lbWidgetTitle";
			this.lbWidgetTitle.Xalign = 0F;
			// GetString looks up a translation of the text. Because UseMarkup is set on the next
			// line, the tags render as large bold text and are not shown literally.
			this.lbWidgetTitle.LabelProp = Mono.Unix.Catalog.GetString ("<big><b>Create Recipe</b></big>");
			this.lbWidgetTitle.UseMarkup = true;
			this.vbox2.Add (this.lbWidgetTitle);
			// Children added to a box get Expand and Fill on by default. The indexer returns the
			// packing record, which pins the heading at position 0 and keeps it at its natural
			// height.
			Gtk.Box.BoxChild titleChild = (Gtk.Box.BoxChild)this.vbox2 [this.lbWidgetTitle];
			titleChild.Position = 0;
			titleChild.Expand = false;
			titleChild.Fill = false;
			
			this.hbox2 = new Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			
			this.vbox3 = new Gtk.VBox ();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;
			
			this.label3 = new Gtk.Label ();
			this.label3.Name = "label3";
			this.label3.Xalign = 0F;
			this.label3.LabelProp = Mono.Unix.Catalog.GetString ("<b>Title:</b>");
			this.label3.UseMarkup = true;
			this.vbox3.Add (this.label3);
			Gtk.Box.BoxChild titleLabelChild = (Gtk.Box.BoxChild)this.vbox3 [this.label3];
			titleLabelChild.Position = 0;
			titleLabelChild.Expand = false;
			titleLabelChild.Fill = false;
			
			this.entTitle = new Gtk.Entry ();
			this.entTitle.CanFocus = true;
			this.entTitle.Name = "entTitle";
			this.entTitle.IsEditable = true;
			// This character is used only if the entry's text visibility is turned off.
			this.entTitle.InvisibleChar = '•';
			this.vbox3.Add (this.entTitle);
			Gtk.Box.BoxChild titleEntryChild = (Gtk.Box.BoxChild)this.vbox3 [this.entTitle];
			titleEntryChild.Position = 1;
			// Fill keeps its default, but with Expand off the entry keeps its natural height in
			// the vertical box.
			titleEntryChild.Expand = false;
			
			this.label4 = new Gtk.Label ();
			this.label4.Name = "label4";
			this.label4.Xalign = 0F;
			// Only the words inside the b tags are bold; the hint in parentheses stays plain.
			this.label4.LabelProp = Mono.Unix.Catalog.GetString ("<b>Categories</b> (Separate each category with a comma)<b>:</b>");
			this.label4.UseMarkup = true;
			this.vbox3.Add (this.label4);
			Gtk.Box.BoxChild categoriesLabelChild = (Gtk.Box.BoxChild)this.vbox3 [this.label4];
			categoriesLabelChild.Position = 2;
			categoriesLabelChild.Expand = false;
			categoriesLabelChild.Fill = false;
			
			this.entCategories = new Gtk.Entry ();
			this.entCategories.CanFocus = true;
			this.entCategories.Name = "entCategories";
			this.entCategories.IsEditable = true;
			this.entCategories.InvisibleChar = '•';
			this.vbox3.Add (this.entCategories);
			Gtk.Box.BoxChild categoriesEntryChild = (Gtk.Box.BoxChild)this.vbox3 [this.entCategories];
			categoriesEntryChild.Position = 3;
			categoriesEntryChild.Expand = false;
			categoriesEntryChild.Fill = false;
			
			this.label5 = new Gtk.Label ();
			this.label5.Name = "label5";
			this.label5.Xalign = 0F;
			this.label5.LabelProp = Mono.Unix.Catalog.GetString ("<b>Directions:</b>");
			this.label5.UseMarkup = true;
			this.vbox3.Add (this.label5);
			Gtk.Box.BoxChild directionsLabelChild = (Gtk.Box.BoxChild)this.vbox3 [this.label5];
			directionsLabelChild.Position = 4;
			directionsLabelChild.Expand = false;
			directionsLabelChild.Fill = false;
			
			this.GtkScrolledWindow2 = new Gtk.ScrolledWindow ();
			this.GtkScrolledWindow2.Name = "GtkScrolledWindow2";
			// ShadowType.In draws a sunken frame around the scrolled directions editor.
			this.GtkScrolledWindow2.ShadowType = Gtk.ShadowType.In;
			
			this.tvDirections = new Gtk.TextView ();
			this.tvDirections.TooltipMarkup = "Enter directions here. Each line represents a step";
			this.tvDirections.CanFocus = true;
			this.tvDirections.Name = "tvDirections";
			// WordChar wraps lines at word boundaries and breaks inside a word only when that word
			// alone is wider than the view, so lines wrap instead of widening the view.
			this.tvDirections.WrapMode = Gtk.WrapMode.WordChar;
			this.GtkScrolledWindow2.Add (this.tvDirections);
			this.vbox3.Add (this.GtkScrolledWindow2);
			Gtk.Box.BoxChild directionsScrollChild = (Gtk.Box.BoxChild)this.vbox3 [this.GtkScrolledWindow2];
			// This is the only child of vbox3 that still expands, so the directions editor takes
			// all the extra height of the left column.
			directionsScrollChild.Position = 5;
			this.hbox2.Add (this.vbox3);
			Gtk.Box.BoxChild leftColumnChild = (Gtk.Box.BoxChild)this.hbox2 [this.vbox3];
			// Expand and Fill keep their defaults, so the left column shares the spare width with
			// the right column.
			leftColumnChild.Position = 0;
			
			this.bxIngredient = new Gtk.VBox ();
			this.bxIngredient.Name = "bxIngredient";
			this.bxIngredient.Spacing = 6;
			
			// The arguments are 4 rows, 2 columns and homogeneous false, so each row and column is
			// sized to its content instead of being made equal.
			this.table4 = new Gtk.Table (4, 2, false);
			this.table4.Name = "table4";
			this.table4.RowSpacing = 6;
			this.table4.ColumnSpacing = 6;
			
			// NewText creates a combo box of plain strings. AppendText fills it in order, giving
			// the indices 0 Easy, 1 Medium, 2 Hard and 3 Unknown.
			this.cbxDifficulty = Gtk.ComboBox.NewText ();
			this.cbxDifficulty.AppendText (Mono.Unix.Catalog.GetString ("Easy"));
			this.cbxDifficulty.AppendText (Mono.Unix.Catalog.GetString ("Medium"));
			this.cbxDifficulty.AppendText (Mono.Unix.Catalog.GetString ("Hard"));
			this.cbxDifficulty.AppendText (Mono.Unix.Catalog.GetString ("Unknown"));
			this.cbxDifficulty.Name = "cbxDifficulty";
			// Active is a zero-based index, so 3 preselects the fourth entry, Unknown.
			this.cbxDifficulty.Active = 3;
			this.table4.Add (this.cbxDifficulty);
			Gtk.Table.TableChild difficultyChild = (Gtk.Table.TableChild)this.table4 [this.cbxDifficulty];
			// The attach values are grid lines: top 1, bottom 2, left 1 and right 2 place the
			// combo in row 1, column 1.
			difficultyChild.TopAttach = 1;
			difficultyChild.BottomAttach = 2;
			difficultyChild.LeftAttach = 1;
			difficultyChild.RightAttach = 2;
			// Fill without Expand lets the widget fill its cell, but the cell gets no extra space
			// when the table grows.
			difficultyChild.XOptions = Gtk.AttachOptions.Fill;
			difficultyChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.cbxMealtype = Gtk.ComboBox.NewText ();
			this.cbxMealtype.AppendText (Mono.Unix.Catalog.GetString ("Breakfast"));
			this.cbxMealtype.AppendText (Mono.Unix.Catalog.GetString ("Lunch"));
			this.cbxMealtype.AppendText (Mono.Unix.Catalog.GetString ("Dinner"));
			this.cbxMealtype.AppendText (Mono.Unix.Catalog.GetString ("Other"));
			this.cbxMealtype.Name = "cbxMealtype";
			// By the same zero-based index rule, 3 preselects Other.
			this.cbxMealtype.Active = 3;
			this.table4.Add (this.cbxMealtype);
			Gtk.Table.TableChild mealtypeChild = (Gtk.Table.TableChild)this.table4 [this.cbxMealtype];
			// TopAttach and BottomAttach keep their defaults of 0 and 1, so the meal type combo
			// sits in row 0, column 1.
			mealtypeChild.LeftAttach = 1;
			mealtypeChild.RightAttach = 2;
			mealtypeChild.XOptions = Gtk.AttachOptions.Fill;
			mealtypeChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			
			// The arguments are minimum, maximum and step, so servings range from 1 to 100 in
			// steps of 1.
			this.sbMultiplier = new Gtk.SpinButton (1, 100, 1);
			this.sbMultiplier.TooltipMarkup = "Change the number of servings for this recipe temporarily. ";
			this.sbMultiplier.CanFocus = true;
			this.sbMultiplier.Name = "sbMultiplier";
			// PageIncrement 10 makes a page step move the value by ten, for example from 1 to 11.
			this.sbMultiplier.Adjustment.PageIncrement = 10;
			this.sbMultiplier.ClimbRate = 1;
			// Numeric refuses keystrokes that are not digits in the spin button's text.
			this.sbMultiplier.Numeric = true;
			this.sbMultiplier.Value = 1;
			this.hbox1.Add (this.sbMultiplier);
			Gtk.Box.BoxChild multiplierChild = (Gtk.Box.BoxChild)this.hbox1 [this.sbMultiplier];
			multiplierChild.Position = 0;
			multiplierChild.Expand = false;
			multiplierChild.Fill = false;
			
			this.label13 = new Gtk.Label ();
			this.label13.Name = "label13";
			this.hbox1.Add (this.label13);
			// The empty label keeps the default Expand and takes the spare width of the row, which
			// holds the spin button at its natural width on the left.
			Gtk.Box.BoxChild servingsSpacerChild = (Gtk.Box.BoxChild)this.hbox1 [this.label13];
			servingsSpacerChild.Position = 1;
			this.table4.Add (this.hbox1);
			Gtk.Table.TableChild servingsRowChild = (Gtk.Table.TableChild)this.table4 [this.hbox1];
			servingsRowChild.TopAttach = 3;
			servingsRowChild.BottomAttach = 4;
			servingsRowChild.LeftAttach = 1;
			servingsRowChild.RightAttach = 2;
			servingsRowChild.XOptions = Gtk.AttachOptions.Fill;
			servingsRowChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.hbox7 = new Gtk.HBox ();
			this.hbox7.Name = "hbox7";
			this.hbox7.Spacing = 6;
			
			// Days, hours and minutes each range from 0 to 100 in steps of 1. No Value is set, so
			// each starts at its lower bound of 0.
			this.sbDays = new Gtk.SpinButton (0, 100, 1);
			this.sbDays.CanFocus = true;
			this.sbDays.Name = "sbDays";
			this.sbDays.Adjustment.PageIncrement = 10;
			this.sbDays.ClimbRate = 1;
			this.sbDays.Numeric = true;
			this.hbox7.Add (this.sbDays);
			Gtk.Box.BoxChild daysChild = (Gtk.Box.BoxChild)this.hbox7 [this.sbDays];
			daysChild.Position = 0;
			daysChild.Expand = false;
			daysChild.Fill = false;
			
			this.label12 = new Gtk.Label ();
			this.label12.Name = "label12";
			this.label12.LabelProp = Mono.Unix.Catalog.GetString ("days,");
			this.hbox7.Add (this.label12);
			Gtk.Box.BoxChild daysLabelChild = (Gtk.Box.BoxChild)this.hbox7 [this.label12];
			daysLabelChild.Position = 1;
			daysLabelChild.Expand = false;
			daysLabelChild.Fill = false;
			
			this.sbHours = new Gtk.SpinButton (0, 100, 1);
			this.sbHours.CanFocus = true;
			this.sbHours.Name = "sbHours";
			this.sbHours.Adjustment.PageIncrement = 10;
			this.sbHours.ClimbRate = 1;
			this.sbHours.Numeric = true;
			this.hbox7.Add (this.sbHours);
			Gtk.Box.BoxChild hoursChild = (Gtk.Box.BoxChild)this.hbox7 [this.sbHours];
			hoursChild.Position = 2;
			hoursChild.Expand = false;
			hoursChild.Fill = false;
			
			this.label11 = new Gtk.Label ();
			this.label11.Name = "label11";
			this.label11.LabelProp = Mono.Unix.Catalog.GetString ("hours,");
			this.hbox7.Add (this.label11);
			Gtk.Box.BoxChild hoursLabelChild = (Gtk.Box.BoxChild)this.hbox7 [this.label11];
			hoursLabelChild.Position = 3;
			hoursLabelChild.Expand = false;
			hoursLabelChild.Fill = false;
			
			this.sbMinutes = new Gtk.SpinButton (0, 100, 1);
			this.sbMinutes.CanFocus = true;
			this.sbMinutes.Name = "sbMinutes";
			this.sbMinutes.Adjustment.PageIncrement = 10;
			this.sbMinutes.ClimbRate = 1;
			this.sbMinutes.Numeric = true;
			this.hbox7.Add (this.sbMinutes);
			Gtk.Box.BoxChild minutesChild = (Gtk.Box.BoxChild)this.hbox7 [this.sbMinutes];
			minutesChild.Position = 4;
			minutesChild.Expand = false;
			minutesChild.Fill = false;
			
			this.label10 = new Gtk.Label ();
			this.label10.Name = "label10";
			this.label10.Xalign = 0F;
			this.label10.LabelProp = Mono.Unix.Catalog.GetString ("minutes");
			this.hbox7.Add (this.label10);
			Gtk.Box.BoxChild minutesLabelChild = (Gtk.Box.BoxChild)this.hbox7 [this.label10];
			minutesLabelChild.Position = 5;
			minutesLabelChild.Expand = false;
			minutesLabelChild.Fill = false;
			this.table4.Add (this.hbox7);
			Gtk.Table.TableChild timeRowChild = (Gtk.Table.TableChild)this.table4 [this.hbox7];
			timeRowChild.TopAttach = 2;
			timeRowChild.BottomAttach = 3;
			timeRowChild.LeftAttach = 1;
			timeRowChild.RightAttach = 2;
			timeRowChild.XOptions = Gtk.AttachOptions.Fill;
			timeRowChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label1 = new Gtk.Label ();
			this.label1.Name = "label1";
			this.label1.Xalign = 0F;
			this.label1.LabelProp = Mono.Unix.Catalog.GetString ("<b>Preparation time:</b>");
			this.label1.UseMarkup = true;
			this.table4.Add (this.label1);
			// The column attach values keep their defaults of 0 and 1, so each caption sits in the
			// left column of its row.
			Gtk.Table.TableChild timeLabelChild = (Gtk.Table.TableChild)this.table4 [this.label1];
			timeLabelChild.TopAttach = 2;
			timeLabelChild.BottomAttach = 3;
			timeLabelChild.XOptions = Gtk.AttachOptions.Fill;
			timeLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.Xalign = 0F;
			this.label2.LabelProp = Mono.Unix.Catalog.GetString ("<b>Meal type:</b>");
			this.label2.UseMarkup = true;
			this.table4.Add (this.label2);
			Gtk.Table.TableChild mealtypeLabelChild = (Gtk.Table.TableChild)this.table4 [this.label2];
			// Neither attach value is set here, so the meal type caption takes the default cell,
			// row 0, column 0.
			mealtypeLabelChild.XOptions = Gtk.AttachOptions.Fill;
			mealtypeLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label8 = new Gtk.Label ();
			this.label8.Name = "label8";
			// This label sets no Xalign, so it keeps the label's default centring. The other
			// captions set Xalign to 0 to align left.
			this.label8.LabelProp = Mono.Unix.Catalog.GetString ("<b>Number of servings:</b>");
			this.label8.UseMarkup = true;
			this.table4.Add (this.label8);
			Gtk.Table.TableChild servingsLabelChild = (Gtk.Table.TableChild)this.table4 [this.label8];
			servingsLabelChild.TopAttach = 3;
			servingsLabelChild.BottomAttach = 4;
			servingsLabelChild.XOptions = Gtk.AttachOptions.Fill;
			servingsLabelChild.YOptions = Gtk.AttachOptions.Fill;
			
			this.label9 = new Gtk.Label ();
			this.label9.Name = "label9";
			this.label9.Xalign = 0F;
			this.label9.LabelProp = Mono.Unix.Catalog.GetString ("<b>Difficulty:</b>");
			this.label9.UseMarkup = true;
			this.table4.Add (this.label9);
			Gtk.Table.TableChild difficultyLabelChild = (Gtk.Table.TableChild)this.table4 [this.label9];
			difficultyLabelChild.TopAttach = 1;
			difficultyLabelChild.BottomAttach = 2;
			difficultyLabelChild.XOptions = Gtk.AttachOptions.Fill;
			difficultyLabelChild.YOptions = Gtk.AttachOptions.Fill;
			this.bxIngredient.Add (this.table4);
			// The grid sits at position 0 of the right column at its natural height, so the
			// ingredient list below it gets the spare space.
			Gtk.Box.BoxChild tableChild = (Gtk.Box.BoxChild)this.bxIngredient [this.table4];
			tableChild.Position = 0;
			tableChild.Expand = false;
			tableChild.Fill = false;
			
			this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			
			// The view is created over ingredientStorage, a field set by an initialiser in the
			// other part of the class. Field initialisers run before the constructor body calls
			// Build, so the store already exists at this point.
			this.nvIngredients = new Gtk.NodeView (this.ingredientStorage);
			this.nvIngredients.CanFocus = true;
			this.nvIngredients.Name = "nvIngredients";
			this.GtkScrolledWindow.Add (this.nvIngredients);
			this.bxIngredient.Add (this.GtkScrolledWindow);
			Gtk.Box.BoxChild ingredientsScrollChild = (Gtk.Box.BoxChild)this.bxIngredient [this.GtkScrolledWindow];
			// This is the only child of the right column that keeps the default Expand, so the
			// ingredient list takes all of that column's extra height.
			ingredientsScrollChild.Position = 1;
			
			this.hbox3 = new Gtk.HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;
			
			this.btnAddIngredient = new Gtk.Button ();
			this.btnAddIngredient.TooltipMarkup = "Add an ingredient to this recipe";
			this.btnAddIngredient.CanFocus = true;
			this.btnAddIngredient.Name = "btnAddIngredient";
			this.btnAddIngredient.UseUnderline = true;
			// An alignment of 0.5, 0.5 with scale 0 centres the icon-and-label box at its natural
			// size inside the button.
			Gtk.Alignment addAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox addBox = new Gtk.HBox ();
			addBox.Spacing = 2;
			Gtk.Image addImage = new Gtk.Image ();
			// Loads the stock add icon at menu size, 16 pixels.
			addImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-add", Gtk.IconSize.Menu, 16);
			addBox.Add (addImage);
			Gtk.Label addLabel = new Gtk.Label ();
			// The underscore before A makes A the label's mnemonic character, shown underlined
			// because UseUnderline is set.
			addLabel.LabelProp = Mono.Unix.Catalog.GetString ("_Add ingredient");
			addLabel.UseUnderline = true;
			addBox.Add (addLabel);
			addAlignment.Add (addBox);
			this.btnAddIngredient.Add (addAlignment);
			this.hbox3.Add (this.btnAddIngredient);
			Gtk.Box.BoxChild addButtonChild = (Gtk.Box.BoxChild)this.hbox3 [this.btnAddIngredient];
			// Both ingredient buttons keep the default Expand, so they share the spare width of
			// their row.
			addButtonChild.Position = 0;
			
			this.btnRemoveIngredient = new Gtk.Button ();
			this.btnRemoveIngredient.TooltipMarkup = "Remove the selected ingredient from this recipe";
			this.btnRemoveIngredient.CanFocus = true;
			this.btnRemoveIngredient.Name = "btnRemoveIngredient";
			this.btnRemoveIngredient.UseUnderline = true;
			Gtk.Alignment removeAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox removeBox = new Gtk.HBox ();
			removeBox.Spacing = 2;
			Gtk.Image removeImage = new Gtk.Image ();
			removeImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-remove", Gtk.IconSize.Menu, 16);
			removeBox.Add (removeImage);
			Gtk.Label removeLabel = new Gtk.Label ();
			removeLabel.LabelProp = Mono.Unix.Catalog.GetString ("_Remove ingredient");
			removeLabel.UseUnderline = true;
			removeBox.Add (removeLabel);
			removeAlignment.Add (removeBox);
			this.btnRemoveIngredient.Add (removeAlignment);
			this.hbox3.Add (this.btnRemoveIngredient);
			Gtk.Box.BoxChild removeButtonChild = (Gtk.Box.BoxChild)this.hbox3 [this.btnRemoveIngredient];
			removeButtonChild.Position = 1;
			this.bxIngredient.Add (this.hbox3);
			Gtk.Box.BoxChild ingredientButtonsChild = (Gtk.Box.BoxChild)this.bxIngredient [this.hbox3];
			ingredientButtonsChild.Position = 2;
			ingredientButtonsChild.Expand = false;
			ingredientButtonsChild.Fill = false;
			
			this.hseparator2 = new Gtk.HSeparator ();
			this.hseparator2.Name = "hseparator2";
			this.bxIngredient.Add (this.hseparator2);
			Gtk.Box.BoxChild pictureSeparatorChild = (Gtk.Box.BoxChild)this.bxIngredient [this.hseparator2];
			pictureSeparatorChild.Position = 3;
			pictureSeparatorChild.Expand = false;
			pictureSeparatorChild.Fill = false;
			
			this.hbox5 = new Gtk.HBox ();
			this.hbox5.Name = "hbox5";
			this.hbox5.Spacing = 6;
			
			this.label6 = new Gtk.Label ();
			this.label6.Name = "label6";
			this.label6.LabelProp = Mono.Unix.Catalog.GetString ("<b>Choose picture:</b>");
			this.label6.UseMarkup = true;
			this.hbox5.Add (this.label6);
			Gtk.Box.BoxChild pictureLabelChild = (Gtk.Box.BoxChild)this.hbox5 [this.label6];
			pictureLabelChild.Position = 0;
			pictureLabelChild.Expand = false;
			pictureLabelChild.Fill = false;
			
			// The first argument is the title of the file dialog that the button opens, and Open
			// lets the user pick one existing file.
			this.fcbPicture = new Gtk.FileChooserButton (Mono.Unix.Catalog.GetString ("Vælg en fil"), Gtk.FileChooserAction.Open);
			this.fcbPicture.TooltipMarkup = "Add a picture to this recipe";
			this.fcbPicture.Name = "fcbPicture";
			this.hbox5.Add (this.fcbPicture);
			Gtk.Box.BoxChild pictureChooserChild = (Gtk.Box.BoxChild)this.hbox5 [this.fcbPicture];
			pictureChooserChild.Position = 1;
			this.bxIngredient.Add (this.hbox5);
			Gtk.Box.BoxChild pictureRowChild = (Gtk.Box.BoxChild)this.bxIngredient [this.hbox5];
			pictureRowChild.Position = 4;
			pictureRowChild.Expand = false;
			pictureRowChild.Fill = false;
			
			this.imgRecipe = new Gtk.Image ();
			this.imgRecipe.TooltipMarkup = "Picture of this recipe";
			this.imgRecipe.Name = "imgRecipe";
			this.bxIngredient.Add (this.imgRecipe);
			Gtk.Box.BoxChild pictureChild = (Gtk.Box.BoxChild)this.bxIngredient [this.imgRecipe];
			pictureChild.Position = 5;
			// With Expand and Fill off, the preview keeps the size of its pixbuf instead of
			// stretching.
			pictureChild.Expand = false;
			pictureChild.Fill = false;
			this.hbox2.Add (this.bxIngredient);
			Gtk.Box.BoxChild rightColumnChild = (Gtk.Box.BoxChild)this.hbox2 [this.bxIngredient];
			rightColumnChild.Position = 1;
			this.vbox2.Add (this.hbox2);
			Gtk.Box.BoxChild contentChild = (Gtk.Box.BoxChild)this.vbox2 [this.hbox2];
			contentChild.Position = 1;
			
			this.hseparator1 = new Gtk.HSeparator ();
			this.hseparator1.Name = "hseparator1";
			this.vbox2.Add (this.hseparator1);
			Gtk.Box.BoxChild buttonSeparatorChild = (Gtk.Box.BoxChild)this.vbox2 [this.hseparator1];
			buttonSeparatorChild.Position = 2;
			buttonSeparatorChild.Expand = false;
			buttonSeparatorChild.Fill = false;
			
			this.hbox4 = new Gtk.HBox ();
			this.hbox4.Name = "hbox4";
			this.hbox4.Spacing = 6;
			
			this.label7 = new Gtk.Label ();
			this.label7.Name = "label7";
			this.hbox4.Add (this.label7);
			// The empty label keeps the default Expand and takes the spare width, which pushes
			// Cancel and Save to the right edge.
			Gtk.Box.BoxChild buttonSpacerChild = (Gtk.Box.BoxChild)this.hbox4 [this.label7];
			buttonSpacerChild.Position = 0;
			
			this.btnCancel = new Gtk.Button ();
			this.btnCancel.TooltipMarkup = "Cancel creation";
			// Cancel and Save both request a width of 150, so the two buttons come out the same
			// width.
			this.btnCancel.WidthRequest = 150;
			this.btnCancel.CanFocus = true;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseUnderline = true;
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
			this.btnCancel.Add (cancelAlignment);
			this.hbox4.Add (this.btnCancel);
			Gtk.Box.BoxChild cancelButtonChild = (Gtk.Box.BoxChild)this.hbox4 [this.btnCancel];
			cancelButtonChild.Position = 1;
			cancelButtonChild.Expand = false;
			cancelButtonChild.Fill = false;
			
			this.btnSave = new Gtk.Button ();
			this.btnSave.TooltipMarkup = "Save this recipe";
			this.btnSave.WidthRequest = 150;
			this.btnSave.CanFocus = true;
			this.btnSave.Name = "btnSave";
			this.btnSave.UseUnderline = true;
			Gtk.Alignment saveAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox saveBox = new Gtk.HBox ();
			saveBox.Spacing = 2;
			Gtk.Image saveImage = new Gtk.Image ();
			saveImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-save", Gtk.IconSize.Menu, 16);
			saveBox.Add (saveImage);
			Gtk.Label saveLabel = new Gtk.Label ();
			saveLabel.LabelProp = Mono.Unix.Catalog.GetString ("_Save recipe");
			saveLabel.UseUnderline = true;
			saveBox.Add (saveLabel);
			saveAlignment.Add (saveBox);
			this.btnSave.Add (saveAlignment);
			this.hbox4.Add (this.btnSave);
			Gtk.Box.BoxChild saveButtonChild = (Gtk.Box.BoxChild)this.hbox4 [this.btnSave];
			saveButtonChild.Position = 2;
			saveButtonChild.Expand = false;
			saveButtonChild.Fill = false;
			this.vbox2.Add (this.hbox4);
			Gtk.Box.BoxChild buttonRowChild = (Gtk.Box.BoxChild)this.vbox2 [this.hbox4];
			buttonRowChild.Position = 3;
			buttonRowChild.Expand = false;
			buttonRowChild.Fill = false;
			this.Add (this.vbox2);
			// ShowAll makes the whole tree under this widget visible. Hide then hides the widget
			// itself, so the form stays unseen until its owner shows it.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			this.Hide ();
			// Both entries share one handler, so typing in either of them rechecks whether saving
			// is allowed.
			this.entTitle.Changed += new System.EventHandler (this.OnEntryChanged);
			this.entCategories.Changed += new System.EventHandler (this.OnEntryChanged);
			// Each key release in the directions editor rechecks the save button.
			this.tvDirections.KeyReleaseEvent += new Gtk.KeyReleaseEventHandler (this.OnTvDirectionsKeyReleaseEvent);
			this.btnAddIngredient.Clicked += new System.EventHandler (this.OnAddIngredient);
			this.btnRemoveIngredient.Clicked += new System.EventHandler (this.OnBtnRemoveIngredientClicked);
			// The picture is loaded when a file is chosen, whichever folder it lies in.
			this.fcbPicture.FileSet += new System.EventHandler (this.OnSelectPictureClick);
			// Cancel and Save each end in the owner popping this activity; Save does so only after
			// storing the recipe.
			this.btnCancel.Clicked += new System.EventHandler (this.OnCancelClick);
			this.btnSave.Clicked += new System.EventHandler (this.OnSaveClicked);
		}
	}
}
