/*
 * Builds the recipe editor's widget tree and connects its events. A vertical box stacks a bold
 * heading, a two-column area, a separator and a button row. The left column holds the title, the
 * categories and a scrolling directions view. The right column holds a four-row details table, the
 * ingredient list with add and remove buttons, a picture chooser and a preview. Build must run
 * before any field is touched, so the constructor calls it first and only then gives nvIngredients
 * its columns. SetRecipeDetails later fills these widgets from a recipe, CheckIfFilled reads them
 * to toggle btnSave, and SaveRecipe passes them to RecipeForm.Read.
 */
namespace Cyvatix.Activities.Cookbook
{
	public partial class RecipeEditor
	{
		/// <summary>
		/// Root child of the Bin. Build packs all of its descendants first and adds it last,
		/// through this.Add.
		/// </summary>
		private global::Gtk.VBox vbox2;
		private global::Gtk.Label lbWidgetTitle;
		private global::Gtk.HBox hbox2;
		private global::Gtk.VBox vbox3;
		private global::Gtk.Label label3;
		/// <summary>
		/// CheckIfFilled keeps Save disabled while this is empty, and both save handlers use its
		/// text as the name they look up.
		/// </summary>
		private global::Gtk.Entry entTitle;
		private global::Gtk.Label label4;
		/// <summary>
		/// SetRecipeDetails puts every category here except the first meal-type one, joined with a
		/// comma and a space. For example, the categories Soup and Vegetarian show as "Soup,
		/// Vegetarian".
		/// </summary>
		private global::Gtk.Entry entCategories;
		private global::Gtk.Label label5;
		private global::Gtk.ScrolledWindow GtkScrolledWindow2;
		/// <summary>
		/// SetRecipeDetails writes recipe.Directions here one per line, joined with a newline. An
		/// empty buffer keeps Save disabled.
		/// </summary>
		private global::Gtk.TextView tvDirections;
		private global::Gtk.VBox bxIngredient;
		private global::Gtk.Table table4;
		/// <summary>
		/// SetRecipeDetails selects an entry by casting recipe.Difficulty to int. The four entries
		/// appended in Build must therefore stay in the numeric order of those Difficulty values.
		/// </summary>
		private global::Gtk.ComboBox cbxDifficulty;
		/// <summary>
		/// SetRecipeDetails selects the entry at the index of the recipe's meal within
		/// RecipeForm.MealTypes. These four entries must therefore stay in that array's order.
		/// </summary>
		private global::Gtk.ComboBox cbxMealtype;
		private global::Gtk.HBox hbox1;
		/// <summary>
		/// Holds the servings. SetRecipeDetails sets it to recipe.Servings, and the 1 to 100 range
		/// holds the value inside those bounds, so 150 would show as 100.
		/// </summary>
		private global::Gtk.SpinButton sbMultiplier;
		private global::Gtk.Label label13;
		private global::Gtk.HBox hbox7;
		/// <summary>
		/// SetRecipeDetails fills this from recipe.PreparationTime.Days, and the hours and minutes
		/// buttons from Hours and Minutes. A time of 1 day, 2 hours and 30 minutes shows as 1, 2
		/// and 30.
		/// </summary>
		private global::Gtk.SpinButton sbDays;
		private global::Gtk.Label label12;
		private global::Gtk.SpinButton sbHours;
		private global::Gtk.Label label11;
		private global::Gtk.SpinButton sbMinutes;
		private global::Gtk.Label label10;
		private global::Gtk.Label label1;
		private global::Gtk.Label label2;
		private global::Gtk.Label label8;
		private global::Gtk.Label label9;
		private global::Gtk.ScrolledWindow GtkScrolledWindow;
		/// <summary>
		/// Shows the ingredient rows. The Remove button deletes whichever node is selected here,
		/// and Quantity cells are edited in place through the spin renderer set up in the
		/// constructor.
		/// </summary>
		private global::Gtk.NodeView nvIngredients;
		private global::Gtk.HBox hbox3;
		private global::Gtk.Button btnAddIngredient;
		private global::Gtk.Button btnRemoveIngredient;
		private global::Gtk.HSeparator hseparator2;
		private global::Gtk.HBox hbox5;
		private global::Gtk.Label label6;
		/// <summary>
		/// Its FileSet event loads the chosen file into byteArray and the preview. A file Pixbuf
		/// cannot read clears both.
		/// </summary>
		private global::Gtk.FileChooserButton fcbPicture;
		/// <summary>
		/// SetRecipeDetails also fills this from recipe.Picture, scaled to 100 by 100 the same way
		/// as a newly chosen file.
		/// </summary>
		private global::Gtk.Image imgRecipe;
		private global::Gtk.HSeparator hseparator1;
		private global::Gtk.HBox hbox4;
		private global::Gtk.Label label7;
		/// <summary>
		/// Leaves the editor through owner.PopActivity without writing anything into the recipe, so
		/// edits left in the widgets are dropped.
		/// </summary>
		private global::Gtk.Button btnCancel;
		/// <summary>
		/// CheckIfFilled does not touch this button. It stays clickable even while Save is disabled
		/// by an empty title, empty directions or no ingredients.
		/// </summary>
		private global::Gtk.Button btnNewSave;
		/// <summary>
		/// CheckIfFilled changes only this button's Sensitive flag. Nothing in Build disables it,
		/// so it stays clickable until SetParameters runs CheckIfFilled through SetRecipeDetails.
		/// </summary>
		private global::Gtk.Button btnSave;

