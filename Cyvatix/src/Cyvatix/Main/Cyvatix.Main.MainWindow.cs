/*
 * Builds the main window's widget tree in code: a vertical stack of a top bar, a content row and a
 * status bar. The top bar holds the Home button and the user and activity comboboxes, while the
 * content row pairs the box that shows the current activity with a collapsible shopping list side
 * panel. Build only lays out widgets and wires the click and delete events. Filling the
 * comboboxes, the content box and the shopping list panel happens afterwards in the MainWindowOps
 * constructor, which must call Build first because every field here is null until then.
 */
namespace Cyvatix.Main
{
	public partial class MainWindow
	{
		private Gtk.UIManager UIManager;
		
		private Gtk.VBox vbox2;
		
		private Gtk.HBox hbox1;
		
		private Gtk.Button HomeButton;
		
		private Gtk.Label label1;
		
		private Gtk.ComboBox userCombobox;
		
		private Gtk.Label label2;
		
		private Gtk.ComboBox activityCombobox;
		
		/// <summary>
		/// Packed last into the top bar with the default expanding packing, so it takes the spare
		/// width and the controls before it stay at their natural size on the left.
		/// </summary>
		private Gtk.Fixed fixed1;
		
		private Gtk.HBox hbox2;
		
		/// <summary>
		/// Holds the view of whichever activity is on top of the stack; SetActivity and
		/// CloseActivity add and remove that one child.
		/// </summary>
		private Gtk.HBox contentbox;
		
		private Gtk.VBox vbox3;
		
		private Gtk.Button btnShowHideShoppingList;
		
		private Gtk.Table ShoppingListHandleTable;
		
		/// <summary>
		/// Drawn in the shopping list handle; ShowHideShoppingList switches its direction to match
		/// the panel state.
		/// </summary>
		private Gtk.Arrow ShoppingListArrow;
		
		private Gtk.Label ShoppingListLabel;
		
		/// <summary>
		/// Panel body: the button row here plus the shopping list activity's widget, which is added
		/// after Build. It is hidden while the panel is collapsed.
		/// </summary>
		private Gtk.VBox ShoppingListBox;
		
		private Gtk.HButtonBox hbuttonbox1;
		
		private Gtk.Statusbar statusbar2;
		
