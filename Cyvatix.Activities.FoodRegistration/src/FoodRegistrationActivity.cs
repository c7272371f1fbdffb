/*
 * Provides a GTK screen for entering food items into a list, either by choosing an ingredient by
 * hand or by scanning a bar code with a ZBar video scanner, and saves the list when the user
 * confirms. Build creates the widgets and wires the handlers. The constructor then restores the
 * flip and mute settings, fills the video source list from the capture device monitor and sets up
 * the list columns. Handlers share the selected item in current and the linked bar code in code:
 * scans and the add button set them, UpdateEditor copies them into the editor widgets, and the
 * quantity, ingredient and calendar handlers write edits back to the item and, when code is set,
 * to the stored bar code. The scanner follows the chosen video source while the widget is shown
 * and is closed when it is hidden, and unloading with items still in the list brings up a save
 * dialog.
 */
using System;
using System.Collections.Generic;
using Gtk;
using Mono.Unix;
using ZBar;

using Cyvatix.BusinessLogic;
using Cyvatix.Activities;
using Cyvatix.Activities.Ingredients;

namespace Cyvatix.Activities.FoodRegistration {
	[CyvatixActivity("Food registration", false, "FoodRegistration.cart.png")]
	[System.ComponentModel.ToolboxItem(true)]
	public class FoodRegistrationActivity : Gtk.Bin, IActivity {
		private Gtk.VBox vbox1;
		private Gtk.HBox hbox1;
		private Gtk.Table table1;
		private Gtk.Button AddButton;
		private Gtk.Calendar ExpirationCalendar;
		private Gtk.HBox hbox2;
		private Gtk.Label label6;
		private Gtk.Label BarCodeLabel;
		private Gtk.Button ClearBarCodeButton;
		private Gtk.HButtonBox hbuttonbox2;
		private Gtk.Button DuplicateButton;
		private Gtk.Button RemoveButton;
		private Gtk.Label IngredientLabel;
		private Gtk.Label label2;
		private Gtk.Label label3;
		private Gtk.Label label5;
		private Gtk.SpinButton QuantitySpinbutton;
		private Gtk.Button SelectIngredientButton;
		private Gtk.VBox vbox2;
		private Scanner scanner;
		private Gtk.HBox hbox4;
		private Gtk.ComboBox VideoSourceComboBox;
		private Gtk.Button RefreshButton;
		private Gtk.ToggleButton FlipButton;
		private Gtk.Button MuteButton;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		private Gtk.NodeView FoodView;
		private Gtk.HButtonBox hbuttonbox1;
		private Gtk.Button CancelButton;
		private Gtk.Button SaveButton;
		/// <summary>
		/// Row of the "No video" entry, set in PopulateVideoSourceComboBox; selecting it closes the
		/// scanner through OnVideoSourceComboBoxChanged, because that row has no path.
		/// </summary>
		private Gtk.TreeIter NoVideoIter;

		/// <summary>
		/// Holds one FoodItemAdapter per entered item and backs FoodView; SaveFoodList writes every
		/// node in it and then empties it.
		/// </summary>
		NodeStore foodList = new NodeStore (typeof (FoodItemAdapter));
		/// <summary>
		/// Path of the chosen video device, or null for "No video"; it is kept while the widget is
		/// hidden so HandleShown can open the same device again.
		/// </summary>
		String currentDevice = null;
		/// <summary>
		/// Column 0 is the name shown in the combo box, column 1 the device path, which is null
		/// only on the "No video" row.
		/// </summary>
		ListStore VideoSources = new ListStore(typeof(string), typeof(string));
		/// <summary>
		/// Set around selections made in code that must not open the scanner yet.
		/// </summary>
		bool IgnoreVideoSourceComboBoxChanged = false;
		bool IgnoreQuantitySpinbuttonChanged = false;
		/// <summary>
		/// Both images are created once, swapped into MuteButton by UpdateMuteButton and destroyed
		/// in HandleDestroyed.
		/// </summary>
		Gtk.Image muteImage = new Gtk.Image(null, "FoodRegistration.muted.png");
		Gtk.Image unmuteImage = new Gtk.Image(null, "FoodRegistration.audio.png");
		/// <summary>
		/// True means leaving needs no save prompt. UpdateEditor sets it to false whenever the list
		/// has an item, and SaveFoodList and an empty-list cancel set it back to true.
		/// </summary>
		bool cancelled = true;
		/// <summary>
		/// Item the editor works on, or null when nothing is selected; the editing buttons are
		/// enabled only while it is set.
		/// </summary>
		FoodItemAdapter current = null;
		/// <summary>
		/// Bar code linked to the editor; while set, quantity and ingredient edits are also saved
		/// to it.
		/// </summary>
		BarCode code = null;

		/// <summary>
		/// Creates the whole widget tree in code and wires the handlers at the end; the constructor
		/// calls it first, and the other methods use the fields it sets.
		/// </summary>
		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			Stetic.BinContainer.Attach (this);
			this.Name = "Cyvatix.Activities.FoodRegistration.FoodRegistrationActivity";

			this.vbox1 = new Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 6;

			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;

			// Eight rows by two columns: row 0 holds the add button in column 1, row 1 quantity,
			// row 2 the bar code row across both columns, rows 3 and 4 the ingredient label and
			// change button, row 5 the expiration label, row 6 the calendar, row 7 duplicate and
			// remove.
			this.table1 = new Gtk.Table (8, 2, false);
			this.table1.Name = "table1";
			this.table1.RowSpacing = 6;
			this.table1.ColumnSpacing = 6;

			// Add button
			this.AddButton = new Gtk.Button ();
			this.AddButton.TooltipMarkup = "Add food item without scanning a bar code.";
			this.AddButton.CanFocus = true;
			this.AddButton.Name = "AddButton";
			this.AddButton.UseUnderline = true;
			Gtk.Alignment addAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox addBox = new Gtk.HBox ();
			addBox.Spacing = 2;
			Gtk.Image addImage = new Gtk.Image ();
			addImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-add", Gtk.IconSize.Menu, 16);
			addBox.Add (addImage);
			Gtk.Label addLabel = new Gtk.Label ();
			addLabel.LabelProp = Catalog.GetString ("Add item without bar code");
			addLabel.UseUnderline = true;
			addBox.Add (addLabel);
			addAlignment.Add (addBox);
			this.AddButton.Add (addAlignment);
			this.table1.Add (this.AddButton);
			Gtk.Table.TableChild addButtonChild = (Gtk.Table.TableChild)this.table1 [this.AddButton];
			addButtonChild.LeftAttach = 1;
			addButtonChild.RightAttach = 2;
			addButtonChild.XOptions = Gtk.AttachOptions.Fill;
			addButtonChild.YOptions = Gtk.AttachOptions.Fill;

			// Expiration calendar
			this.ExpirationCalendar = new Gtk.Calendar ();
			this.ExpirationCalendar.TooltipMarkup = "Select expiration date for the food item.";
			this.ExpirationCalendar.CanFocus = true;
			this.ExpirationCalendar.Name = "ExpirationCalendar";
			this.ExpirationCalendar.DisplayOptions = Gtk.CalendarDisplayOptions.ShowHeading | Gtk.CalendarDisplayOptions.ShowDayNames;
			this.table1.Add (this.ExpirationCalendar);
			Gtk.Table.TableChild calendarChild = (Gtk.Table.TableChild)this.table1 [this.ExpirationCalendar];
			calendarChild.TopAttach = 6;
			calendarChild.BottomAttach = 7;
			calendarChild.RightAttach = 2;
			calendarChild.XOptions = Gtk.AttachOptions.Fill;
			calendarChild.YOptions = Gtk.AttachOptions.Fill;