		/// <summary>
		/// Called once, by the RecipeEditor constructor, before any other member touches the widget
		/// fields.
		/// </summary>
		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			global::Stetic.BinContainer.Attach (this);
			this.Name = "Cyvatix.Activities.Cookbook.RecipeEditor";
			// Reused for every box child. After each Add, the indexer returns that child's packing
			// record, and Position, Expand and Fill are set on it.
			global::Gtk.Box.BoxChild boxChild;
			// Reused the same way for table cells. Attach values left unset keep their defaults of
			// left 0, right 1, top 0 and bottom 1.
			global::Gtk.Table.TableChild tableChild;

			// Outer container
			this.vbox2 = new global::Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			// Six pixels separate the stacked parts, and a nine pixel border surrounds the whole
			// editor.
			this.vbox2.Spacing = 6;
			this.vbox2.BorderWidth = 9;

			this.lbWidgetTitle = new global::Gtk.Label ();
			this.lbWidgetTitle.Name = "lbWidgetTitle";
			this.lbWidgetTitle.Xalign = 0F;
			// The markup tags sit inside the translated string, so a translation has to keep them.
			// UseMarkup then makes Pango render the tags instead of showing them as text.
			this.lbWidgetTitle.LabelProp = global::Mono.Unix.Catalog.GetString ("<big><b>Edit Recipe</b></big>");
			this.lbWidgetTitle.UseMarkup = true;
			this.vbox2.Add (this.lbWidgetTitle);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox2 [this.lbWidgetTitle];
			boxChild.Position = 0;
			// With Expand and Fill off, the heading keeps its natural height, and extra window
			// height goes to hbox2 instead.
			boxChild.Expand = false;
			boxChild.Fill = false;

			// Both columns are added with default packing, so they expand and share spare width
			// equally.
			this.hbox2 = new global::Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;

			// Title, categories and directions
			this.vbox3 = new global::Gtk.VBox ();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;

			this.label3 = new global::Gtk.Label ();
			this.label3.Name = "label3";
			this.label3.Xalign = 0F;
			this.label3.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Title:</b>");
			this.label3.UseMarkup = true;
			this.vbox3.Add (this.label3);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox3 [this.label3];
			boxChild.Position = 0;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.entTitle = new global::Gtk.Entry ();
			this.entTitle.CanFocus = true;
			this.entTitle.Name = "entTitle";
			this.entTitle.IsEditable = true;
			this.entTitle.InvisibleChar = '•';
			this.vbox3.Add (this.entTitle);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox3 [this.entTitle];
			boxChild.Position = 1;
			boxChild.Expand = false;

