/*
 * Builds the inventory screen's widget tree. On the left, a scrolled NodeView lists food items
 * above a Register button. On the right, after a vertical separator, are a detail column of
 * labels, the Consume, Edit and Delete buttons, and three more label rows. The constructor calls
 * Build first, then disables the three action buttons, adds the view's columns and assigns the
 * node store, so every field here must exist before that code runs. Cursor changes then refresh
 * the detail labels and button sensitivity through UpdateFoodItem, and button clicks open dialogs
 * or push the registration activity.
 */
namespace Cyvatix.Activities.Inventory
{
	public partial class InventoryActivity
	{
		private Gtk.HBox hbox2;
		private Gtk.VBox vbox1;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		/// <summary>
		/// The single list of food items; its current selection is what UpdateFoodItem and
		/// UpdateGrey read to fill the detail labels and enable the action buttons.
		/// </summary>
		private Gtk.NodeView foodItemView;
		private Gtk.HBox hbox1;
		private Gtk.HButtonBox hbuttonbox1;
		private Gtk.Button RegisterBtn;
		private Gtk.HBox hbox3;
		private Gtk.VSeparator vseparator2;
		private Gtk.VBox vbox2;
		private Gtk.Label label5;
		/// <summary>
		/// Detail labels filled by UpdateFoodItem for the selected item and emptied when nothing is
		/// selected.
		/// </summary>
		private Gtk.Label lbIngre;
		private Gtk.Label lbAmount;
		private Gtk.Label lbExpire;
		private Gtk.Label lbshelf;
		private Gtk.HBox hbox4;
		/// <summary>
		/// Consume, Edit and Delete act on the selected row and start insensitive until UpdateGrey
		/// finds a selection.
		/// </summary>
		private Gtk.Button ConsumeBnt;
		private Gtk.Button Editbnt;
		private Gtk.Button Deletebnt;
		private Gtk.HBox hbox6;
		private Gtk.Label label6;
		private Gtk.HBox hbox7;
		private Gtk.Label label8;
		private Gtk.HBox hbox5;
		private Gtk.Label label7;

