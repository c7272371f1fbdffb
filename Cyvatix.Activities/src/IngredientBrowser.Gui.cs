/*
 * Builds the ingredient browser's widget tree. The top row holds two flat icon-and-caption
 * buttons, with a label packed at the far end. Below it sit a column of four action buttons, a
 * scrollable tree view, a separator and an embedded IngredientViewer. Build creates each widget,
 * places it in its parent box with an explicit position and packing, and finishes by showing all
 * children while keeping the browser hidden. The constructor in IngredientBrowser.cs calls Build
 * first, because tvIngredients must exist before it is filled.
 */
namespace Cyvatix.Activities {
	using Gtk;
	
	
	// This class is generated from the corresponding Stetic .ui file.
	// It contains a partial implementation of the user interface. Widgets
	// are accessible through widget properties.
	public partial class IngredientBrowser {
		
		private Gtk.VBox bxMain;
		
		private Gtk.HBox hbox1;
		
		private Gtk.Button button3;
		
		private Gtk.Button button4;
		
		private Gtk.Label label1;
		
		private Gtk.HBox bxMain2;
		
		private Gtk.VBox bxButtons;
		
		private Gtk.Button btAddToShoppingList;
		
		private Gtk.Button btIngredientViewer;
		
		private Gtk.Button btDeleteIngredient;
		
		private Gtk.Button btAddIngredient;
		
		private Gtk.Label label4;
		
		private Gtk.ScrolledWindow swIngredients;
		
		private Gtk.TreeView tvIngredients;
		
		private Gtk.VSeparator vseparator1;
		
		private IngredientViewer ingredientviewer1;
		