			this.label4 = new global::Gtk.Label ();
			this.label4.Name = "label4";
			this.label4.Xalign = 0F;
			this.label4.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Categories</b> (Separate each category with a comma)<b>:</b>");
			this.label4.UseMarkup = true;
			this.vbox3.Add (this.label4);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox3 [this.label4];
			boxChild.Position = 2;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.entCategories = new global::Gtk.Entry ();
			this.entCategories.CanFocus = true;
			this.entCategories.Name = "entCategories";
			this.entCategories.IsEditable = true;
			this.entCategories.InvisibleChar = '•';
			this.vbox3.Add (this.entCategories);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox3 [this.entCategories];
			boxChild.Position = 3;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.label5 = new global::Gtk.Label ();
			this.label5.Name = "label5";
			this.label5.Xalign = 0F;
			this.label5.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Directions:</b>");
			this.label5.UseMarkup = true;
			this.vbox3.Add (this.label5);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox3 [this.label5];
			boxChild.Position = 4;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.GtkScrolledWindow2 = new global::Gtk.ScrolledWindow ();
			this.GtkScrolledWindow2.Name = "GtkScrolledWindow2";
			// The sunken shadow draws a frame around the directions view inside its scroll area.
			this.GtkScrolledWindow2.ShadowType = global::Gtk.ShadowType.In;
			this.tvDirections = new global::Gtk.TextView ();
			this.tvDirections.CanFocus = true;
			this.tvDirections.Name = "tvDirections";
			// WordChar wraps at word boundaries and breaks inside a word only when the word does
			// not fit on a line.
			this.tvDirections.WrapMode = global::Gtk.WrapMode.WordChar;
			this.GtkScrolledWindow2.Add (this.tvDirections);
			this.vbox3.Add (this.GtkScrolledWindow2);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox3 [this.GtkScrolledWindow2];
			// With default packing, the directions view is the only expanding child of vbox3, so
			// it takes all extra height in the left column.
			boxChild.Position = 5;

			this.hbox2.Add (this.vbox3);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox2 [this.vbox3];
			boxChild.Position = 0;

			// Details, ingredients and picture
			this.bxIngredient = new global::Gtk.VBox ();
			this.bxIngredient.Name = "bxIngredient";
			this.bxIngredient.Spacing = 6;

			// Four rows and two columns. Column 0 holds the labels and column 1 the controls. Row
			// 0 is meal type, row 1 difficulty, row 2 preparation time and row 3 servings.
			this.table4 = new global::Gtk.Table (4, 2, false);
			this.table4.Name = "table4";
			// Six pixels lie between rows and between the label column and the control column.
			this.table4.RowSpacing = 6;
			this.table4.ColumnSpacing = 6;

			// NewText builds a text-only combo box, which AppendText requires.
			this.cbxDifficulty = global::Gtk.ComboBox.NewText ();
			this.cbxDifficulty.AppendText (global::Mono.Unix.Catalog.GetString ("Easy"));
			this.cbxDifficulty.AppendText (global::Mono.Unix.Catalog.GetString ("Medium"));
			this.cbxDifficulty.AppendText (global::Mono.Unix.Catalog.GetString ("Hard"));
			this.cbxDifficulty.AppendText (global::Mono.Unix.Catalog.GetString ("Unknown"));
			this.cbxDifficulty.Name = "cbxDifficulty";
			// Index 3 is the fourth entry appended, Unknown. Active indices follow the AppendText
			// order, so reordering the entries changes what each index means.
			this.cbxDifficulty.Active = 3;
			this.table4.Add (this.cbxDifficulty);
			tableChild = (global::Gtk.Table.TableChild)this.table4 [this.cbxDifficulty];
			// TopAttach 1 and BottomAttach 2 put difficulty in the second row, under meal type.
			tableChild.TopAttach = 1;
			tableChild.BottomAttach = 2;
			tableChild.LeftAttach = 1;
			tableChild.RightAttach = 2;
			// Fill without Expand lets the control span its cell, but the table gives the column
			// no extra space.
			tableChild.XOptions = global::Gtk.AttachOptions.Fill;
			tableChild.YOptions = global::Gtk.AttachOptions.Fill;

			this.cbxMealtype = global::Gtk.ComboBox.NewText ();
			this.cbxMealtype.AppendText (global::Mono.Unix.Catalog.GetString ("Breakfast"));
			this.cbxMealtype.AppendText (global::Mono.Unix.Catalog.GetString ("Lunch"));
			this.cbxMealtype.AppendText (global::Mono.Unix.Catalog.GetString ("Dinner"));
			this.cbxMealtype.AppendText (global::Mono.Unix.Catalog.GetString ("Other"));
			this.cbxMealtype.Name = "cbxMealtype";
			// Index 3 selects Other, the last of the four entries appended above.
			this.cbxMealtype.Active = 3;
			this.table4.Add (this.cbxMealtype);
			// With no TopAttach or BottomAttach set, this occupies row 0 to 1, beside the Meal
			// type label.
			tableChild = (global::Gtk.Table.TableChild)this.table4 [this.cbxMealtype];
			tableChild.LeftAttach = 1;
			tableChild.RightAttach = 2;
			tableChild.XOptions = global::Gtk.AttachOptions.Fill;
			tableChild.YOptions = global::Gtk.AttachOptions.Fill;

