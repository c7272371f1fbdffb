/*
 * A GTK widget that collects an ingredient's name, its calories per 100 g, its shelf life and its
 * expiry after opening, and pairs a list of nutrients with a list of chosen nutrients and their
 * amounts. The constructor runs Build, which creates and lays out the widgets through small
 * factory and packing helpers, and then TestView, which gives the two tree views their models and
 * fills them with fixed rows. TestView has to come second because it assigns models to tree views
 * that only exist once Build has run. Build leaves the bin itself hidden, so whoever embeds it
 * must show it.
 */
namespace Cyvatix.Activities {
	[System.ComponentModel.ToolboxItem(true)]
	public class AddIngredient : Gtk.Bin {

		/// <summary>
		/// Model for tvNutrients, with one string column holding the nutrient name.
		/// </summary>
		private Gtk.TreeStore nutrientStore;
		/// <summary>
		/// Model for tvChosenNutrients, with two string columns: the nutrient name and its amount
		/// as display text.
		/// </summary>
		private Gtk.TreeStore chosenNutrientStore;

		private Gtk.VBox vbox2;
		private Gtk.HBox hbox7;
		private Gtk.VBox vbox3;
		private Gtk.Label label3;
		private Gtk.Label label7;
		private Gtk.Entry EntName;
		private Gtk.Label label11;
		private Gtk.Entry entCalories;
		private Gtk.Label label8;
		private Gtk.Table table2;
		private Gtk.Label label12;
		private Gtk.Label label13;
		private Gtk.Label label6;
		private Gtk.SpinButton sbShelfDays;
		private Gtk.SpinButton sbShelfMonths;
		private Gtk.SpinButton sbShelfYears;
		private Gtk.Label label9;
		private Gtk.Table table3;
		private Gtk.Label label14;
		private Gtk.Label label15;
		private Gtk.SpinButton sbExpMonths;
		private Gtk.SpinButton sbExpYears;
		private Gtk.Label lbExpDays;
		private Gtk.SpinButton sbExpDays;
		private Gtk.VBox vbox4;
		private Gtk.HBox hbox9;
		private Gtk.Label label10;
		private Gtk.Entry entAmount;
		private Gtk.Button btAddNutrient;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		private Gtk.TreeView tvNutrients;
		private Gtk.HSeparator hseparator3;
		private Gtk.HBox hbox5;
		private Gtk.Label label16;
		private Gtk.Button btDelete;
		private Gtk.ScrolledWindow GtkScrolledWindow1;
		private Gtk.TreeView tvChosenNutrients;
		
		/// <summary>
		/// Build must come first, because TestView dereferences tvNutrients and tvChosenNutrients,
		/// which stay null until Build creates them.
		/// </summary>
		public AddIngredient() {
			this.Build();
			TestView();
		}
		
		/// <summary>
		/// Rows are appended at top level only, so both TreeStores behave as flat lists with no
		/// child rows.
		/// </summary>
		private void TestView(){
			nutrientStore = new Gtk.TreeStore(typeof(string));	
			chosenNutrientStore = new Gtk.TreeStore(typeof(string), typeof(string));
			
			tvNutrients.Model = nutrientStore;
			tvChosenNutrients.Model = chosenNutrientStore;
			
			// The "text", 0 pair binds the renderer's text property to model column 0, and in the
			// next lines column 1 feeds the Amount column.
			tvNutrients.AppendColumn("Nutrients", new Gtk.CellRendererText(), "text", 0);
			tvChosenNutrients.AppendColumn("Chosen nutrients", new Gtk.CellRendererText(), "text", 0);	
			tvChosenNutrients.AppendColumn("Amount", new Gtk.CellRendererText(), "text", 1);	

			nutrientStore.AppendValues("Proteins");
			nutrientStore.AppendValues("Fat");
			nutrientStore.AppendValues("Carbohydrates");


			// Amounts are stored as preformatted strings such as "75 g", not as numbers with a
			// separate unit.
			chosenNutrientStore.AppendValues("Proteins","75 g");
			chosenNutrientStore.AppendValues("Fat", "10 g");
			chosenNutrientStore.AppendValues("Carbohydrates", "15 g");

		}