		/// <summary>
		/// Must run once, before anything touches the fields, since each widget is created here.
		/// Each child is added with Add and then tuned through the container's child indexer, which
		/// returns that child's packing record (position, expand, fill).
		/// </summary>
		protected virtual void Build()
		{
			Stetic.Gui.Initialize (this);
			// Widget Cyvatix.Main.MainWindow
			this.UIManager = new Gtk.UIManager ();
			// An empty action group; the UIManager's accelerator group is still attached to the
			// window.
			Gtk.ActionGroup w1 = new Gtk.ActionGroup ("Default");
			this.UIManager.InsertActionGroup (w1, 0);
			this.AddAccelGroup (this.UIManager.AccelGroup);
			this.Name = "Cyvatix.Main.MainWindow";
			// Visible strings go through Mono.Unix.Catalog.GetString so they can be translated.
			this.Title = Mono.Unix.Catalog.GetString ("Cyvatix");
			this.WindowPosition = ((Gtk.WindowPosition)(4));
			// Container child Cyvatix.Main.MainWindow.Gtk.Container+ContainerChild
			this.vbox2 = new Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			// Container child vbox2.Gtk.Box+BoxChild
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			// Container child hbox1.Gtk.Box+BoxChild
			this.HomeButton = new Gtk.Button ();
			this.HomeButton.CanFocus = true;
			this.HomeButton.Name = "HomeButton";
			this.HomeButton.UseUnderline = true;
			// Container child HomeButton.Gtk.Container+ContainerChild
			Gtk.Alignment w2 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			Gtk.HBox w3 = new Gtk.HBox ();
			w3.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Image w4 = new Gtk.Image ();
			// Loaded by name from a resource embedded in the assembly.
			w4.Pixbuf = Gdk.Pixbuf.LoadFromResource ("home.png");
			w3.Add (w4);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Label w6 = new Gtk.Label ();
			w6.LabelProp = Mono.Unix.Catalog.GetString ("Home");
			w6.UseUnderline = true;
			w3.Add (w6);
			w2.Add (w3);
			this.HomeButton.Add (w2);
			this.hbox1.Add (this.HomeButton);
			Gtk.Box.BoxChild w10 = ((Gtk.Box.BoxChild)(this.hbox1 [this.HomeButton]));
			w10.Position = 0;
			// With Expand and Fill off the button keeps its natural width; the labels and
			// comboboxes below use the same packing.
			w10.Expand = false;
			w10.Fill = false;
			// Container child hbox1.Gtk.Box+BoxChild
			this.label1 = new Gtk.Label ();
			this.label1.Name = "label1";
			// UseMarkup on the next line makes the b tags render as bold instead of showing as
			// literal text.
			this.label1.LabelProp = Mono.Unix.Catalog.GetString ("<b>User:</b>");
			this.label1.UseMarkup = true;
			this.hbox1.Add (this.label1);
			Gtk.Box.BoxChild w11 = ((Gtk.Box.BoxChild)(this.hbox1 [this.label1]));
			w11.Position = 1;
			w11.Expand = false;
			w11.Fill = false;
			// Container child hbox1.Gtk.Box+BoxChild
			this.userCombobox = Gtk.ComboBox.NewText ();
			this.userCombobox.Name = "userCombobox";
			this.hbox1.Add (this.userCombobox);
			Gtk.Box.BoxChild w12 = ((Gtk.Box.BoxChild)(this.hbox1 [this.userCombobox]));
			w12.Position = 2;
			w12.Expand = false;
			w12.Fill = false;
			// Container child hbox1.Gtk.Box+BoxChild
			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.LabelProp = Mono.Unix.Catalog.GetString ("<b>Activity:</b>");
			this.label2.UseMarkup = true;
			this.hbox1.Add (this.label2);
			Gtk.Box.BoxChild w13 = ((Gtk.Box.BoxChild)(this.hbox1 [this.label2]));
			w13.Position = 3;
			w13.Expand = false;
			w13.Fill = false;
			// Container child hbox1.Gtk.Box+BoxChild
			this.activityCombobox = Gtk.ComboBox.NewText ();
			this.activityCombobox.Name = "activityCombobox";
			this.hbox1.Add (this.activityCombobox);
			Gtk.Box.BoxChild w14 = ((Gtk.Box.BoxChild)(this.hbox1 [this.activityCombobox]));
			w14.Position = 4;
			w14.Expand = false;
			w14.Fill = false;
			// Container child hbox1.Gtk.Box+BoxChild
			this.fixed1 = new Gtk.Fixed ();
			this.fixed1.Name = "fixed1";
			this.fixed1.HasWindow = false;
			this.hbox1.Add (this.fixed1);
			Gtk.Box.BoxChild w16 = ((Gtk.Box.BoxChild)(this.hbox1 [this.fixed1]));
			w16.Position = 5;
			// The top bar is packed without expanding, so the window's extra height goes to the
			// content row.
			this.vbox2.Add (this.hbox1);
			Gtk.Box.BoxChild w17 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox1]));
			w17.Position = 0;
			w17.Expand = false;
			w17.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.hbox2 = new Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			// Container child hbox2.Gtk.Box+BoxChild
			this.contentbox = new Gtk.HBox ();
			this.contentbox.Name = "contentbox";
			this.contentbox.Spacing = 6;
			// Default packing lets it expand and take the width not claimed by the shopping list
			// column.
			this.hbox2.Add (this.contentbox);
			Gtk.Box.BoxChild w18 = ((Gtk.Box.BoxChild)(this.hbox2 [this.contentbox]));
			w18.Position = 0;
			// Container child hbox2.Gtk.Box+BoxChild
			this.vbox3 = new Gtk.VBox ();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;
			// Container child vbox3.Gtk.Box+BoxChild
			this.btnShowHideShoppingList = new Gtk.Button ();
			this.btnShowHideShoppingList.CanFocus = true;
			this.btnShowHideShoppingList.Name = "btnShowHideShoppingList";
			// Keeps keyboard focus where it was when the panel is toggled with the mouse.
			this.btnShowHideShoppingList.FocusOnClick = false;
			this.btnShowHideShoppingList.Relief = ((Gtk.ReliefStyle)(1));
			// Container child btnShowHideShoppingList.Gtk.Container+ContainerChild
			this.ShoppingListHandleTable = new Gtk.Table (((uint)(2)), ((uint)(2)), false);
			this.ShoppingListHandleTable.Name = "ShoppingListHandleTable";
			// Container child ShoppingListHandleTable.Gtk.Table+TableChild
			this.ShoppingListArrow = new Gtk.Arrow (((Gtk.ArrowType)(1)), ((Gtk.ShadowType)(2)));
			this.ShoppingListArrow.Name = "ShoppingListArrow";
			this.ShoppingListHandleTable.Add (this.ShoppingListArrow);
			Gtk.Table.TableChild w19 = ((Gtk.Table.TableChild)(this.ShoppingListHandleTable [this.ShoppingListArrow]));
			w19.XOptions = ((Gtk.AttachOptions)(4));
			w19.YOptions = ((Gtk.AttachOptions)(4));
			// Container child ShoppingListHandleTable.Gtk.Table+TableChild
			this.ShoppingListLabel = new Gtk.Label ();
			this.ShoppingListLabel.Name = "ShoppingListLabel";
			this.ShoppingListLabel.Xalign = 0F;
			this.ShoppingListLabel.LabelProp = Mono.Unix.Catalog.GetString ("Shopping list");
			this.ShoppingListLabel.UseMarkup = true;
			this.ShoppingListHandleTable.Add (this.ShoppingListLabel);
			Gtk.Table.TableChild w20 = ((Gtk.Table.TableChild)(this.ShoppingListHandleTable [this.ShoppingListLabel]));
			// Starting cell right of the arrow; ShowHideShoppingList moves the label as soon as
			// the shopping list loads.
			w20.LeftAttach = ((uint)(1));
			w20.RightAttach = ((uint)(2));
			w20.YOptions = ((Gtk.AttachOptions)(4));
			this.btnShowHideShoppingList.Add (this.ShoppingListHandleTable);
			this.btnShowHideShoppingList.Label = null;
			this.vbox3.Add (this.btnShowHideShoppingList);
			Gtk.Box.BoxChild w22 = ((Gtk.Box.BoxChild)(this.vbox3 [this.btnShowHideShoppingList]));
			w22.Position = 0;
			w22.Expand = false;
			// Container child vbox3.Gtk.Box+BoxChild
			this.ShoppingListBox = new Gtk.VBox ();
			this.ShoppingListBox.Name = "ShoppingListBox";
			this.ShoppingListBox.Spacing = 6;
			// Container child ShoppingListBox.Gtk.Box+BoxChild
			this.hbuttonbox1 = new Gtk.HButtonBox ();
			this.hbuttonbox1.Name = "hbuttonbox1";
			this.ShoppingListBox.Add (this.hbuttonbox1);
			Gtk.Box.BoxChild w23 = ((Gtk.Box.BoxChild)(this.ShoppingListBox [this.hbuttonbox1]));
			w23.Position = 1;
			w23.Expand = false;
			w23.Fill = false;
			this.vbox3.Add (this.ShoppingListBox);
			Gtk.Box.BoxChild w24 = ((Gtk.Box.BoxChild)(this.vbox3 [this.ShoppingListBox]));
			w24.Position = 1;
			this.hbox2.Add (this.vbox3);
			Gtk.Box.BoxChild w25 = ((Gtk.Box.BoxChild)(this.hbox2 [this.vbox3]));
			w25.Position = 1;
			// The shopping list column keeps its natural width rather than sharing extra space
			// with the content box.
			w25.Expand = false;
			w25.Fill = false;
			this.vbox2.Add (this.hbox2);
			Gtk.Box.BoxChild w26 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox2]));
			w26.Position = 1;
			// Container child vbox2.Gtk.Box+BoxChild
			this.statusbar2 = new Gtk.Statusbar ();
			this.statusbar2.Name = "statusbar2";
			this.statusbar2.Spacing = 6;
			this.vbox2.Add (this.statusbar2);
			Gtk.Box.BoxChild w27 = ((Gtk.Box.BoxChild)(this.vbox2 [this.statusbar2]));
			w27.Position = 2;
			w27.Expand = false;
			w27.Fill = false;
			this.Add (this.vbox2);
			// ShowAll makes every widget visible, ShoppingListBox included; LoadShoppingList then
			// hides it through ShowHideShoppingList, so the panel starts collapsed.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 975;
			this.DefaultHeight = 719;
			// The window is already visible here, before the constructor loads plugins and the
			// first activity.
			this.Show ();
			// Handlers are wired last, once every widget they touch exists; the combobox Changed
			// handlers are attached in the constructor instead.
			this.DeleteEvent += new Gtk.DeleteEventHandler (this.OnDeleteEvent);
			this.HomeButton.Clicked += new System.EventHandler (this.OnHomeButtonClicked);
			this.btnShowHideShoppingList.Clicked += new System.EventHandler (this.OnBtnShowHideShoppingListClicked);
		}
	}
}