			this.hbox1 = new global::Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;

			// Servings are limited to 1 through 100, with a step of 1.
			this.sbMultiplier = new global::Gtk.SpinButton (1, 100, 1);
			// The tooltip says the change is temporary.
			this.sbMultiplier.TooltipMarkup = "Change the number of servings for this recipe temporarily. ";
			this.sbMultiplier.CanFocus = true;
			this.sbMultiplier.Name = "sbMultiplier";
			// Page Up and Page Down move the value by 10. The arrows move it by the step of 1.
			this.sbMultiplier.Adjustment.PageIncrement = 10;
			this.sbMultiplier.ClimbRate = 1;
			// Numeric makes the spin button reject typed characters that are not part of a number.
			this.sbMultiplier.Numeric = true;
			// Starts at the lower bound of 1 until SetRecipeDetails copies in the recipe's
			// servings.
			this.sbMultiplier.Value = 1;
			this.hbox1.Add (this.sbMultiplier);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox1 [this.sbMultiplier];
			boxChild.Position = 0;
			boxChild.Expand = false;
			boxChild.Fill = false;

			// An empty label with default expand takes the leftover width beside the spin button.
			this.label13 = new global::Gtk.Label ();
			this.label13.Name = "label13";
			this.hbox1.Add (this.label13);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox1 [this.label13];
			boxChild.Position = 1;

			this.table4.Add (this.hbox1);
			tableChild = (global::Gtk.Table.TableChild)this.table4 [this.hbox1];
			// Rows 3 to 4 put the servings box in the last row, beside the Number of servings
			// label.
			tableChild.TopAttach = 3;
			tableChild.BottomAttach = 4;
			tableChild.LeftAttach = 1;
			tableChild.RightAttach = 2;
			tableChild.XOptions = global::Gtk.AttachOptions.Fill;
			tableChild.YOptions = global::Gtk.AttachOptions.Fill;

			this.hbox7 = new global::Gtk.HBox ();
			this.hbox7.Name = "hbox7";
			this.hbox7.Spacing = 6;

			// Days, hours and minutes are separate spin buttons, each limited to 0 through 100.
			// Nothing here stops the hours or minutes from going above 23 or 59.
			this.sbDays = new global::Gtk.SpinButton (0, 100, 1);
			this.sbDays.CanFocus = true;
			this.sbDays.Name = "sbDays";
			this.sbDays.Adjustment.PageIncrement = 10;
			this.sbDays.ClimbRate = 1;
			this.sbDays.Numeric = true;
			this.hbox7.Add (this.sbDays);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox7 [this.sbDays];
			boxChild.Position = 0;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.label12 = new global::Gtk.Label ();
			this.label12.Name = "label12";
			// The unit labels keep their natural width, so the six children sit packed from the
			// left of hbox7.
			this.label12.LabelProp = global::Mono.Unix.Catalog.GetString ("days,");
			this.hbox7.Add (this.label12);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox7 [this.label12];
			boxChild.Position = 1;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.sbHours = new global::Gtk.SpinButton (0, 100, 1);
			this.sbHours.CanFocus = true;
			this.sbHours.Name = "sbHours";
			this.sbHours.Adjustment.PageIncrement = 10;
			this.sbHours.ClimbRate = 1;
			this.sbHours.Numeric = true;
			this.hbox7.Add (this.sbHours);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox7 [this.sbHours];
			boxChild.Position = 2;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.label11 = new global::Gtk.Label ();
			this.label11.Name = "label11";
			this.label11.LabelProp = global::Mono.Unix.Catalog.GetString ("hours,");
			this.hbox7.Add (this.label11);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox7 [this.label11];
			boxChild.Position = 3;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.sbMinutes = new global::Gtk.SpinButton (0, 100, 1);
			this.sbMinutes.CanFocus = true;
			this.sbMinutes.Name = "sbMinutes";
			this.sbMinutes.Adjustment.PageIncrement = 10;
			this.sbMinutes.ClimbRate = 1;
			this.sbMinutes.Numeric = true;
			this.hbox7.Add (this.sbMinutes);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox7 [this.sbMinutes];
			boxChild.Position = 4;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.label10 = new global::Gtk.Label ();
			this.label10.Name = "label10";
			this.label10.Xalign = 0F;
			this.label10.LabelProp = global::Mono.Unix.Catalog.GetString ("minutes");
			this.hbox7.Add (this.label10);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox7 [this.label10];
			boxChild.Position = 5;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.table4.Add (this.hbox7);
			tableChild = (global::Gtk.Table.TableChild)this.table4 [this.hbox7];
			// Row 2 of column 1, next to the Preparation time label. The three spin buttons and
			// their unit labels share this one cell.
			tableChild.TopAttach = 2;
			tableChild.BottomAttach = 3;
			tableChild.LeftAttach = 1;
			tableChild.RightAttach = 2;
			tableChild.XOptions = global::Gtk.AttachOptions.Fill;
			tableChild.YOptions = global::Gtk.AttachOptions.Fill;