		/// <summary>
		/// The Stetic initialization calls run before any child widget is created, and the widget
		/// name is set on the bin itself.
		/// </summary>
		protected virtual void Build() {
			Stetic.Gui.Initialize(this);
			Stetic.BinContainer.Attach(this);
			this.Name = "Cyvatix.Activities.AddIngredient";

			this.vbox2 = new Gtk.VBox();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;

			this.hbox7 = new Gtk.HBox();
			this.hbox7.Name = "hbox7";
			this.hbox7.Spacing = 6;

			// Left column: ingredient details
			this.vbox3 = new Gtk.VBox();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;
			this.vbox3.BorderWidth = 5;

			this.label3 = new Gtk.Label();
			// The fixed width request gives the wrapping label a line length, so the long
			// instruction text breaks into several lines instead of stretching the column.
			this.label3.WidthRequest = 250;
			this.label3.Name = "label3";
			this.label3.LabelProp = Mono.Unix.Catalog.GetString("Enter the name of the ingredient, and mark shelf life and experation date after opening in the calenders.\nChoose which nutritiens to associate with the ingredient in the top list");
			this.label3.Wrap = true;
			PackInBox(this.vbox3, this.label3, 0, false, false);

			this.label7 = CreateLabel("label7", "Name:", true);
			PackInBox(this.vbox3, this.label7, 1, false, false);

			this.EntName = CreateEntry("EntName");
			PackInBox(this.vbox3, this.EntName, 2, false, false);

			this.label11 = CreateLabel("label11", "Calories per 100 g.: (e.g. 1000)", true);
			PackInBox(this.vbox3, this.label11, 3, false, false);

			this.entCalories = CreateEntry("entCalories");
			PackInBox(this.vbox3, this.entCalories, 4, false, false);

			this.label8 = CreateLabel("label8", "Shelf life:", true);
			PackInBox(this.vbox3, this.label8, 5, false, false);

			// AttachToTable takes top, bottom, left, right, so for example (0, 1, 2, 3) puts
			// "Days" in row 0, column 2. Labels fill row 0 and spin buttons fill row 1, in Years,
			// Months, Days order across the 2 by 3 table.
			this.table2 = CreateTable("table2");
			this.label12 = CreateLabel("label12", "Days", false);
			AttachToTable(this.table2, this.label12, 0, 1, 2, 3);
			this.label13 = CreateLabel("label13", "Years", false);
			AttachToTable(this.table2, this.label13, 0, 1, 0, 1);
			this.label6 = CreateLabel("label6", "Months", false);
			AttachToTable(this.table2, this.label6, 0, 1, 1, 2);
			// Each spin button runs from 0 up to the given maximum: days 0 to 31, months 0 to 12,
			// years 0 to 100.
			this.sbShelfDays = CreateSpinButton("sbShelfDays", 31D);
			AttachToTable(this.table2, this.sbShelfDays, 1, 2, 2, 3);
			this.sbShelfMonths = CreateSpinButton("sbShelfMonths", 12D);
			AttachToTable(this.table2, this.sbShelfMonths, 1, 2, 1, 2);
			this.sbShelfYears = CreateSpinButton("sbShelfYears", 100D);
			AttachToTable(this.table2, this.sbShelfYears, 1, 2, 0, 1);
			PackInBox(this.vbox3, this.table2, 6, false, false);

			this.label9 = CreateLabel("label9", "Expiration date after opening:", true);
			PackInBox(this.vbox3, this.label9, 7, false, false);

			this.table3 = CreateTable("table3");
			this.label14 = CreateLabel("label14", "Months", false);
			AttachToTable(this.table3, this.label14, 0, 1, 1, 2);
			this.label15 = CreateLabel("label15", "Years", false);
			AttachToTable(this.table3, this.label15, 0, 1, 0, 1);
			this.sbExpMonths = CreateSpinButton("sbExpMonths", 12D);
			AttachToTable(this.table3, this.sbExpMonths, 1, 2, 1, 2);
			this.sbExpYears = CreateSpinButton("sbExpYears", 100D);
			AttachToTable(this.table3, this.sbExpYears, 1, 2, 0, 1);
			this.lbExpDays = CreateLabel("lbExpDays", "Days", false);
			AttachToTable(this.table3, this.lbExpDays, 0, 1, 2, 3);
			this.sbExpDays = CreateSpinButton("sbExpDays", 31D);
			AttachToTable(this.table3, this.sbExpDays, 1, 2, 2, 3);
			PackInBox(this.vbox3, this.table3, 8, false, false);

			// The left column neither expands nor takes spare width, so extra horizontal space in
			// hbox7 goes to the nutrient column packed at position 1.
			PackInBox(this.hbox7, this.vbox3, 0, false, true);

			// Right column: nutrients
			this.vbox4 = new Gtk.VBox();
			this.vbox4.Name = "vbox4";
			this.vbox4.Spacing = 6;

			this.hbox9 = new Gtk.HBox();
			this.hbox9.Name = "hbox9";
			this.hbox9.Spacing = 6;

			this.label10 = CreateLabel("label10", "Amount:", false);
			PackInBox(this.hbox9, this.label10, 0, false, false);

			this.entAmount = CreateEntry("entAmount");
			this.entAmount.WidthRequest = 50;
			PackInBox(this.hbox9, this.entAmount, 1, false, false);

			// Packed with expand and fill, the Add button takes whatever width the Amount label
			// and the 50 px entry leave in hbox9.
			this.btAddNutrient = CreateIconButton("btAddNutrient", "gtk-ok", "Add");
			PackInBox(this.hbox9, this.btAddNutrient, 2, true, true);

			PackInBox(this.vbox4, this.hbox9, 0, false, false);

			this.GtkScrolledWindow = new Gtk.ScrolledWindow();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			this.tvNutrients = new Gtk.TreeView();
			this.tvNutrients.CanFocus = true;
			this.tvNutrients.Name = "tvNutrients";
			this.GtkScrolledWindow.Add(this.tvNutrients);
			PackInBox(this.vbox4, this.GtkScrolledWindow, 1, true, true);

			this.hseparator3 = new Gtk.HSeparator();
			this.hseparator3.Name = "hseparator3";
			PackInBox(this.vbox4, this.hseparator3, 2, false, false);

			this.hbox5 = new Gtk.HBox();
			this.hbox5.Name = "hbox5";
			this.hbox5.Spacing = 6;

			// This empty label expands and fills, so it absorbs the spare width in hbox5 and
			// pushes btDelete to the right edge.
			this.label16 = new Gtk.Label();
			this.label16.Name = "label16";
			PackInBox(this.hbox5, this.label16, 0, true, true);

			this.btDelete = CreateIconButton("btDelete", "gtk-delete", "Delete");
			PackInBox(this.hbox5, this.btDelete, 1, false, false);

			PackInBox(this.vbox4, this.hbox5, 3, false, false);

			this.GtkScrolledWindow1 = new Gtk.ScrolledWindow();
			this.GtkScrolledWindow1.Name = "GtkScrolledWindow1";
			this.GtkScrolledWindow1.ShadowType = Gtk.ShadowType.In;
			this.tvChosenNutrients = new Gtk.TreeView();
			this.tvChosenNutrients.CanFocus = true;
			this.tvChosenNutrients.Name = "tvChosenNutrients";
			this.GtkScrolledWindow1.Add(this.tvChosenNutrients);
			PackInBox(this.vbox4, this.GtkScrolledWindow1, 4, true, true);

			PackInBox(this.hbox7, this.vbox4, 1, true, true);
			PackInBox(this.vbox2, this.hbox7, 0, true, true);

			this.Add(this.vbox2);
			// ShowAll reaches only the child tree, and the following Hide then hides the bin
			// itself, so nothing is visible until a caller shows this widget.
			if (this.Child != null) {
				this.Child.ShowAll();
			}
			this.Hide();
		}