			// Bar code row
			this.hbox2 = new Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;

			this.label6 = new Gtk.Label ();
			this.label6.Name = "label6";
			this.label6.Xpad = 5;
			this.label6.Xalign = 0F;
			this.label6.LabelProp = Catalog.GetString ("<b>Bar code:</b>");
			this.label6.UseMarkup = true;
			this.hbox2.Add (this.label6);
			Gtk.Box.BoxChild label6Child = (Gtk.Box.BoxChild)this.hbox2 [this.label6];
			label6Child.Position = 0;
			label6Child.Expand = false;
			label6Child.Fill = false;

			this.BarCodeLabel = new Gtk.Label ();
			this.BarCodeLabel.Name = "BarCodeLabel";
			this.BarCodeLabel.LabelProp = Catalog.GetString ("-");
			this.BarCodeLabel.UseMarkup = true;
			this.hbox2.Add (this.BarCodeLabel);
			Gtk.Box.BoxChild barCodeLabelChild = (Gtk.Box.BoxChild)this.hbox2 [this.BarCodeLabel];
			barCodeLabelChild.Position = 1;
			barCodeLabelChild.Fill = false;

			this.ClearBarCodeButton = new Gtk.Button ();
			this.ClearBarCodeButton.TooltipMarkup = "Clear the bar code association, do this to avoid applying ingredient and quantity changes to the bar code association.";
			// Starts disabled; UpdateEditor enables it once both an item and a bar code are set.
			this.ClearBarCodeButton.Sensitive = false;
			this.ClearBarCodeButton.CanFocus = true;
			this.ClearBarCodeButton.Name = "ClearBarCodeButton";
			this.ClearBarCodeButton.UseUnderline = true;
			Gtk.Alignment clearAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox clearBox = new Gtk.HBox ();
			clearBox.Spacing = 2;
			Gtk.Image clearImage = new Gtk.Image ();
			clearImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-clear", Gtk.IconSize.Menu, 16);
			clearBox.Add (clearImage);
			Gtk.Label clearLabel = new Gtk.Label ();
			clearBox.Add (clearLabel);
			clearAlignment.Add (clearBox);
			this.ClearBarCodeButton.Add (clearAlignment);
			this.hbox2.Add (this.ClearBarCodeButton);
			Gtk.Box.BoxChild clearButtonChild = (Gtk.Box.BoxChild)this.hbox2 [this.ClearBarCodeButton];
			clearButtonChild.Position = 2;
			clearButtonChild.Expand = false;
			clearButtonChild.Fill = false;

			this.table1.Add (this.hbox2);
			Gtk.Table.TableChild hbox2Child = (Gtk.Table.TableChild)this.table1 [this.hbox2];
			hbox2Child.TopAttach = 2;
			hbox2Child.BottomAttach = 3;
			hbox2Child.RightAttach = 2;
			hbox2Child.XOptions = Gtk.AttachOptions.Fill;

			// Duplicate / remove buttons
			this.hbuttonbox2 = new Gtk.HButtonBox ();
			this.hbuttonbox2.Name = "hbuttonbox2";
			this.hbuttonbox2.LayoutStyle = Gtk.ButtonBoxStyle.Start;

			this.DuplicateButton = new Gtk.Button ();
			this.DuplicateButton.TooltipMarkup = "Duplicate selected food item.";
			this.DuplicateButton.CanFocus = true;
			this.DuplicateButton.Name = "DuplicateButton";
			this.DuplicateButton.UseUnderline = true;
			Gtk.Alignment duplicateAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox duplicateBox = new Gtk.HBox ();
			duplicateBox.Spacing = 2;
			Gtk.Image duplicateImage = new Gtk.Image ();
			duplicateImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-copy", Gtk.IconSize.Menu, 16);
			duplicateBox.Add (duplicateImage);
			Gtk.Label duplicateLabel = new Gtk.Label ();
			duplicateLabel.LabelProp = Catalog.GetString ("Duplicate");
			duplicateLabel.UseUnderline = true;
			duplicateBox.Add (duplicateLabel);
			duplicateAlignment.Add (duplicateBox);
			this.DuplicateButton.Add (duplicateAlignment);
			this.hbuttonbox2.Add (this.DuplicateButton);
			Gtk.ButtonBox.ButtonBoxChild duplicateButtonChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox2 [this.DuplicateButton];
			duplicateButtonChild.Expand = false;
			duplicateButtonChild.Fill = false;

			this.RemoveButton = new Gtk.Button ();
			this.RemoveButton.TooltipMarkup = "Remove selected food item.";
			this.RemoveButton.CanFocus = true;
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.UseUnderline = true;
			Gtk.Alignment removeAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox removeBox = new Gtk.HBox ();
			removeBox.Spacing = 2;
			Gtk.Image removeImage = new Gtk.Image ();
			removeImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-remove", Gtk.IconSize.Menu, 16);
			removeBox.Add (removeImage);
			Gtk.Label removeLabel = new Gtk.Label ();
			removeLabel.LabelProp = Catalog.GetString ("Remove");
			removeLabel.UseUnderline = true;
			removeBox.Add (removeLabel);
			removeAlignment.Add (removeBox);
			this.RemoveButton.Add (removeAlignment);
			this.hbuttonbox2.Add (this.RemoveButton);
			Gtk.ButtonBox.ButtonBoxChild removeButtonChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox2 [this.RemoveButton];
			removeButtonChild.Position = 1;
			removeButtonChild.Expand = false;
			removeButtonChild.Fill = false;

			this.table1.Add (this.hbuttonbox2);
			Gtk.Table.TableChild hbuttonbox2Child = (Gtk.Table.TableChild)this.table1 [this.hbuttonbox2];
			hbuttonbox2Child.TopAttach = 7;
			hbuttonbox2Child.BottomAttach = 8;
			hbuttonbox2Child.RightAttach = 2;
			hbuttonbox2Child.XOptions = Gtk.AttachOptions.Fill;
			hbuttonbox2Child.YOptions = Gtk.AttachOptions.Fill;

			// Ingredient label
			this.IngredientLabel = new Gtk.Label ();
			this.IngredientLabel.TooltipMarkup = "Currently selected ingredient, will be associated with the bar code.";
			this.IngredientLabel.WidthRequest = 200;
			this.IngredientLabel.Name = "IngredientLabel";
			this.IngredientLabel.Selectable = true;
			this.IngredientLabel.SingleLineMode = true;
			this.table1.Add (this.IngredientLabel);
			Gtk.Table.TableChild ingredientLabelChild = (Gtk.Table.TableChild)this.table1 [this.IngredientLabel];
			ingredientLabelChild.TopAttach = 3;
			ingredientLabelChild.BottomAttach = 4;
			ingredientLabelChild.LeftAttach = 1;
			ingredientLabelChild.RightAttach = 2;
			// XOptions of 0 keeps the label at its requested width of 200 instead of stretching
			// with the column.
			ingredientLabelChild.XOptions = 0;
			ingredientLabelChild.YOptions = Gtk.AttachOptions.Fill;

			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.Xpad = 5;
			this.label2.Xalign = 0F;
			this.label2.LabelProp = Catalog.GetString ("<b>Quantity (g):</b>");
			this.label2.UseMarkup = true;
			this.table1.Add (this.label2);
			Gtk.Table.TableChild label2Child = (Gtk.Table.TableChild)this.table1 [this.label2];
			label2Child.TopAttach = 1;
			label2Child.BottomAttach = 2;
			label2Child.XOptions = Gtk.AttachOptions.Fill;
			label2Child.YOptions = Gtk.AttachOptions.Fill;