			// Labels go in column 0. Only TopAttach and BottomAttach set their row.
			this.label1 = new global::Gtk.Label ();
			this.label1.Name = "label1";
			this.label1.Xalign = 0F;
			this.label1.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Preparation time:</b>");
			this.label1.UseMarkup = true;
			this.table4.Add (this.label1);
			tableChild = (global::Gtk.Table.TableChild)this.table4 [this.label1];
			tableChild.TopAttach = 2;
			tableChild.BottomAttach = 3;
			tableChild.XOptions = global::Gtk.AttachOptions.Fill;
			tableChild.YOptions = global::Gtk.AttachOptions.Fill;

			this.label2 = new global::Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.Xalign = 0F;
			this.label2.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Meal type:</b>");
			this.label2.UseMarkup = true;
			this.table4.Add (this.label2);
			// No attach values are set, so this is cell row 0, column 0.
			tableChild = (global::Gtk.Table.TableChild)this.table4 [this.label2];
			tableChild.XOptions = global::Gtk.AttachOptions.Fill;
			tableChild.YOptions = global::Gtk.AttachOptions.Fill;

			this.label8 = new global::Gtk.Label ();
			this.label8.Name = "label8";
			// Unlike the other labels, Xalign is not set here, so this label keeps the default
			// centered alignment.
			this.label8.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Number of servings:</b>");
			this.label8.UseMarkup = true;
			this.table4.Add (this.label8);
			tableChild = (global::Gtk.Table.TableChild)this.table4 [this.label8];
			tableChild.TopAttach = 3;
			tableChild.BottomAttach = 4;
			tableChild.XOptions = global::Gtk.AttachOptions.Fill;
			tableChild.YOptions = global::Gtk.AttachOptions.Fill;

			this.label9 = new global::Gtk.Label ();
			this.label9.Name = "label9";
			this.label9.Xalign = 0F;
			this.label9.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Difficulty:</b>");
			this.label9.UseMarkup = true;
			this.table4.Add (this.label9);
			tableChild = (global::Gtk.Table.TableChild)this.table4 [this.label9];
			tableChild.TopAttach = 1;
			tableChild.BottomAttach = 2;
			tableChild.XOptions = global::Gtk.AttachOptions.Fill;
			tableChild.YOptions = global::Gtk.AttachOptions.Fill;

			// Expand and Fill are false, so the details table keeps its natural height. The
			// ingredient list below gets the spare space.
			this.bxIngredient.Add (this.table4);
			boxChild = (global::Gtk.Box.BoxChild)this.bxIngredient [this.table4];
			boxChild.Position = 0;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.GtkScrolledWindow = new global::Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			// A sunken frame surrounds the ingredient list, matching the directions view.
			this.GtkScrolledWindow.ShadowType = global::Gtk.ShadowType.In;
			// NodeStore and columns are attached in the RecipeEditor constructor after Build
			// returns.
			this.nvIngredients = new global::Gtk.NodeView (this.ingredientStorage);
			this.nvIngredients.CanFocus = true;
			this.nvIngredients.Name = "nvIngredients";
			this.GtkScrolledWindow.Add (this.nvIngredients);
			this.bxIngredient.Add (this.GtkScrolledWindow);
			boxChild = (global::Gtk.Box.BoxChild)this.bxIngredient [this.GtkScrolledWindow];
			// This is the only child of bxIngredient left with default expand, so the list grows
			// with the window.
			boxChild.Position = 1;

			this.hbox3 = new global::Gtk.HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;