		/// <summary>
		/// The widget is added first and then its BoxChild is fetched to set its packing. Setting
		/// Position reorders it among the siblings already in the box, and padding keeps its
		/// default.
		/// </summary>
		private static void PackInBox(Gtk.Box box, Gtk.Widget widget, int position, bool expand, bool fill) {
			box.Add(widget);
			Gtk.Box.BoxChild child = (Gtk.Box.BoxChild)box[widget];
			child.Position = position;
			child.Expand = expand;
			child.Fill = fill;
		}

		/// <summary>
		/// The top and bottom arguments pick the row span and the left and right arguments pick the
		/// column span. Both directions use Fill only, so cells fill their space without expanding
		/// the table.
		/// </summary>
		private static void AttachToTable(Gtk.Table table, Gtk.Widget widget, uint top, uint bottom, uint left, uint right) {
			table.Add(widget);
			Gtk.Table.TableChild child = (Gtk.Table.TableChild)table[widget];
			child.TopAttach = top;
			child.BottomAttach = bottom;
			child.LeftAttach = left;
			child.RightAttach = right;
			child.XOptions = Gtk.AttachOptions.Fill;
			child.YOptions = Gtk.AttachOptions.Fill;
		}

		/// <summary>
		/// Only alignLeft moves the label to the left edge by setting Xalign to 0; otherwise the
		/// label keeps its default horizontal alignment. The text goes through Catalog.GetString so
		/// that a translation can replace it.
		/// </summary>
		private static Gtk.Label CreateLabel(string name, string text, bool alignLeft) {
			Gtk.Label label = new Gtk.Label();
			label.Name = name;
			if (alignLeft) {
				label.Xalign = 0F;
			}
			label.LabelProp = Mono.Unix.Catalog.GetString(text);
			return label;
		}