			this.label3 = new Gtk.Label ();
			this.label3.Name = "label3";
			this.label3.Xpad = 5;
			this.label3.Xalign = 0F;
			this.label3.LabelProp = Catalog.GetString ("<b>Ingredient:</b>");
			this.label3.UseMarkup = true;
			this.table1.Add (this.label3);
			Gtk.Table.TableChild label3Child = (Gtk.Table.TableChild)this.table1 [this.label3];
			label3Child.TopAttach = 3;
			label3Child.BottomAttach = 4;
			label3Child.XOptions = Gtk.AttachOptions.Fill;
			label3Child.YOptions = Gtk.AttachOptions.Fill;

			this.label5 = new Gtk.Label ();
			this.label5.Name = "label5";
			this.label5.Xpad = 5;
			this.label5.Xalign = 0F;
			this.label5.LabelProp = Catalog.GetString ("<b>Expiration date:</b>");
			this.label5.UseMarkup = true;
			this.table1.Add (this.label5);
			Gtk.Table.TableChild label5Child = (Gtk.Table.TableChild)this.table1 [this.label5];
			label5Child.TopAttach = 5;
			label5Child.BottomAttach = 6;
			label5Child.XOptions = Gtk.AttachOptions.Fill;
			label5Child.YOptions = Gtk.AttachOptions.Fill;

			// Quantity
			this.QuantitySpinbutton = new Gtk.SpinButton (1D, 100000D, 50D);
			this.QuantitySpinbutton.TooltipMarkup = "Content of the food item in grams, will be associated with the bar code.";
			this.QuantitySpinbutton.CanFocus = true;
			this.QuantitySpinbutton.Name = "QuantitySpinbutton";
			this.QuantitySpinbutton.Adjustment.PageIncrement = 10D;
			this.QuantitySpinbutton.ClimbRate = 1D;
			this.QuantitySpinbutton.Numeric = true;
			// Starts at 100, inside the range 1 to 100000 with arrow step 50 set by the
			// constructor call above and page step 10; UpdateEditor overwrites it whenever the
			// selection changes.
			this.QuantitySpinbutton.Value = 100D;
			this.table1.Add (this.QuantitySpinbutton);
			Gtk.Table.TableChild quantityChild = (Gtk.Table.TableChild)this.table1 [this.QuantitySpinbutton];
			quantityChild.TopAttach = 1;
			quantityChild.BottomAttach = 2;
			quantityChild.LeftAttach = 1;
			quantityChild.RightAttach = 2;
			quantityChild.XOptions = Gtk.AttachOptions.Fill;
			quantityChild.YOptions = Gtk.AttachOptions.Fill;

			// Change ingredient
			this.SelectIngredientButton = new Gtk.Button ();
			this.SelectIngredientButton.TooltipMarkup = "Change the ingredient of the current food item.";
			this.SelectIngredientButton.CanFocus = true;
			this.SelectIngredientButton.Name = "SelectIngredientButton";
			this.SelectIngredientButton.UseUnderline = true;
			this.SelectIngredientButton.Label = Catalog.GetString ("Change ingredient");
			this.table1.Add (this.SelectIngredientButton);
			Gtk.Table.TableChild selectIngredientChild = (Gtk.Table.TableChild)this.table1 [this.SelectIngredientButton];
			selectIngredientChild.TopAttach = 4;
			selectIngredientChild.BottomAttach = 5;
			selectIngredientChild.LeftAttach = 1;
			selectIngredientChild.RightAttach = 2;
			selectIngredientChild.XOptions = Gtk.AttachOptions.Fill;
			selectIngredientChild.YOptions = Gtk.AttachOptions.Fill;

			this.hbox1.Add (this.table1);
			Gtk.Box.BoxChild table1Child = (Gtk.Box.BoxChild)this.hbox1 [this.table1];
			table1Child.Position = 0;
			table1Child.Expand = false;
			table1Child.Fill = false;

			// Scanner and video controls
			this.vbox2 = new Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;

			this.scanner = new Scanner ();
			this.scanner.WidthRequest = 600;
			this.scanner.HeightRequest = 100;
			this.scanner.Name = "scanner";
			// These defaults are replaced in the constructor by the stored settings.
			this.scanner.Mute = false;
			this.scanner.Flip = false;
			this.vbox2.Add (this.scanner);
			Gtk.Box.BoxChild scannerChild = (Gtk.Box.BoxChild)this.vbox2 [this.scanner];
			scannerChild.Position = 0;

			this.hbox4 = new Gtk.HBox ();
			this.hbox4.Name = "hbox4";
			this.hbox4.Spacing = 6;

			this.VideoSourceComboBox = Gtk.ComboBox.NewText ();
			this.VideoSourceComboBox.TooltipMarkup = "Select video source.";
			this.VideoSourceComboBox.Name = "VideoSourceComboBox";
			this.VideoSourceComboBox.HasFrame = false;
			this.VideoSourceComboBox.FocusOnClick = false;
			this.hbox4.Add (this.VideoSourceComboBox);
			Gtk.Box.BoxChild videoSourceChild = (Gtk.Box.BoxChild)this.hbox4 [this.VideoSourceComboBox];
			videoSourceChild.Position = 0;

			this.RefreshButton = new Gtk.Button ();
			this.RefreshButton.TooltipMarkup = "Refresh list of video devices.";
			this.RefreshButton.CanFocus = true;
			this.RefreshButton.Name = "RefreshButton";
			this.RefreshButton.UseUnderline = true;
			this.RefreshButton.FocusOnClick = false;
			this.RefreshButton.Relief = Gtk.ReliefStyle.None;
			Gtk.Alignment refreshAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox refreshBox = new Gtk.HBox ();
			refreshBox.Spacing = 2;
			Gtk.Image refreshImage = new Gtk.Image ();
			refreshImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-refresh", Gtk.IconSize.Menu, 16);
			refreshBox.Add (refreshImage);
			Gtk.Label refreshLabel = new Gtk.Label ();
			refreshBox.Add (refreshLabel);
			refreshAlignment.Add (refreshBox);
			this.RefreshButton.Add (refreshAlignment);
			this.hbox4.Add (this.RefreshButton);
			Gtk.Box.BoxChild refreshButtonChild = (Gtk.Box.BoxChild)this.hbox4 [this.RefreshButton];
			refreshButtonChild.Position = 1;
			refreshButtonChild.Expand = false;
			refreshButtonChild.Fill = false;