			this.btnAddIngredient = new global::Gtk.Button ();
			this.btnAddIngredient.CanFocus = true;
			this.btnAddIngredient.Name = "btnAddIngredient";
			this.btnAddIngredient.UseUnderline = true;
			// An alignment of 0 scale keeps the icon and label at their natural size, centered in
			// the button.
			global::Gtk.Alignment addAlignment = new global::Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			global::Gtk.HBox addBox = new global::Gtk.HBox ();
			addBox.Spacing = 2;
			global::Gtk.Image addImage = new global::Gtk.Image ();
			// The icon comes from the stock gtk-add name at menu size, with 16 as the pixel size.
			addImage.Pixbuf = global::Stetic.IconLoader.LoadIcon (this, "gtk-add", global::Gtk.IconSize.Menu, 16);
			addBox.Add (addImage);
			global::Gtk.Label addLabel = new global::Gtk.Label ();
			// With UseUnderline set, the underscore makes Alt+A the mnemonic for adding an
			// ingredient.
			addLabel.LabelProp = global::Mono.Unix.Catalog.GetString ("_Add ingredient");
			addLabel.UseUnderline = true;
			addBox.Add (addLabel);
			addAlignment.Add (addBox);
			this.btnAddIngredient.Add (addAlignment);
			this.hbox3.Add (this.btnAddIngredient);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox3 [this.btnAddIngredient];
			// Both buttons keep default packing, so they split the row's width between them.
			boxChild.Position = 0;

			this.btnRemoveIngredient = new global::Gtk.Button ();
			this.btnRemoveIngredient.CanFocus = true;
			this.btnRemoveIngredient.Name = "btnRemoveIngredient";
			this.btnRemoveIngredient.UseUnderline = true;
			// Built the same way as the Add button: a centered, unscaled alignment around an icon
			// and a label.
			global::Gtk.Alignment removeAlignment = new global::Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			global::Gtk.HBox removeBox = new global::Gtk.HBox ();
			removeBox.Spacing = 2;
			global::Gtk.Image removeImage = new global::Gtk.Image ();
			removeImage.Pixbuf = global::Stetic.IconLoader.LoadIcon (this, "gtk-remove", global::Gtk.IconSize.Menu, 16);
			removeBox.Add (removeImage);
			global::Gtk.Label removeLabel = new global::Gtk.Label ();
			// Alt+R is this button's mnemonic.
			removeLabel.LabelProp = global::Mono.Unix.Catalog.GetString ("_Remove ingredient");
			removeLabel.UseUnderline = true;
			removeBox.Add (removeLabel);
			removeAlignment.Add (removeBox);
			this.btnRemoveIngredient.Add (removeAlignment);
			this.hbox3.Add (this.btnRemoveIngredient);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox3 [this.btnRemoveIngredient];
			boxChild.Position = 1;

			this.bxIngredient.Add (this.hbox3);
			boxChild = (global::Gtk.Box.BoxChild)this.bxIngredient [this.hbox3];
			boxChild.Position = 2;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.hseparator2 = new global::Gtk.HSeparator ();
			this.hseparator2.Name = "hseparator2";
			this.bxIngredient.Add (this.hseparator2);
			boxChild = (global::Gtk.Box.BoxChild)this.bxIngredient [this.hseparator2];
			boxChild.Position = 3;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.hbox5 = new global::Gtk.HBox ();
			this.hbox5.Name = "hbox5";
			this.hbox5.Spacing = 6;

			this.label6 = new global::Gtk.Label ();
			this.label6.Name = "label6";
			this.label6.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Choose picture:</b>");
			this.label6.UseMarkup = true;
			this.hbox5.Add (this.label6);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox5 [this.label6];
			boxChild.Position = 0;
			boxChild.Expand = false;
			boxChild.Fill = false;

			// The title string is passed through the translation catalog like the other labels.
			this.fcbPicture = new global::Gtk.FileChooserButton (global::Mono.Unix.Catalog.GetString ("Vælg en fil"), global::Gtk.FileChooserAction.Open);
			this.fcbPicture.Name = "fcbPicture";
			// Default packing lets the chooser take the rest of the row's width after the label.
			this.hbox5.Add (this.fcbPicture);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox5 [this.fcbPicture];
			boxChild.Position = 1;

			this.bxIngredient.Add (this.hbox5);
			boxChild = (global::Gtk.Box.BoxChild)this.bxIngredient [this.hbox5];
			boxChild.Position = 4;
			boxChild.Expand = false;
			boxChild.Fill = false;