		protected virtual void Build ()
		{
			// Stetic.Gui.Initialize only sets a static flag on its first call and ignores the
			// widget, so calling it on every construction is harmless.
			Stetic.Gui.Initialize (this);
			// Widget Cyvatix.Activities.Inventory.InventoryActivity
			Stetic.BinContainer.Attach (this);
			this.Name = "Cyvatix.Activities.Inventory.InventoryActivity";
			// Container child Cyvatix.Activities.Inventory.InventoryActivity.Gtk.Container+ContainerChild
			this.hbox2 = new Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			// Container child hbox2.Gtk.Box+BoxChild
			this.vbox1 = new Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 6;
			// Container child vbox1.Gtk.Box+BoxChild
			this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			// Container child GtkScrolledWindow.Gtk.Container+ContainerChild
			this.foodItemView = new Gtk.NodeView (this.storage);
			this.foodItemView.TooltipMarkup = "Displaying the current inventory";
			this.foodItemView.CanFocus = true;
			this.foodItemView.Name = "foodItemView";
			this.GtkScrolledWindow.Add (this.foodItemView);
			this.vbox1.Add (this.GtkScrolledWindow);
			// Indexing a Box with a child returns that child's packing properties; the scrolled
			// window keeps the expand and fill it got from Add, so it takes all spare height above
			// the button row.
			Gtk.Box.BoxChild w2 = ((Gtk.Box.BoxChild)(this.vbox1 [this.GtkScrolledWindow]));
			w2.Position = 0;
			// Container child vbox1.Gtk.Box+BoxChild
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			// Container child hbox1.Gtk.Box+BoxChild
			this.hbuttonbox1 = new Gtk.HButtonBox ();
			// Start layout packs the Register button against the left edge instead of spreading it
			// across the row.
			this.hbuttonbox1.LayoutStyle = Gtk.ButtonBoxStyle.Start;
			// Container child hbuttonbox1.Gtk.ButtonBox+ButtonBoxChild
			this.RegisterBtn = new Gtk.Button ();
			this.RegisterBtn.TooltipMarkup = "Add new groceries to the inventory";
			this.RegisterBtn.CanFocus = true;
			this.RegisterBtn.Name = "RegisterBtn";
			this.RegisterBtn.UseUnderline = true;
			// Container child RegisterBtn.Gtk.Container+ContainerChild
			Gtk.Alignment w3 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			Gtk.HBox w4 = new Gtk.HBox ();
			w4.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Image w5 = new Gtk.Image ();
			// IconLoader tries the widget's style, then the default theme at 16 pixels, then the
			// missing-image icon, and finally draws a white square with a red cross; for 16 pixels
			// the cross runs from 4 to 11 on each axis.
			w5.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-add", Gtk.IconSize.Menu, 16);
			w4.Add (w5);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Label w7 = new Gtk.Label ();
			w7.LabelProp = Mono.Unix.Catalog.GetString ("Register groceries");
			w7.UseUnderline = true;
			w4.Add (w7);
			w3.Add (w4);
			this.RegisterBtn.Add (w3);
			this.hbuttonbox1.Add (this.RegisterBtn);
			Gtk.ButtonBox.ButtonBoxChild w11 = ((Gtk.ButtonBox.ButtonBoxChild)(this.hbuttonbox1 [this.RegisterBtn]));
			w11.Expand = false;
			w11.Fill = false;
			this.hbox1.Add (this.hbuttonbox1);
			Gtk.Box.BoxChild w12 = ((Gtk.Box.BoxChild)(this.hbox1 [this.hbuttonbox1]));
			w12.Position = 0;
			this.vbox1.Add (this.hbox1);
			Gtk.Box.BoxChild w13 = ((Gtk.Box.BoxChild)(this.vbox1 [this.hbox1]));
			w13.Position = 1;
			// Expand and Fill false keep the button row at the button's own height, leaving the
			// extra space to the list above it.
			w13.Expand = false;
			w13.Fill = false;
			this.hbox2.Add (this.vbox1);
			Gtk.Box.BoxChild w14 = ((Gtk.Box.BoxChild)(this.hbox2 [this.vbox1]));
			// vbox1 keeps default packing in hbox2, so the list column widens with the window
			// while the details column does not.
			w14.Position = 0;
			// Container child hbox2.Gtk.Box+BoxChild
			this.hbox3 = new Gtk.HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;
			// Container child hbox3.Gtk.Box+BoxChild
			this.vseparator2 = new Gtk.VSeparator ();
			this.vseparator2.Name = "vseparator2";
			this.hbox3.Add (this.vseparator2);
			Gtk.Box.BoxChild w15 = ((Gtk.Box.BoxChild)(this.hbox3 [this.vseparator2]));
			w15.Position = 0;
			// The separator only takes its natural width between the list and the details.
			w15.Expand = false;
			w15.Fill = false;
			// Container child hbox3.Gtk.Box+BoxChild
			this.vbox2 = new Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			// Container child vbox2.Gtk.Box+BoxChild
			this.label5 = new Gtk.Label ();
			this.label5.Name = "label5";
			this.vbox2.Add (this.label5);
			Gtk.Box.BoxChild w16 = ((Gtk.Box.BoxChild)(this.vbox2 [this.label5]));
			w16.Position = 0;
			w16.Expand = false;
			w16.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.lbIngre = new Gtk.Label ();
			// A 200 pixel width request keeps the details column from collapsing when no item is
			// selected and all labels are empty.
			this.lbIngre.WidthRequest = 200;
			this.lbIngre.Name = "lbIngre";
			this.lbIngre.Xalign = 0F;
			// Markup is enabled because UpdateFoodItem writes the ingredient description wrapped
			// in bold tags.
			this.lbIngre.UseMarkup = true;
			this.vbox2.Add (this.lbIngre);
			Gtk.Box.BoxChild w17 = ((Gtk.Box.BoxChild)(this.vbox2 [this.lbIngre]));
			w17.Position = 1;
			w17.Expand = false;
			w17.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.lbAmount = new Gtk.Label ();
			this.lbAmount.Name = "lbAmount";
			this.lbAmount.Xalign = 0F;
			this.vbox2.Add (this.lbAmount);
			Gtk.Box.BoxChild w18 = ((Gtk.Box.BoxChild)(this.vbox2 [this.lbAmount]));
			w18.Position = 2;
			w18.Expand = false;
			w18.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.lbExpire = new Gtk.Label ();
			this.lbExpire.Name = "lbExpire";
			this.lbExpire.Xalign = 0F;
			// UpdateFoodItem sets this label through Markup for an expired item and through Text
			// otherwise, so markup must be on for the italic form.
			this.lbExpire.UseMarkup = true;
			this.vbox2.Add (this.lbExpire);
			Gtk.Box.BoxChild w19 = ((Gtk.Box.BoxChild)(this.vbox2 [this.lbExpire]));
			w19.Position = 3;
			w19.Expand = false;
			w19.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.lbshelf = new Gtk.Label ();
			this.lbshelf.Name = "lbshelf";
			this.lbshelf.Xalign = 0F;
			this.vbox2.Add (this.lbshelf);
			Gtk.Box.BoxChild w20 = ((Gtk.Box.BoxChild)(this.vbox2 [this.lbshelf]));
			w20.Position = 4;
			w20.Expand = false;
			w20.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.hbox4 = new Gtk.HBox ();
			this.hbox4.Name = "hbox4";
			this.hbox4.Spacing = 6;
			// Container child hbox4.Gtk.Box+BoxChild
			this.ConsumeBnt = new Gtk.Button ();
			this.ConsumeBnt.TooltipMarkup = "Consume some of the selected grocery";
			this.ConsumeBnt.CanFocus = true;
			this.ConsumeBnt.Name = "ConsumeBnt";
			this.ConsumeBnt.UseUnderline = true;
			// Container child ConsumeBnt.Gtk.Container+ContainerChild
			Gtk.Alignment w21 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			Gtk.HBox w22 = new Gtk.HBox ();
			w22.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Image w23 = new Gtk.Image ();
			// This icon comes from an embedded resource rather than the theme, so IconLoader's
			// placeholder fallback does not apply to it.
			w23.Pixbuf = Gdk.Pixbuf.LoadFromResource ("Consume.png");
			w22.Add (w23);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Label w25 = new Gtk.Label ();
			w25.LabelProp = Mono.Unix.Catalog.GetString ("Consume");
			w25.UseUnderline = true;
			w22.Add (w25);
			w21.Add (w22);
			this.ConsumeBnt.Add (w21);
			this.hbox4.Add (this.ConsumeBnt);
			Gtk.Box.BoxChild w29 = ((Gtk.Box.BoxChild)(this.hbox4 [this.ConsumeBnt]));
			w29.Position = 0;
			w29.Expand = false;
			w29.Fill = false;
			// Container child hbox4.Gtk.Box+BoxChild
			this.Editbnt = new Gtk.Button ();
			this.Editbnt.TooltipMarkup = "Edit the selected grocery";
			this.Editbnt.CanFocus = true;
			this.Editbnt.Name = "Editbnt";
			this.Editbnt.UseUnderline = true;
			// Container child Editbnt.Gtk.Container+ContainerChild
			Gtk.Alignment w30 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			Gtk.HBox w31 = new Gtk.HBox ();
			w31.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Image w32 = new Gtk.Image ();
			w32.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-edit", Gtk.IconSize.Menu, 16);
			w31.Add (w32);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Label w34 = new Gtk.Label ();
			w34.LabelProp = Mono.Unix.Catalog.GetString ("Edit");
			w34.UseUnderline = true;
			w31.Add (w34);
			w30.Add (w31);
			this.Editbnt.Add (w30);
			this.hbox4.Add (this.Editbnt);
			Gtk.Box.BoxChild w38 = ((Gtk.Box.BoxChild)(this.hbox4 [this.Editbnt]));
			w38.Position = 1;
			w38.Expand = false;
			w38.Fill = false;
			// Container child hbox4.Gtk.Box+BoxChild
			this.Deletebnt = new Gtk.Button ();
			this.Deletebnt.TooltipMarkup = "Delete the selected grocery";
			this.Deletebnt.CanFocus = true;
			this.Deletebnt.Name = "Deletebnt";
			this.Deletebnt.UseUnderline = true;
			// Container child Deletebnt.Gtk.Container+ContainerChild
			Gtk.Alignment w39 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			Gtk.HBox w40 = new Gtk.HBox ();
			w40.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Image w41 = new Gtk.Image ();
			w41.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-delete", Gtk.IconSize.Menu, 16);
			w40.Add (w41);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Label w43 = new Gtk.Label ();
			w43.LabelProp = Mono.Unix.Catalog.GetString ("Delete");
			w43.UseUnderline = true;
			w40.Add (w43);
			w39.Add (w40);
			this.Deletebnt.Add (w39);
			this.hbox4.Add (this.Deletebnt);
			Gtk.Box.BoxChild w47 = ((Gtk.Box.BoxChild)(this.hbox4 [this.Deletebnt]));
			w47.Position = 2;
			w47.Expand = false;
			w47.Fill = false;
			this.vbox2.Add (this.hbox4);
			Gtk.Box.BoxChild w48 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox4]));
			// The button row sits at position 5, directly under the four detail labels and above
			// the three extra label rows.
			w48.Position = 5;
			w48.Expand = false;
			w48.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.hbox6 = new Gtk.HBox ();
			this.hbox6.Name = "hbox6";
			this.hbox6.Spacing = 6;
			// Container child hbox6.Gtk.Box+BoxChild
			this.label6 = new Gtk.Label ();
			this.label6.Name = "label6";
			this.hbox6.Add (this.label6);
			// Unlike label8 and label7, label6 keeps the default expand and fill from Add within
			// its row.
			Gtk.Box.BoxChild w49 = ((Gtk.Box.BoxChild)(this.hbox6 [this.label6]));
			w49.Position = 0;
			this.vbox2.Add (this.hbox6);
			Gtk.Box.BoxChild w50 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox6]));
			w50.Position = 6;
			w50.Expand = false;
			w50.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.hbox7 = new Gtk.HBox ();
			this.hbox7.Name = "hbox7";
			this.hbox7.Spacing = 6;
			// Container child hbox7.Gtk.Box+BoxChild
			this.label8 = new Gtk.Label ();
			this.label8.Name = "label8";
			this.hbox7.Add (this.label8);
			Gtk.Box.BoxChild w51 = ((Gtk.Box.BoxChild)(this.hbox7 [this.label8]));
			w51.Position = 0;
			w51.Expand = false;
			w51.Fill = false;
			this.vbox2.Add (this.hbox7);
			Gtk.Box.BoxChild w52 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox7]));
			w52.Position = 7;
			w52.Expand = false;
			w52.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.hbox5 = new Gtk.HBox ();
			this.hbox5.Name = "hbox5";
			this.hbox5.Spacing = 6;
			// Container child hbox5.Gtk.Box+BoxChild
			this.label7 = new Gtk.Label ();
			this.label7.Name = "label7";
			this.hbox5.Add (this.label7);
			Gtk.Box.BoxChild w53 = ((Gtk.Box.BoxChild)(this.hbox5 [this.label7]));
			w53.Position = 0;
			w53.Expand = false;
			w53.Fill = false;
			this.vbox2.Add (this.hbox5);
			Gtk.Box.BoxChild w54 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox5]));
			w54.Position = 8;
			w54.Expand = false;
			w54.Fill = false;
			this.hbox3.Add (this.vbox2);
			Gtk.Box.BoxChild w55 = ((Gtk.Box.BoxChild)(this.hbox3 [this.vbox2]));
			w55.Position = 1;
			w55.Expand = false;
			w55.Fill = false;
			this.hbox2.Add (this.hbox3);
			Gtk.Box.BoxChild w56 = ((Gtk.Box.BoxChild)(this.hbox2 [this.hbox3]));
			// Expand and Fill false keep the details column at its requested width; only the list
			// column absorbs horizontal resizing.
			w56.Position = 1;
			w56.Expand = false;
			w56.Fill = false;
			this.Add (this.hbox2);
			// ShowAll on the child makes every descendant visible in one step, so none of the
			// widgets created above need an individual Show call.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The activity itself stays hidden after Build; when it is later shown, the Shown
			// handler hooked in the constructor clears and refills the store sorted by expiration
			// date.
			this.Hide ();
			// Handlers are connected only after the whole tree exists, since UpdateFoodItem reads
			// the labels and buttons. A cursor change refreshes the details and button
			// sensitivity, and activating a row opens the same edit dialog as the Edit button.
			this.foodItemView.CursorChanged += new System.EventHandler (this.OnFoodItemViewCursorChanged);
			this.foodItemView.RowActivated += new Gtk.RowActivatedHandler (this.OnFoodItemViewRowActivated);
			// Register pushes the registration activity through the owner, so it relies on
			// Register having stored an owner first.
			this.RegisterBtn.Clicked += new System.EventHandler (this.OnRegisterBtnClicked);
			this.ConsumeBnt.Clicked += new System.EventHandler (this.OnConsumeBntClicked);
			this.Editbnt.Clicked += new System.EventHandler (this.OnEditbntClicked);
			this.Deletebnt.Clicked += new System.EventHandler (this.OnDeletebntClicked);
		}
	}
}