			this.FlipButton = new Gtk.ToggleButton ();
			this.FlipButton.TooltipMarkup = "Flip video stream";
			this.FlipButton.CanFocus = true;
			this.FlipButton.Name = "FlipButton";
			this.FlipButton.UseUnderline = true;
			this.FlipButton.FocusOnClick = false;
			this.FlipButton.Relief = Gtk.ReliefStyle.None;
			// Set before Toggled is wired below, so this does not run OnFlipButtonToggled; the
			// constructor then applies the stored flip value.
			this.FlipButton.Active = true;
			Gtk.Alignment flipAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox flipBox = new Gtk.HBox ();
			flipBox.Spacing = 2;
			Gtk.Image flipImage = new Gtk.Image ();
			flipImage.Pixbuf = Gdk.Pixbuf.LoadFromResource ("flip.png");
			flipBox.Add (flipImage);
			Gtk.Label flipLabel = new Gtk.Label ();
			flipBox.Add (flipLabel);
			flipAlignment.Add (flipBox);
			this.FlipButton.Add (flipAlignment);
			this.hbox4.Add (this.FlipButton);
			Gtk.Box.BoxChild flipButtonChild = (Gtk.Box.BoxChild)this.hbox4 [this.FlipButton];
			// Packed from the end, so flip and mute sit at the right of the video source row.
			flipButtonChild.PackType = Gtk.PackType.End;
			flipButtonChild.Position = 2;
			flipButtonChild.Expand = false;
			flipButtonChild.Fill = false;

			this.MuteButton = new Gtk.Button ();
			this.MuteButton.TooltipMarkup = "Mute the bar code scanner";
			this.MuteButton.CanFocus = true;
			this.MuteButton.Name = "MuteButton";
			this.MuteButton.UseUnderline = true;
			this.MuteButton.FocusOnClick = false;
			this.MuteButton.Relief = Gtk.ReliefStyle.None;
			Gtk.Alignment muteAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox muteBox = new Gtk.HBox ();
			muteBox.Spacing = 2;
			// Left empty; UpdateMuteButton sets MuteButton.Image to one of the two cached images.
			Gtk.Image muteButtonImage = new Gtk.Image ();
			muteBox.Add (muteButtonImage);
			Gtk.Label muteLabel = new Gtk.Label ();
			muteBox.Add (muteLabel);
			muteAlignment.Add (muteBox);
			this.MuteButton.Add (muteAlignment);
			this.hbox4.Add (this.MuteButton);
			Gtk.Box.BoxChild muteButtonChild = (Gtk.Box.BoxChild)this.hbox4 [this.MuteButton];
			muteButtonChild.PackType = Gtk.PackType.End;
			muteButtonChild.Position = 3;
			muteButtonChild.Expand = false;
			muteButtonChild.Fill = false;

			this.vbox2.Add (this.hbox4);
			Gtk.Box.BoxChild hbox4Child = (Gtk.Box.BoxChild)this.vbox2 [this.hbox4];
			hbox4Child.Position = 1;
			hbox4Child.Expand = false;
			hbox4Child.Fill = false;

			this.hbox1.Add (this.vbox2);
			Gtk.Box.BoxChild vbox2Child = (Gtk.Box.BoxChild)this.hbox1 [this.vbox2];
			vbox2Child.Position = 1;
			vbox2Child.Expand = false;
			vbox2Child.Fill = false;
			vbox2Child.Padding = 20;

			this.vbox1.Add (this.hbox1);
			Gtk.Box.BoxChild hbox1Child = (Gtk.Box.BoxChild)this.vbox1 [this.hbox1];
			hbox1Child.Position = 0;
			hbox1Child.Expand = false;
			hbox1Child.Fill = false;

			// Food list
			this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			// The view is bound to foodList here and again in the constructor.
			this.FoodView = new Gtk.NodeView (this.foodList);
			this.FoodView.CanFocus = true;
			this.FoodView.Name = "FoodView";
			this.GtkScrolledWindow.Add (this.FoodView);
			this.vbox1.Add (this.GtkScrolledWindow);
			Gtk.Box.BoxChild scrolledWindowChild = (Gtk.Box.BoxChild)this.vbox1 [this.GtkScrolledWindow];
			scrolledWindowChild.Position = 1;

			// Cancel / save buttons
			this.hbuttonbox1 = new Gtk.HButtonBox ();
			this.hbuttonbox1.Spacing = 5;
			this.hbuttonbox1.LayoutStyle = Gtk.ButtonBoxStyle.End;

			this.CancelButton = new Gtk.Button ();
			this.CancelButton.TooltipMarkup = "Discard changes";
			this.CancelButton.CanFocus = true;
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.UseUnderline = true;
			Gtk.Alignment cancelAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox cancelBox = new Gtk.HBox ();
			cancelBox.Spacing = 2;
			Gtk.Image cancelImage = new Gtk.Image ();
			cancelImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-cancel", Gtk.IconSize.Menu, 16);
			cancelBox.Add (cancelImage);
			Gtk.Label cancelLabel = new Gtk.Label ();
			cancelLabel.LabelProp = Catalog.GetString ("Cancel");
			cancelLabel.UseUnderline = true;
			cancelBox.Add (cancelLabel);
			cancelAlignment.Add (cancelBox);
			this.CancelButton.Add (cancelAlignment);
			this.hbuttonbox1.Add (this.CancelButton);
			Gtk.ButtonBox.ButtonBoxChild cancelButtonChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox1 [this.CancelButton];
			cancelButtonChild.Expand = false;
			cancelButtonChild.Fill = false;

			this.SaveButton = new Gtk.Button ();
			this.SaveButton.TooltipMarkup = "Save changes";
			this.SaveButton.CanFocus = true;
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.UseUnderline = true;
			Gtk.Alignment saveAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			Gtk.HBox saveBox = new Gtk.HBox ();
			saveBox.Spacing = 2;
			Gtk.Image saveImage = new Gtk.Image ();
			saveImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-save", Gtk.IconSize.Menu, 16);
			saveBox.Add (saveImage);
			Gtk.Label saveLabel = new Gtk.Label ();
			saveLabel.LabelProp = Catalog.GetString ("Save");
			saveLabel.UseUnderline = true;
			saveBox.Add (saveLabel);
			saveAlignment.Add (saveBox);
			this.SaveButton.Add (saveAlignment);
			this.hbuttonbox1.Add (this.SaveButton);
			Gtk.ButtonBox.ButtonBoxChild saveButtonChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox1 [this.SaveButton];
			saveButtonChild.Position = 1;
			saveButtonChild.Expand = false;
			saveButtonChild.Fill = false;

			this.vbox1.Add (this.hbuttonbox1);
			Gtk.Box.BoxChild hbuttonbox1Child = (Gtk.Box.BoxChild)this.vbox1 [this.hbuttonbox1];
			hbuttonbox1Child.Position = 2;
			hbuttonbox1Child.Expand = false;
			hbuttonbox1Child.Fill = false;

			this.Add (this.vbox1);
			// Children are shown but this widget itself is hidden; showing it later raises Shown,
			// whose handler opens the video device.
			if (this.Child != null)
				this.Child.ShowAll ();
			this.Hide ();