		protected virtual void Build() {
			// Both setup calls run before any child is created, so every widget below is added
			// into an already attached bin.
			global::Stetic.Gui.Initialize(this);
			// Widget Cyvatix.Activities.IngredientBrowser
			global::Stetic.BinContainer.Attach(this);
			this.Name = "Cyvatix.Activities.IngredientBrowser";
			// Container child Cyvatix.Activities.IngredientBrowser.Gtk.Container+ContainerChild
			this.bxMain = new global::Gtk.VBox();
			this.bxMain.Name = "bxMain";
			this.bxMain.Spacing = 6;
			// Container child bxMain.Gtk.Box+BoxChild
			this.hbox1 = new global::Gtk.HBox();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			// Container child hbox1.Gtk.Box+BoxChild
			this.button3 = new global::Gtk.Button();
			this.button3.CanFocus = true;
			this.button3.Name = "button3";
			this.button3.UseUnderline = true;
			// Relief None and Xalign 0 give a flat, left-aligned button. Its content is an
			// alignment that holds an icon and a caption.
			this.button3.Relief = global::Gtk.ReliefStyle.None;
			this.button3.Xalign = 0F;
			// Container child button3.Gtk.Container+ContainerChild
			global::Gtk.Alignment w2 = new global::Gtk.Alignment(0F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			global::Gtk.HBox w3 = new global::Gtk.HBox();
			// Alignment w2 (xalign 0, yalign 0.5, scale 0) keeps the icon and text at natural
			// size, on the left and centred vertically. w3 places them 2 pixels apart.
			w3.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			global::Gtk.Image w4 = new global::Gtk.Image();
			// A 16-pixel, menu-size icon looked up by stock name. button4 below loads the same
			// icon.
			w4.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "stock_data-next", global::Gtk.IconSize.Menu, 16);
			w3.Add(w4);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			global::Gtk.Label w6 = new global::Gtk.Label();
			// Catalog.GetString supplies the translated caption, and UseUnderline turns an
			// underscore into a mnemonic.
			w6.LabelProp = global::Mono.Unix.Catalog.GetString("Inventory");
			w6.UseUnderline = true;
			w3.Add(w6);
			w2.Add(w3);
			this.button3.Add(w2);
			this.hbox1.Add(this.button3);
			global::Gtk.Box.BoxChild w10 = ((global::Gtk.Box.BoxChild)(this.hbox1[this.button3]));
			w10.Position = 0;
			w10.Expand = false;
			// Both buttons keep their natural width, so they sit side by side at the start of the
			// row.
			w10.Fill = false;
			// Container child hbox1.Gtk.Box+BoxChild
			this.button4 = new global::Gtk.Button();
			this.button4.CanFocus = true;
			this.button4.Name = "button4";
			this.button4.UseUnderline = true;
			this.button4.Relief = global::Gtk.ReliefStyle.None;
			this.button4.Xalign = 0F;
			// Container child button4.Gtk.Container+ContainerChild
			global::Gtk.Alignment w11 = new global::Gtk.Alignment(0F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			global::Gtk.HBox w12 = new global::Gtk.HBox();
			w12.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			global::Gtk.Image w13 = new global::Gtk.Image();
			w13.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "stock_data-next", global::Gtk.IconSize.Menu, 16);
			w12.Add(w13);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			global::Gtk.Label w15 = new global::Gtk.Label();
			w15.LabelProp = global::Mono.Unix.Catalog.GetString("Ingredients");
			w15.UseUnderline = true;
			w12.Add(w15);
			w11.Add(w12);
			this.button4.Add(w11);
			this.hbox1.Add(this.button4);
			global::Gtk.Box.BoxChild w19 = ((global::Gtk.Box.BoxChild)(this.hbox1[this.button4]));
			w19.Position = 1;
			w19.Expand = false;
			w19.Fill = false;
			// Container child hbox1.Gtk.Box+BoxChild
			this.label1 = new global::Gtk.Label();
			this.label1.Name = "label1";
			this.hbox1.Add(this.label1);
			global::Gtk.Box.BoxChild w20 = ((global::Gtk.Box.BoxChild)(this.hbox1[this.label1]));
			// PackType.End packs label1 from the right-hand side of hbox1, so it lands at the far
			// edge, opposite the two buttons.
			w20.PackType = global::Gtk.PackType.End;
			w20.Position = 2;
			w20.Expand = false;
			w20.Fill = false;
			// Container child bxMain.Gtk.Box+BoxChild
			this.bxMain.Add(this.hbox1);
			global::Gtk.Box.BoxChild w21 = ((global::Gtk.Box.BoxChild)(this.bxMain[this.hbox1]));
			w21.Position = 0;
			// The top row keeps its natural height. bxMain2 keeps default packing and receives the
			// remaining height.
			w21.Expand = false;
			w21.Fill = false;
			// Container child bxMain.Gtk.Box+BoxChild
			this.bxMain2 = new global::Gtk.HBox();
			this.bxMain2.Name = "bxMain2";
			this.bxMain2.Spacing = 6;
			// Container child bxMain2.Gtk.Box+BoxChild
			this.bxButtons = new global::Gtk.VBox();
			this.bxButtons.Name = "bxButtons";
			this.bxButtons.Spacing = 6;
			// Container child bxButtons.Gtk.Box+BoxChild
			this.btAddToShoppingList = new global::Gtk.Button();
			this.btAddToShoppingList.CanFocus = true;
			this.btAddToShoppingList.Name = "btAddToShoppingList";
			this.btAddToShoppingList.UseUnderline = true;
			// The four action buttons stack top-down in positions 0 to 3, each at natural height.
			this.btAddToShoppingList.Label = global::Mono.Unix.Catalog.GetString("Add to shopping list");
			this.bxButtons.Add(this.btAddToShoppingList);
			global::Gtk.Box.BoxChild w22 = ((global::Gtk.Box.BoxChild)(this.bxButtons[this.btAddToShoppingList]));
			w22.Position = 0;
			w22.Expand = false;
			w22.Fill = false;
			// Container child bxButtons.Gtk.Box+BoxChild
			this.btIngredientViewer = new global::Gtk.Button();
			this.btIngredientViewer.CanFocus = true;
			this.btIngredientViewer.Name = "btIngredientViewer";
			this.btIngredientViewer.UseUnderline = true;
			this.btIngredientViewer.Label = global::Mono.Unix.Catalog.GetString("View");
			this.bxButtons.Add(this.btIngredientViewer);
			global::Gtk.Box.BoxChild w23 = ((global::Gtk.Box.BoxChild)(this.bxButtons[this.btIngredientViewer]));
			w23.Position = 1;
			w23.Expand = false;
			w23.Fill = false;
			// Container child bxButtons.Gtk.Box+BoxChild
			this.btDeleteIngredient = new global::Gtk.Button();
			this.btDeleteIngredient.CanFocus = true;
			this.btDeleteIngredient.Name = "btDeleteIngredient";
			this.btDeleteIngredient.UseUnderline = true;
			this.btDeleteIngredient.Label = global::Mono.Unix.Catalog.GetString("Delete");
			this.bxButtons.Add(this.btDeleteIngredient);
			global::Gtk.Box.BoxChild w24 = ((global::Gtk.Box.BoxChild)(this.bxButtons[this.btDeleteIngredient]));
			w24.Position = 2;
			w24.Expand = false;
			w24.Fill = false;
			// Container child bxButtons.Gtk.Box+BoxChild
			this.btAddIngredient = new global::Gtk.Button();
			this.btAddIngredient.CanFocus = true;
			this.btAddIngredient.Name = "btAddIngredient";
			this.btAddIngredient.UseUnderline = true;
			this.btAddIngredient.Label = global::Mono.Unix.Catalog.GetString("Add new ingredient");
			this.bxButtons.Add(this.btAddIngredient);
			global::Gtk.Box.BoxChild w25 = ((global::Gtk.Box.BoxChild)(this.bxButtons[this.btAddIngredient]));
			w25.Position = 3;
			w25.Expand = false;
			w25.Fill = false;
			// Container child bxButtons.Gtk.Box+BoxChild
			this.label4 = new global::Gtk.Label();
			this.label4.Name = "label4";
			this.bxButtons.Add(this.label4);
			global::Gtk.Box.BoxChild w26 = ((global::Gtk.Box.BoxChild)(this.bxButtons[this.label4]));
			// Because it is packed at the end, label4 sits at the bottom of the button column,
			// below all four buttons.
			w26.PackType = global::Gtk.PackType.End;
			w26.Position = 4;
			w26.Expand = false;
			w26.Fill = false;
			this.bxMain2.Add(this.bxButtons);
			global::Gtk.Box.BoxChild w27 = ((global::Gtk.Box.BoxChild)(this.bxMain2[this.bxButtons]));
			w27.Position = 0;
			// The button column keeps its natural width.
			w27.Expand = false;
			w27.Fill = false;
			// Container child bxMain2.Gtk.Box+BoxChild
			this.swIngredients = new global::Gtk.ScrolledWindow();
			this.swIngredients.Name = "swIngredients";
			// ShadowType.In draws a sunken frame around the list. swIngredients keeps default
			// packing, which makes it the only child of bxMain2 that expands into spare width.
			this.swIngredients.ShadowType = global::Gtk.ShadowType.In;
			// Container child swIngredients.Gtk.Container+ContainerChild
			this.tvIngredients = new global::Gtk.TreeView();
			this.tvIngredients.CanFocus = true;
			this.tvIngredients.Name = "tvIngredients";
			this.swIngredients.Add(this.tvIngredients);
			this.bxMain2.Add(this.swIngredients);
			global::Gtk.Box.BoxChild w29 = ((global::Gtk.Box.BoxChild)(this.bxMain2[this.swIngredients]));
			w29.Position = 1;
			// Container child bxMain2.Gtk.Box+BoxChild
			this.vseparator1 = new global::Gtk.VSeparator();
			this.vseparator1.Name = "vseparator1";
			this.bxMain2.Add(this.vseparator1);
			global::Gtk.Box.BoxChild w30 = ((global::Gtk.Box.BoxChild)(this.bxMain2[this.vseparator1]));
			w30.Position = 2;
			// The separator stays at its natural width between the list and the viewer.
			w30.Expand = false;
			w30.Fill = false;
			// Container child bxMain2.Gtk.Box+BoxChild
			this.ingredientviewer1 = new global::Cyvatix.Activities.IngredientViewer();
			this.ingredientviewer1.Name = "ingredientviewer1";
			this.bxMain2.Add(this.ingredientviewer1);
			global::Gtk.Box.BoxChild w31 = ((global::Gtk.Box.BoxChild)(this.bxMain2[this.ingredientviewer1]));
			w31.Position = 3;
			w31.Expand = false;
			w31.Fill = false;
			this.bxMain.Add(this.bxMain2);
			global::Gtk.Box.BoxChild w32 = ((global::Gtk.Box.BoxChild)(this.bxMain[this.bxMain2]));
			w32.Position = 1;
			this.Add(this.bxMain);
			// ShowAll reveals every descendant, and then Hide keeps the browser itself hidden
			// until its container shows it.
			if ((this.Child != null)) {
				this.Child.ShowAll();
			}
			this.Hide();
		}
	}
}