			// Empty until a picture is chosen. OnSelectPictureClick fills it with a 100 by 100
			// pixbuf.
			this.imgRecipe = new global::Gtk.Image ();
			// Unlike the label strings, the tooltip text is not passed through the translation
			// catalog.
			this.imgRecipe.TooltipMarkup = "Picture of this recipe";
			this.imgRecipe.Name = "imgRecipe";
			this.bxIngredient.Add (this.imgRecipe);
			boxChild = (global::Gtk.Box.BoxChild)this.bxIngredient [this.imgRecipe];
			boxChild.Position = 5;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.hbox2.Add (this.bxIngredient);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox2 [this.bxIngredient];
			boxChild.Position = 1;

			// Default packing makes hbox2 the only expanding child of vbox2, so resizing the
			// editor grows the two columns and nothing else.
			this.vbox2.Add (this.hbox2);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox2 [this.hbox2];
			boxChild.Position = 1;

			this.hseparator1 = new global::Gtk.HSeparator ();
			this.hseparator1.Name = "hseparator1";
			// The separator keeps its natural height between the columns and the button row.
			this.vbox2.Add (this.hseparator1);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox2 [this.hseparator1];
			boxChild.Position = 2;
			boxChild.Expand = false;
			boxChild.Fill = false;

			// Buttons
			this.hbox4 = new global::Gtk.HBox ();
			this.hbox4.Name = "hbox4";
			this.hbox4.Spacing = 6;

			// An empty label with default expand pushes the Cancel, New Save and Save buttons to
			// the right edge.
			this.label7 = new global::Gtk.Label ();
			this.label7.Name = "label7";
			this.hbox4.Add (this.label7);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox4 [this.label7];
			boxChild.Position = 0;

			this.btnCancel = new global::Gtk.Button ();
			this.btnCancel.TooltipMarkup = "Cancel changes made to this recipe";
			// Cancel and Save request a width of 150, while Save as new recipe keeps its natural
			// width.
			this.btnCancel.WidthRequest = 150;
			this.btnCancel.CanFocus = true;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseUnderline = true;
			// Uses the same centered alignment as the other buttons, so the icon and label stay
			// together in the middle of the 150 pixel width.
			global::Gtk.Alignment cancelAlignment = new global::Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			global::Gtk.HBox cancelBox = new global::Gtk.HBox ();
			cancelBox.Spacing = 2;
			global::Gtk.Image cancelImage = new global::Gtk.Image ();
			cancelImage.Pixbuf = global::Stetic.IconLoader.LoadIcon (this, "gtk-cancel", global::Gtk.IconSize.Menu, 16);
			cancelBox.Add (cancelImage);
			global::Gtk.Label cancelLabel = new global::Gtk.Label ();
			// Alt+C is the Cancel mnemonic.
			cancelLabel.LabelProp = global::Mono.Unix.Catalog.GetString ("_Cancel");
			cancelLabel.UseUnderline = true;
			cancelBox.Add (cancelLabel);
			cancelAlignment.Add (cancelBox);
			this.btnCancel.Add (cancelAlignment);
			this.hbox4.Add (this.btnCancel);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox4 [this.btnCancel];
			boxChild.Position = 1;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.btnNewSave = new global::Gtk.Button ();
			this.btnNewSave.TooltipMarkup = "Save changes made to this recipe as a new recipe";
			this.btnNewSave.CanFocus = true;
			this.btnNewSave.Name = "btnNewSave";
			this.btnNewSave.UseUnderline = true;
			global::Gtk.Alignment newSaveAlignment = new global::Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			global::Gtk.HBox newSaveBox = new global::Gtk.HBox ();
			newSaveBox.Spacing = 2;
			global::Gtk.Image newSaveImage = new global::Gtk.Image ();
			newSaveImage.Pixbuf = global::Stetic.IconLoader.LoadIcon (this, "gtk-save-as", global::Gtk.IconSize.Menu, 16);
			newSaveBox.Add (newSaveImage);
			global::Gtk.Label newSaveLabel = new global::Gtk.Label ();
			// Unlike the other buttons, this label has no underscore, so UseUnderline gives it no
			// mnemonic.
			newSaveLabel.LabelProp = global::Mono.Unix.Catalog.GetString ("Save as new recipe");
			newSaveLabel.UseUnderline = true;
			newSaveBox.Add (newSaveLabel);
			newSaveAlignment.Add (newSaveBox);
			this.btnNewSave.Add (newSaveAlignment);
			this.hbox4.Add (this.btnNewSave);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox4 [this.btnNewSave];
			boxChild.Position = 2;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.btnSave = new global::Gtk.Button ();
			this.btnSave.TooltipMarkup = "Save changes made to this recipe";
			this.btnSave.WidthRequest = 150;
			this.btnSave.CanFocus = true;
			this.btnSave.Name = "btnSave";
			this.btnSave.UseUnderline = true;
			global::Gtk.Alignment saveAlignment = new global::Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			global::Gtk.HBox saveBox = new global::Gtk.HBox ();
			saveBox.Spacing = 2;
			global::Gtk.Image saveImage = new global::Gtk.Image ();
			saveImage.Pixbuf = global::Stetic.IconLoader.LoadIcon (this, "gtk-save", global::Gtk.IconSize.Menu, 16);
			saveBox.Add (saveImage);
			global::Gtk.Label saveLabel = new global::Gtk.Label ();
			// Alt+S is the Save mnemonic.
			saveLabel.LabelProp = global::Mono.Unix.Catalog.GetString ("_Save recipe");
			saveLabel.UseUnderline = true;
			saveBox.Add (saveLabel);
			saveAlignment.Add (saveBox);
			this.btnSave.Add (saveAlignment);
			this.hbox4.Add (this.btnSave);
			boxChild = (global::Gtk.Box.BoxChild)this.hbox4 [this.btnSave];
			// Save is the last and rightmost button in the row.
			boxChild.Position = 3;
			boxChild.Expand = false;
			boxChild.Fill = false;