			// Handlers are attached only after every widget exists, so none of the property
			// settings above reach them.
			this.SelectIngredientButton.Clicked += new EventHandler (this.OnSelectIngredientButtonClicked);
			this.QuantitySpinbutton.ValueChanged += new EventHandler (this.OnQuantitySpinbuttonValueChanged);
			this.DuplicateButton.Clicked += new EventHandler (this.OnDuplicateButtonClicked);
			this.RemoveButton.Clicked += new EventHandler (this.OnRemoveButtonClicked);
			this.ClearBarCodeButton.Clicked += new EventHandler (this.OnClearBarCodeButtonClicked);
			this.ExpirationCalendar.MonthChanged += new EventHandler (this.CalendarChanged);
			this.ExpirationCalendar.DaySelected += new EventHandler (this.CalendarChanged);
			this.ExpirationCalendar.NextYear += new EventHandler (this.CalendarChanged);
			this.ExpirationCalendar.PrevYear += new EventHandler (this.CalendarChanged);
			this.AddButton.Clicked += new EventHandler (this.OnAddButtonClicked);
			this.scanner.BarScanned += new EventHandler<BarScannedArgs> (this.OnScannerBarScanned);
			this.VideoSourceComboBox.Changed += new EventHandler (this.OnVideoSourceComboBoxChanged);
			this.RefreshButton.Clicked += new EventHandler (this.OnRefreshButtonClicked);
			this.MuteButton.Clicked += new EventHandler (this.OnMuteButtonClicked);
			this.FlipButton.Toggled += new EventHandler (this.OnFlipButtonToggled);
			this.FoodView.CursorChanged += new EventHandler (this.OnFoodViewCursorChanged);
			this.CancelButton.Clicked += new EventHandler (this.OnCancelButtonClicked);
			this.SaveButton.Clicked += new EventHandler (this.OnSaveButtonClicked);
		}

		public FoodRegistrationActivity ()
		{
			// Build must come first, since everything below uses the widgets it creates.
			this.Build ();

			this.Destroyed += new EventHandler(this.HandleDestroyed);
			this.Hidden += new EventHandler(this.HandleHidden);
			this.Shown += new EventHandler(this.HandleShown);

			// When the scanner stops or reports an error, the combo box goes back to "No video",
			// and its change handler closes the scanner and clears currentDevice. NoVideoIter is
			// assigned in PopulateVideoSourceComboBox below, before that method selects anything.
			scanner.Stopped += delegate { VideoSourceComboBox.SetActiveIter (NoVideoIter); };
			scanner.Error   += delegate (object sender, ZBar.ErrorEventArgs e) {
				Console.WriteLine ("ZBar error i: " + e.Message);
				VideoSourceComboBox.SetActiveIter (NoVideoIter);
			};
			
			
			// Load and set flip value
			bool flip = (Cyvatix.BusinessLogic.Settings.Instance.GetValue ("FlipVideo", "True") == "True");
			// Only the exact text "True" turns flipping on, and a missing FlipVideo setting
			// defaults to it; the button is set to match so the two start in agreement.
			scanner.Flip = flip;
			FlipButton.Active = flip;
			PopulateVideoSourceComboBox ();
			
			// Muting defaults to off: only a stored "True" mutes, and UpdateMuteButton then shows
			// the matching icon.
			scanner.Mute = Cyvatix.BusinessLogic.Settings.Instance.GetValue ("MuteScanner", "False") == "True";
			UpdateMuteButton ();
				
			FoodView.NodeStore = foodList;
			// The description column reads node column 0 through the "text" attribute, while the
			// next two columns use cell data functions that format the adapter's Quantity and
			// ExpirationDate.
			FoodView.AppendColumn ("Description", new CellRendererText (), "text", 0);

			FoodView.AppendColumn ("Quantity", new CellRendererText (), delegate (TreeViewColumn tree_column, CellRenderer cell, ITreeNode node) {
				FoodItemAdapter item = (FoodItemAdapter)node;
				CellRendererText renderer = (CellRendererText)cell;
				renderer.Text = item.Quantity.ToString ();
			});

			FoodView.AppendColumn ("Expiration date", new CellRendererText (), delegate (Gtk.TreeViewColumn tree_column, Gtk.CellRenderer cell, Gtk.ITreeNode node) {
				FoodItemAdapter item = (FoodItemAdapter)node;
				CellRendererText renderer = (CellRendererText)cell;
				// Uses the current culture's long date pattern, so the time part of the expiration
				// is not shown.
				renderer.Text = item.ExpirationDate.ToLongDateString ();
			});

			// Single selection makes NodeSelection.SelectedNode name one item, which
			// OnFoodViewCursorChanged takes as current.
			FoodView.NodeSelection.Mode = SelectionMode.Single;

			// The editors start disabled because nothing is selected; UpdateEditor takes over from
			// the first change.
			SelectIngredientButton.Sensitive = false;
			QuantitySpinbutton.Sensitive = false;
			DuplicateButton.Sensitive = false;
			RemoveButton.Sensitive = false;

			SaveButton.Sensitive = false;
		}


		private void HandleHidden (object sender, EventArgs e) {
			// Closing on hide frees the video device while the screen is not visible;
			// currentDevice is kept, so HandleShown can reopen it.
			scanner.Close ();
		}

		void HandleDestroyed (object sender, EventArgs e) {
			// The flags are stored as bool.ToString text, "True" or "False", which is the form the
			// constructor compares against.
			Cyvatix.BusinessLogic.Settings.Instance ["FlipVideo"] = scanner.Flip.ToString ();   
			Cyvatix.BusinessLogic.Settings.Instance ["MuteScanner"] = scanner.Mute.ToString ();
			Cyvatix.BusinessLogic.Settings.Instance.Save ();

			scanner.Destroy();
			muteImage.Destroy();
			unmuteImage.Destroy();
			// The shared monitor instance is disposed after this widget's own images and scanner.
			Cyvatix.Activities.FoodRegistration.Devices.CaptureDeviceMonitor.Instance.Dispose ();
		}

		void HandleShown(object sender, EventArgs e) {
			// Opens the device recorded by PopulateVideoSourceComboBox or by the last combo box
			// change; with "No video" chosen, currentDevice is null and nothing opens.
			if (currentDevice != null)
				scanner.Open (currentDevice);
			// When the monitor reports SupportsAutoRefresh, the manual button is hidden, and the
			// list is then kept up only by HandleDeviceAdded and HandleDeviceRemoved.
			if (Cyvatix.Activities.FoodRegistration.Devices.CaptureDeviceMonitor.Instance.SupportsAutoRefresh)
				RefreshButton.Hide ();
		}