		private static Gtk.Entry CreateEntry(string name) {
			Gtk.Entry entry = new Gtk.Entry();
			entry.CanFocus = true;
			entry.Name = name;
			entry.IsEditable = true;
			// InvisibleChar only shows when an entry's Visibility is turned off, which this code
			// never does.
			entry.InvisibleChar = '●';
			return entry;
		}

		private static Gtk.Table CreateTable(string name) {
			// The arguments are 2 rows, 3 columns and non-homogeneous cells, which matches the row
			// 0 labels and row 1 spin buttons that Build attaches.
			Gtk.Table table = new Gtk.Table(2, 3, false);
			table.Name = name;
			table.RowSpacing = 6;
			table.ColumnSpacing = 6;
			return table;
		}

		private static Gtk.SpinButton CreateSpinButton(string name, double max) {
			// The constructor arguments are minimum, maximum and step, so each click changes the
			// value by 1. Page Up and Page Down move it by 10, and Numeric makes the button reject
			// non-numeric text.
			Gtk.SpinButton spinButton = new Gtk.SpinButton(0D, max, 1D);
			spinButton.CanFocus = true;
			spinButton.Name = name;
			spinButton.Adjustment.PageIncrement = 10D;
			spinButton.ClimbRate = 1D;
			spinButton.Numeric = true;
			return spinButton;
		}

		/// <summary>
		/// This helper is an instance method rather than static because LoadIcon is given this
		/// widget. The alignment centres the icon-and-label box at its natural size, since both
		/// scale factors are 0.
		/// </summary>
		private Gtk.Button CreateIconButton(string name, string stockId, string text) {
			Gtk.Button button = new Gtk.Button();
			button.CanFocus = true;
			button.Name = name;
			button.UseUnderline = true;

			Gtk.Alignment alignment = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
			Gtk.HBox content = new Gtk.HBox();
			content.Spacing = 2;

			Gtk.Image image = new Gtk.Image();
			// The stock icon is loaded at menu size, with 16 passed as the pixel size.
			image.Pixbuf = Stetic.IconLoader.LoadIcon(this, stockId, Gtk.IconSize.Menu, 16);
			content.Add(image);

			Gtk.Label label = new Gtk.Label();
			label.LabelProp = Mono.Unix.Catalog.GetString(text);
			label.UseUnderline = true;
			content.Add(label);

			alignment.Add(content);
			button.Add(alignment);
			return button;
		}
	}
}