			this.vbox2.Add (this.hbox4);
			boxChild = (global::Gtk.Box.BoxChild)this.vbox2 [this.hbox4];
			// The button row keeps its natural height at the bottom of the editor.
			boxChild.Position = 3;
			boxChild.Expand = false;
			boxChild.Fill = false;

			// A Bin holds a single child, so all content hangs under vbox2.
			this.Add (this.vbox2);
			// Children are shown, but the RecipeEditor itself is hidden. Whoever hosts the widget
			// must show it, and the constructor calls ShowAll on bxIngredient.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			this.Hide ();

			// Handlers are connected last, so setting up the widgets above does not fire
			// OnEntryChanged or the other handlers.
			this.entTitle.Changed += new global::System.EventHandler (this.OnEntryChanged);
			// Typing in either entry runs CheckIfFilled, though only the title counts toward
			// enabling Save.
			this.entCategories.Changed += new global::System.EventHandler (this.OnEntryChanged);
			// The text buffer has no Changed hook here. The Save state is rechecked only on key
			// release, so text pasted with the mouse is not seen until a key is released.
			this.tvDirections.KeyReleaseEvent += new global::Gtk.KeyReleaseEventHandler (this.OnTvDirectionsKeyReleaseEvent);
			// Opens the ingredient selector as a modal dialog. On OK, a row with the chosen
			// ingredient and quantity is appended, and CheckIfFilled runs after either response.
			this.btnAddIngredient.Clicked += new global::System.EventHandler (this.OnAddIngredient);
			// Removes the selected row and clears ingredientsAdded once the store is empty. With
			// no row selected, the click does nothing.
			this.btnRemoveIngredient.Clicked += new global::System.EventHandler (this.OnDeleteIngredientClick);
			// The picture is loaded when a file is chosen. OnSelectPictureClick returns early
			// when no file name is set yet.
			this.fcbPicture.FileSet += new global::System.EventHandler (this.OnSelectPictureClick);
			// Calls owner.PopActivity directly, so Register must have given this activity an owner
			// before Cancel is clicked.
			this.btnCancel.Clicked += new global::System.EventHandler (this.OnCancelClick);
			// Checks the typed title against existing recipe titles and ingredient long
			// descriptions, then saves a fresh Recipe built from the form. The check joins both
			// lookups with &, so each click runs both.
			this.btnNewSave.Clicked += new global::System.EventHandler (this.OnBtnNewSaveClicked);
			// Runs the same name check as Save as new. RecipeForm.Read then writes the form into
			// the recipe given to SetParameters, which is saved, announced through OnRecipeEdited
			// and closed with PopActivity.
			this.btnSave.Clicked += new global::System.EventHandler (this.OnSaveClicked);
		}
	}
}