		/// <summary>
		/// Fills VideoSources once, at construction: the "No video" row first, then one row per
		/// monitored device in the monitor's order. Example: with two cameras the store holds "No
		/// video", camera A and camera B, and camera A becomes active.
		/// </summary>
		private void PopulateVideoSourceComboBox () {
			VideoSourceComboBox.Model = VideoSources;

			// Only the name column is given, so this row's path reads back as null; the handlers
			// use that null path to tell this row apart from a device.
			NoVideoIter = VideoSources.AppendValues ("No video");
			TreeIter? firstIter = null;
			foreach (var devInfo in Cyvatix.Activities.FoodRegistration.Devices.CaptureDeviceMonitor.Instance.Devices) {
				TreeIter iter = VideoSources.AppendValues (devInfo.Name, devInfo.DevicePath);
				if (!firstIter.HasValue)
					firstIter = iter;
			}
			// With no device found, "No video" is selected without the flag, so the change handler
			// runs, leaves currentDevice null and closes the scanner.
			if (firstIter.HasValue) {
				// The flag keeps OnVideoSourceComboBoxChanged from opening the scanner during
				// construction; the path is only recorded, and HandleShown opens it when the
				// widget appears.
				IgnoreVideoSourceComboBoxChanged = true;
				VideoSourceComboBox.SetActiveIter (firstIter.Value);
				IgnoreVideoSourceComboBoxChanged = false;
				currentDevice = (string) VideoSources.GetValue (firstIter.Value, 1);
			}
			else
				VideoSourceComboBox.SetActiveIter (NoVideoIter);

			// Subscribed after the initial fill, so later hot-plug events append to or remove from
			// the list built here.
			Cyvatix.Activities.FoodRegistration.Devices.CaptureDeviceMonitor.Instance.DeviceAdded   += HandleDeviceAdded;
			Cyvatix.Activities.FoodRegistration.Devices.CaptureDeviceMonitor.Instance.DeviceRemoved += HandleDeviceRemoved;
		}

		/// <summary>
		/// Reconciles VideoSources with the monitor's current Devices in three passes: deselect an
		/// active device that is gone, drop rows that are gone, and append new devices. A row
		/// counts as present only when both its name and its path equal those of a listed device.
		/// </summary>
		protected virtual void OnRefreshButtonClicked (object sender, System.EventArgs e) {
			// Collects each path met in the store walk; the last pass appends only devices whose
			// path is not in it.
			List<string> listedDevices = new List<string> ();

			var availableDevices = Cyvatix.Activities.FoodRegistration.Devices.CaptureDeviceMonitor.Instance.Devices;

			// First see if our current device is still available, if it is not set it to "No video"
			TreeIter activeIter;
			if (VideoSourceComboBox.GetActiveIter (out activeIter)) {
				string currentName = (string) VideoSources.GetValue (activeIter, 0);
				string currentPath = (string) VideoSources.GetValue (activeIter, 1);

				bool stillAvailable = false;
				foreach (var devInfo in availableDevices) {
					if (currentName != null && currentName == devInfo.Name &&
					    currentPath != null && currentPath == devInfo.DevicePath)
						stillAvailable = true;
				}

				// Switching to "No video" runs the change handler, which closes the scanner. When
				// "No video" is already active, its null path never matches, so it is simply
				// selected again.
				if (!stillAvailable)
					VideoSourceComboBox.SetActiveIter (NoVideoIter);
			}

			// Then iterate through the ListStore, removing devices that are no longer available.
			TreeIter iter;
			bool valid = VideoSources.GetIterFirst (out iter);
			while (valid) {
				string currentName = (string) VideoSources.GetValue (iter, 0);
				string currentPath = (string) VideoSources.GetValue (iter, 1);

				bool stillAvailable = false;
				foreach (var devInfo in availableDevices) {
					if (currentName != null && currentName == devInfo.Name &&
					    currentPath != null && currentPath == devInfo.DevicePath)
						stillAvailable = true;
				}

				// Paths are recorded before the removal check, and the Contains test stops rows
				// visited again after a restart from being added twice.
				if (currentPath != null && !listedDevices.Contains (currentPath))
					listedDevices.Add (currentPath);

				// After a removal the walk starts again from the first row instead of relying on
				// the iterator that Remove updated. This is simple but quadratic in the number of
				// rows. The "No video" row has no path and stays.
				if (!stillAvailable && currentPath != null) {
					VideoSources.Remove (ref iter);
					valid = VideoSources.GetIterFirst (out iter);
				}
				else {
					valid = VideoSources.IterNext (ref iter);
				}
			}

			// And finally iterate to the list of detected devices, and see if some of them are not
			// present in our list, and if they are not, add them to the bottom of it.
			foreach (var devInfo in availableDevices) {
				// Example: the store has "No video" and /dev/video0, and the devices are now
				// /dev/video0 and /dev/video1. The walk keeps both rows and lists /dev/video0, so
				// only /dev/video1 is appended here.
				if (!listedDevices.Contains (devInfo.DevicePath)) {
					TreeIter newiter = VideoSources.AppendValues (devInfo.Name, devInfo.DevicePath);
					// When "No video" is active, the appended device becomes active, and the
					// change handler opens it; when a device is already active, that selection is
					// kept.
					if (VideoSourceComboBox.GetActiveIter (out activeIter)) {
						string currentPath = (string) VideoSources.GetValue (activeIter, 1);
						if (currentPath == null)
							VideoSourceComboBox.SetActiveIter (newiter);
					}
				}
			}
		}

		void HandleDeviceAdded (object sender, Cyvatix.Activities.FoodRegistration.Devices.DeviceEventArgs e) {
			// The reported device is appended at the end without checking it against rows already
			// present.
			TreeIter iter = VideoSources.AppendValues (e.Name, e.DevicePath);

			TreeIter activeIter;
			// Same rule as the refresh pass: a new device is picked automatically only when "No
			// video" is active, and the change handler then opens the scanner on it.
			if (VideoSourceComboBox.GetActiveIter (out activeIter)) {
				string currentPath = (string) VideoSources.GetValue (activeIter, 1);
				if (currentPath == null)
					VideoSourceComboBox.SetActiveIter (iter);
			}
		}

		/// <summary>
		/// Removes every row whose name and path both match the event, after first switching a
		/// matching active row to "No video", so the scanner is closed before its row disappears.
		/// </summary>
		void HandleDeviceRemoved (object sender, Cyvatix.Activities.FoodRegistration.Devices.DeviceEventArgs e) {
			// VIDEO CAPTURE DEVICE REMOVED OR UNPLUGGED
			TreeIter activeIter;
			if (VideoSourceComboBox.GetActiveIter (out activeIter)) {
				string currentName = (string) VideoSources.GetValue (activeIter, 0);
				string currentPath = (string) VideoSources.GetValue (activeIter, 1);
				if (currentName != null && currentName == e.Name &&
				    currentPath != null && currentPath == e.DevicePath)
					VideoSourceComboBox.SetActiveIter (NoVideoIter);
			}

			TreeIter iter;
			bool valid = VideoSources.GetIterFirst (out iter);
			while (valid) {
				string currentName = (string) VideoSources.GetValue (iter, 0);
				string currentPath = (string) VideoSources.GetValue (iter, 1);
				if (currentName != null && currentName == e.Name &&
				    currentPath != null && currentPath == e.DevicePath) {
					VideoSources.Remove (ref iter);
					// The walk restarts from the first row after each removal, as in
					// OnRefreshButtonClicked, so repeated rows with the same name and path are all
					// removed.
					valid = VideoSources.GetIterFirst (out iter);
				}
				else {
					valid = VideoSources.IterNext (ref iter);
				}
			}
		}
		
		/// <summary>
		/// Keeps the scanner in step with the selection: a row with a path opens that device and
		/// records it, while "No video" or no active row closes the scanner and clears
		/// currentDevice. Selections made in code reach here too unless
		/// IgnoreVideoSourceComboBoxChanged is set.
		/// </summary>
		private void OnVideoSourceComboBoxChanged(object sender, System.EventArgs e) {
			if (IgnoreVideoSourceComboBoxChanged)
				return;
			
			TreeIter iter;
			if (VideoSourceComboBox.GetActiveIter(out iter)) {
				string newValue = (string) VideoSources.GetValue (iter, 1);
				if (newValue != null) {
					currentDevice = newValue;
					scanner.Open (newValue);
				}
				else {
					currentDevice = null;
					scanner.Close ();
				}
			}
			else {
				currentDevice = null;
				scanner.Close ();
			}
					
		}
		
		private void OnMuteButtonClicked(object sender, System.EventArgs e) {
			// The new mute state is written to settings only in HandleDestroyed.
			scanner.Mute = !scanner.Mute;
			UpdateMuteButton ();
		}
		
		/// <summary>
		/// Shows muteImage while muted and unmuteImage otherwise; the same two field images are
		/// reused on every toggle.
		/// </summary>
		private void UpdateMuteButton () {
			if (scanner.Mute)
				MuteButton.Image = muteImage;
			else
				MuteButton.Image = unmuteImage;
		}

		protected virtual void OnFlipButtonToggled (object sender, System.EventArgs e) {
			// The toggle's Active state drives scanner.Flip; the constructor sets both to the
			// stored value, so any run of this handler then writes the same value back.
			scanner.Flip = FlipButton.Active;
		}


		#region IActivity implementation
		/// <summary>
		/// The activity is its own widget, so the owner places this Bin directly.
		/// </summary>
		public Widget Widget { get { return this; } }

		IOwner owner;

		/// <summary>
		/// Must run before Save or Cancel is clicked, since both call owner.PopActivity; the
		/// subscription lets HandleActivityUnloading ask about unsaved items.
		/// </summary>
		public void Register (IOwner owner) {
			this.owner = owner;
			this.owner.ActivityUnloading += HandleActivityUnloading;
		}

		/// <summary>
		/// Detaches the handler before dropping the owner; without an earlier Register, owner is
		/// null and this throws.
		/// </summary>
		public void Unregister () {
			this.owner.ActivityUnloading -= HandleActivityUnloading;
			this.owner = null;
		}
		#endregion

		private void OnSaveButtonClicked (object sender, System.EventArgs e) {
			// Saving first leaves the list empty and cancelled true, so the unload that
			// PopActivity starts shows no dialog.
			SaveFoodList ();
			this.owner.PopActivity ();
		}

		private void SaveFoodList () {
			// Setting cancelled before leaving stops HandleActivityUnloading from showing the
			// save dialog for the list that was just written.
			cancelled = true;
			
			// Each FoodItem is saved in list order; clearing afterwards means the same items
			// cannot be saved twice from this screen.
			foreach (FoodItemAdapter item in foodList)
				item.FoodItem.Save ();

			foodList.Clear ();
			
			Cyvatix.BusinessLogic.Settings.Instance.Save ();
		}

		private void OnCancelButtonClicked (object sender, System.EventArgs e) {
			// cancelled becomes true only for an empty list. Example: with two scanned items
			// MoveNext returns true, cancelled is false, and HandleActivityUnloading offers the
			// save dialog.
			cancelled = !foodList.GetEnumerator ().MoveNext ();
			this.owner.PopActivity ();
		}

		/// <summary>
		/// This runs for every activity the owner unloads, so the check on e.Activity keeps the
		/// dialog to this screen. Apply saves the list and the unload goes on, Cancel sets e.Unload
		/// to false so the screen stays, and any other response lets the unload go ahead without
		/// saving.
		/// </summary>
		private void HandleActivityUnloading (object sender, ActivityUnloadedArgs e) {
			if (!cancelled && e.Activity == this) {
				SaveDialog sd = new SaveDialog ();
				ResponseType response = (ResponseType)sd.Run ();
				if (response == ResponseType.Apply)
					SaveFoodList ();
				else if (response == ResponseType.Cancel)
					e.Unload = false;

				// The dialog is hidden and disposed whatever the response.
				sd.Hide ();
				sd.Dispose ();
			}
		}

		private void OnRemoveButtonClicked (object sender, System.EventArgs e) {
			// The selection is cleared even if nothing was removed, and UpdateEditor then disables
			// the editors and recomputes Save and cancelled from the remaining items.
			if (current != null)
				foodList.RemoveNode (current);
			current = null;
			
			UpdateEditor ();
		}

		/// <summary>
		/// Adds an item chosen by ingredient alone. Example: an ingredient with a five-day shelf
		/// life, added at 10:00 on the 3rd, gets quantity 100 and expires at 10:00 on the 8th.
		/// </summary>
		private void OnAddButtonClicked (object sender, System.EventArgs e) {
			IngredientSelector dialog = new IngredientSelector (false);
			
			if (dialog.Run () == (int)ResponseType.Ok) {
				// Clearing the bar code first means the new item's quantity and ingredient edits
				// are not written to a previously scanned BarCode.
				this.OnClearBarCodeButtonClicked (this, e);
				
				Ingredient selectedIngredient = dialog.SelectedIngredient;
	
				current = new FoodItemAdapter (new FoodItem (100.0, selectedIngredient, DateTime.Now + selectedIngredient.ShelfLife, false));
				foodList.AddNode (current);
				// current is already the new node, so UpdateEditor loads its values into the
				// editor.
				FoodView.NodeSelection.SelectNode (current);
				UpdateEditor ();
			}
			// Destroyed on every response; a cancelled dialog leaves the list and selection
			// unchanged.
			dialog.Destroy ();
		}

		/// <summary>
		/// Replaces the selected item's ingredient and restarts its expiration from now plus the
		/// new ingredient's shelf life; with nothing selected, the click runs the add flow instead,
		/// including its bar code clearing.
		/// </summary>
		private void OnSelectIngredientButtonClicked (object sender, System.EventArgs e) {
			if (current != null) {
				IngredientSelector dialog = new IngredientSelector (current.FoodItem.Ingredient, false);
		
				if (dialog.Run () == (int)ResponseType.Ok) {
					current.FoodItem.Ingredient = dialog.SelectedIngredient;
					current.FoodItem.ExpirationDate = DateTime.Now + dialog.SelectedIngredient.ShelfLife;
					
					IngredientLabel.Text = current.FoodItem.Ingredient.ShortDescription;
					ExpirationCalendar.Date = current.FoodItem.ExpirationDate;
					// An associated bar code takes the new ingredient as well.
					if (code != null) {
						code.Ingredient = dialog.SelectedIngredient;
						code.Save ();
					}
					current.ReportChange (); // Update Gtk:TreeView 
				}
				dialog.Destroy ();
			}
			else {
				OnAddButtonClicked (this, e);
			}
		}
		
		/// <summary>
		/// Turns a scanned symbol into a list item. A known code gives an item at once, with the
		/// quantity and ingredient stored for it. An unknown code asks for an ingredient, saves a
		/// new BarCode with quantity 100 and the ingredient's long description as product name, and
		/// then adds the item.
		/// </summary>
		private void OnScannerBarScanned (object sender, BarScannedArgs e) {
			// A symbol that no bar code type stands for, such as a two-dimensional code, is not
			// registered.
			if (!Enum.IsDefined (typeof (BarCodeType), e.Symbol.Type.ToString ()))
				return;
			// IsDefined above compares by name, so a symbol passes only when its ZBar type name is
			// also a BarCodeType name; FromZBarType then maps it.
			BarCodeType type = FromZBarType (e.Symbol.Type);

			// code stays set after the scan, so later quantity and ingredient edits are also saved
			// to this bar code until it is cleared.
			code = BarCode.Find (e.Symbol.Data, type);

			if (code != null) {
				current = new FoodItemAdapter (new FoodItem (code.Quantity, code.Ingredient, DateTime.Now + code.Ingredient.ShelfLife, false));


				foodList.AddNode (current);
				FoodView.NodeSelection.SelectNode (current);
			}
			else {
				IngredientSelector dialog = new IngredientSelector (false);
		
				// If the dialog is dismissed, code stays null from the failed Find and no item is
				// added.
				if (dialog.Run () == (int)ResponseType.Ok) {
					Ingredient selectedIngredient = dialog.SelectedIngredient;
	
					// Saved before the item is made, so the next scan of the same code takes the
					// found branch and skips the dialog.
					code = new BarCode (e.Symbol.Data, type);
					code.ProductName = selectedIngredient.LongDescription;
					code.Quantity = 100.0;
					code.Ingredient = selectedIngredient;
					code.Save ();

					current = new FoodItemAdapter (new FoodItem (code.Quantity, code.Ingredient, DateTime.Now + code.Ingredient.ShelfLife, false));

					foodList.AddNode (current);
					FoodView.NodeSelection.SelectNode (current);
				}
				dialog.Destroy ();
			}
			
			// Runs after either branch, and after a dismissed dialog, so the editor always matches
			// current and code.
			UpdateEditor ();
		}
		
		
		protected virtual void OnClearBarCodeButtonClicked (object sender, System.EventArgs e) {
			// Only the link is dropped; the stored BarCode itself is not changed, and
			// OnAddButtonClicked calls this too.
			code = null;
			ClearBarCodeButton.Sensitive = false;
			this.BarCodeLabel.Text = "-";
			scanner.ResetLastItemScanned ();
		}
		
		
		/// <summary>
		/// Copies current and code into the editor. The editing controls are enabled only with a
		/// selected item, and the clear button only when a bar code is also linked.
		/// </summary>
		private void UpdateEditor () {
			SelectIngredientButton.Sensitive = current != null;
			ExpirationCalendar.Sensitive = current != null;
			RemoveButton.Sensitive = current != null;
			DuplicateButton.Sensitive = current != null;
			QuantitySpinbutton.Sensitive = current != null;
			ClearBarCodeButton.Sensitive = current != null && code != null;
			
			// Showing an item's quantity is no change of it, so it is not written to the item or to
			// the associated bar code.
			IgnoreQuantitySpinbuttonChanged = true;
			// With nothing selected, the quantity is set to 0, which the spin button's lower bound
			// raises to 1.
			if (current != null) {
				ExpirationCalendar.Date = current.FoodItem.ExpirationDate;
				QuantitySpinbutton.Value = current.FoodItem.Quantity;
				IngredientLabel.Text = current.FoodItem.Ingredient.LongDescription;
			}
			else {
				ExpirationCalendar.Date = DateTime.Now;
				QuantitySpinbutton.Value = 0.0;
				IngredientLabel.Text = "-";
			}
			IgnoreQuantitySpinbuttonChanged = false;
			
			if (current != null && code != null) {
				// The code text is escaped because the label takes markup, where a & or < in the
				// text would otherwise break the markup.
				BarCodeLabel.Markup = "<i>" + GLib.Markup.EscapeText(code.ToString()) + "</i>";
			}
			else
				this.BarCodeLabel.Text = "-";

			// cancelled and Save both follow whether the list has any node: one item or more
			// enables Save and brings up the save dialog on unload, and an empty list turns both
			// off.
			SaveButton.Sensitive = false;
			cancelled = true;
			if (foodList.GetEnumerator ().MoveNext ()) {
				cancelled = false;
				SaveButton.Sensitive = true;
			}
		}

		protected virtual void OnFoodViewCursorChanged (object sender, System.EventArgs e) {
			// The selected row becomes the item the editor works on, and the editor is reloaded
			// from it.
			current = (FoodItemAdapter)FoodView.NodeSelection.SelectedNode;
			UpdateEditor ();
		}

		/// <summary>
		/// UpdateEditor sets Value as well, and is ignored here, so only a quantity the user enters
		/// is written.
		/// </summary>
		protected virtual void OnQuantitySpinbuttonValueChanged (object sender, System.EventArgs e) {
			if (IgnoreQuantitySpinbuttonChanged)
				return;
			if (current != null) {
				current.FoodItem.Quantity = QuantitySpinbutton.Value;
				current.ReportChange (); // Update Gtk:TreeView 
			}
			// Example: typing 250 while a scanned code is linked sets the item to 250 and saves
			// 250 to the BarCode, so the next scan of that code creates an item of 250 g.
			if (code != null) {
				code.Quantity = QuantitySpinbutton.Value;
				code.Save ();
			}
		}

		/// <summary>
		/// Copies quantity, ingredient and expiration into a new item, which becomes current and
		/// selected. It reads current directly, so it relies on UpdateEditor disabling the button
		/// when nothing is selected.
		/// </summary>
		protected virtual void OnDuplicateButtonClicked (object sender, System.EventArgs e) {
			current = new FoodItemAdapter (new FoodItem (current.FoodItem.Quantity, current.FoodItem.Ingredient, current.ExpirationDate, false));
			foodList.AddNode (current);
			FoodView.NodeSelection.SelectNode (current);
			UpdateEditor ();
		}

		/// <summary>
		/// Wired to day, month and year changes, so any calendar move updates the selected item's
		/// expiration and its list row; with nothing selected the change is ignored.
		/// </summary>
		protected virtual void CalendarChanged (object sender, System.EventArgs e) {
			if (current != null) {
				current.FoodItem.ExpirationDate = ExpirationCalendar.Date;
				current.ReportChange (); // Update Gtk:TreeView 
			}
		}

		/// <summary>
		/// Symbol types not listed here throw; the scan handler lets only these through.
		/// </summary>
		private BarCodeType FromZBarType(ZBar.SymbolType symbol){
			// Each case maps a ZBar symbol type to the BarCodeType member with the same name.
			switch(symbol){
			case ZBar.SymbolType.UPCE:
				return BarCodeType.UPCE;
			case ZBar.SymbolType.UPCA:
				return BarCodeType.UPCA;
			case ZBar.SymbolType.CODE128:
				return BarCodeType.CODE128;
			case ZBar.SymbolType.CODE39:
				return BarCodeType.CODE39;
			case ZBar.SymbolType.EAN13:
				return BarCodeType.EAN13;
			case ZBar.SymbolType.EAN8:
				return BarCodeType.EAN8;
			case ZBar.SymbolType.I25:
				return BarCodeType.I25;
			case ZBar.SymbolType.ISBN10:
				return BarCodeType.ISBN10;
			case ZBar.SymbolType.ISBN13:
				return BarCodeType.ISBN13;
			case ZBar.SymbolType.PDF417:
				return BarCodeType.PDF417;
			}
			throw new Exception("Unknown barcode type...");
		}
	}
}
