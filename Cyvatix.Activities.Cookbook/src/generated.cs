/*
 * Builds the widget tree of CookbookActivity and wires its handlers; the constructor calls Build
 * first, then sets up the list columns on top of what it creates. The tree is one horizontal box
 * holding a search column: a criteria table with the keyword entry, meal checkboxes, an expander
 * with rating and expiration-date scales, and the search button, then a scrolling result list,
 * then the create button. The widget fields are assigned only here, so they are null until Build
 * runs. The Stetic Gui class keeps one static flag shared by every caller of Initialize.
 */
namespace Cyvatix.Activities.Cookbook {
    

    public partial class CookbookActivity {
        /// <summary>
        /// Outer horizontal box; the search column is its first child, and ViewRecipe later appends
        /// a recipe viewer after it.
        /// </summary>
        private Gtk.HBox bxCookbook;
        
        /// <summary>
        /// Vertical search column with three children in order: the criteria area, the scrolled
        /// result list and the create-button row.
        /// </summary>
        private Gtk.VBox bxSearchRecipe;
        
        /// <summary>
        /// Holds table2 at its natural width with the empty label5 taking any extra width.
        /// </summary>
        private Gtk.HBox hbox3;
        
        /// <summary>
        /// Criteria grid of six rows and two columns; column 0 holds labels and column 1 holds
        /// inputs, except for rows that span both.
        /// </summary>
        private Gtk.Table table2;
        
        /// <summary>
        /// Its text is split on spaces by SearchRecipes into keywords; pressing Enter here runs the
        /// same search as the button.
        /// </summary>
        private Gtk.Entry entSearchRecipes;
        
        private Gtk.Expander expAdvancedCriteria;
        
        /// <summary>
        /// Two-by-two grid inside the expander: checkboxes in column 0, their scales in column 1 on
        /// the same row.
        /// </summary>
        private Gtk.Table table1;
        
        /// <summary>
        /// Toggling this box re-applies the sensitivity of both scales through
        /// SearchCriteriaChanged.
        /// </summary>
        private Gtk.CheckButton cbExpirationDate;
        
        private Gtk.CheckButton cbRating;
        
        /// <summary>
        /// Read only when cbExpirationDate is ticked; its value becomes the expiration-date
        /// priority.
        /// </summary>
        private Gtk.HScale scExpirationDate;
        
        /// <summary>
        /// Read only when cbRating is ticked; its value becomes the rating priority.
        /// </summary>
        private Gtk.HScale scRating;
        
        /// <summary>
        /// Label widget of the expander, carrying its text, tooltip and underlined mnemonic letter.
        /// </summary>
        private Gtk.Label GtkLabel8;
        
        private Gtk.HBox hbox2;
        
        /// <summary>
        /// Empty filler to the left of the search button so the button sits at the right of its
        /// row.
        /// </summary>
        private Gtk.Label label3;
        
        private Gtk.Button btnSearch;
        
        private Gtk.HBox hbox4;
        
        /// <summary>
        /// Each meal checkbox adds one Meal flag to the criteria when ticked; none ticked leaves
        /// the criteria at Meal.None.
        /// </summary>
        private Gtk.CheckButton cbBreakfast;
        
        private Gtk.CheckButton cbLunch;
        
        private Gtk.CheckButton cbDinner;
        
        private Gtk.CheckButton cbOther;
        
        private Gtk.HSeparator hseparator1;
        
        private Gtk.Label label1;
        
        private Gtk.Label label2;
        
        /// <summary>
        /// Empty filler that takes the width table2 does not use.
        /// </summary>
        private Gtk.Label label5;
        
        private Gtk.ScrolledWindow GtkScrolledWindow;
        
        /// <summary>
        /// Result list; its node store and columns are set by the constructor after Build returns.
        /// </summary>
        private Gtk.NodeView nvRecipes;
        
        private Gtk.HBox hbox5;
        
        private Gtk.Button btnCreateRecipe;
        
        /// <summary>
        /// Empty filler to the right of the create button.
        /// </summary>
        private Gtk.Label label4;
        
        /// <summary>
        /// Designer layout. table2 rows top to bottom: 0 hint label, 1 separator, 2 meal-type
        /// boxes, 3 keyword label and entry, 4 advanced expander, 5 search button.
        /// </summary>
        protected virtual void Build() {
            // Runs once per process; later calls only see the flag already set.
            Stetic.Gui.Initialize(this);
            // Widget Cyvatix.Activities.Cookbook.CookbookActivity
            Stetic.BinContainer.Attach(this);
            this.Name = "Cyvatix.Activities.Cookbook.CookbookActivity";
            // Container child Cyvatix.Activities.Cookbook.CookbookActivity.Gtk.Container+ContainerChild
            this.bxCookbook = new Gtk.HBox();
            this.bxCookbook.Name = "bxCookbook";
            this.bxCookbook.Spacing = 6;
            // Nine pixels of border around the whole content of the activity.
            this.bxCookbook.BorderWidth = ((uint)(9));
            // Container child bxCookbook.Gtk.Box+BoxChild
            this.bxSearchRecipe = new Gtk.VBox();
            this.bxSearchRecipe.Name = "bxSearchRecipe";
            this.bxSearchRecipe.Spacing = 6;
            // Container child bxSearchRecipe.Gtk.Box+BoxChild
            this.hbox3 = new Gtk.HBox();
            this.hbox3.Name = "hbox3";
            this.hbox3.Spacing = 6;
            // Container child hbox3.Gtk.Box+BoxChild
            this.table2 = new Gtk.Table(((uint)(6)), ((uint)(2)), false);
            // The grid above is non-homogeneous, so each row and column takes only the size its
            // content needs rather than an equal share.
            this.table2.Name = "table2";
            this.table2.RowSpacing = ((uint)(6));
            this.table2.ColumnSpacing = ((uint)(6));
            // Container child table2.Gtk.Table+TableChild
            this.entSearchRecipes = new Gtk.Entry();
            this.entSearchRecipes.TooltipMarkup = "Enter keywords to search for";
            this.entSearchRecipes.CanFocus = true;
            this.entSearchRecipes.Name = "entSearchRecipes";
            this.entSearchRecipes.IsEditable = true;
            // Only visible if visibility is turned off; the entry shows plain text otherwise.
            this.entSearchRecipes.InvisibleChar = '●';
            this.table2.Add(this.entSearchRecipes);
            Gtk.Table.TableChild w1 = ((Gtk.Table.TableChild)(this.table2[this.entSearchRecipes]));
            // Attach values are half-open: top 3 and bottom 4 mean row 3 only, left 1 and right 2
            // mean column 1 only. XOptions is left at its default, so the entry widens with the
            // table while Fill alone keeps it from taking extra height.
            w1.TopAttach = ((uint)(3));
            w1.BottomAttach = ((uint)(4));
            w1.LeftAttach = ((uint)(1));
            w1.RightAttach = ((uint)(2));
            w1.YOptions = Gtk.AttachOptions.Fill;
            // Container child table2.Gtk.Table+TableChild
            this.expAdvancedCriteria = new Gtk.Expander(null);
            this.expAdvancedCriteria.CanFocus = true;
            this.expAdvancedCriteria.Name = "expAdvancedCriteria";
            // Overridden to collapsed in the constructor after Build returns.
            this.expAdvancedCriteria.Expanded = true;
            // Container child expAdvancedCriteria.Gtk.Container+ContainerChild
            this.table1 = new Gtk.Table(((uint)(2)), ((uint)(2)), false);
            this.table1.Name = "table1";
            this.table1.RowSpacing = ((uint)(6));
            this.table1.ColumnSpacing = ((uint)(6));
            // Container child table1.Gtk.Table+TableChild
            this.cbExpirationDate = new Gtk.CheckButton();
            // The tooltip is markup, so the newline splits it into two lines when shown.
            this.cbExpirationDate.TooltipMarkup = "Search by expiration date, and the recipes with fooditems about to expire will be at the top of the list.\nSelect the importance in the scale.";
            this.cbExpirationDate.CanFocus = true;
            this.cbExpirationDate.Name = "cbExpirationDate";
            // A leading underscore marks the mnemonic letter because UseUnderline is set; Alt+X
            // toggles this box.
            this.cbExpirationDate.Label = Mono.Unix.Catalog.GetString("E_xpiration date");
            this.cbExpirationDate.DrawIndicator = true;
            this.cbExpirationDate.UseUnderline = true;
            // Added without attach values, so it takes the default cell at row 0, column 0.
            this.table1.Add(this.cbExpirationDate);
            Gtk.Table.TableChild w2 = ((Gtk.Table.TableChild)(this.table1[this.cbExpirationDate]));
            w2.XOptions = Gtk.AttachOptions.Fill;
            w2.YOptions = Gtk.AttachOptions.Fill;
            // Container child table1.Gtk.Table+TableChild
            this.cbRating = new Gtk.CheckButton();
            this.cbRating.TooltipMarkup = "Search by rating, and the recipes with the higest average rating will be at the top of the list.\nSelect the importance in the scale.";
            this.cbRating.CanFocus = true;
            this.cbRating.Name = "cbRating";
            this.cbRating.Label = Mono.Unix.Catalog.GetString("_Rating");
            this.cbRating.DrawIndicator = true;
            this.cbRating.UseUnderline = true;
            this.table1.Add(this.cbRating);
            Gtk.Table.TableChild w3 = ((Gtk.Table.TableChild)(this.table1[this.cbRating]));
            // Row 1, column 0, directly under the expiration-date box.
            w3.TopAttach = ((uint)(1));
            w3.BottomAttach = ((uint)(2));
            w3.XOptions = Gtk.AttachOptions.Fill;
            w3.YOptions = Gtk.AttachOptions.Fill;
            // Container child table1.Gtk.Table+TableChild
            this.scExpirationDate = new Gtk.HScale(null);
            this.scExpirationDate.CanFocus = true;
            this.scExpirationDate.Name = "scExpirationDate";
            // Importance ranges 1 to 5 in steps of 1 and starts at 1; SearchRecipes casts the
            // value to int.
            this.scExpirationDate.Adjustment.Lower = 1;
            this.scExpirationDate.Adjustment.Upper = 5;
            this.scExpirationDate.Adjustment.PageIncrement = 1;
            this.scExpirationDate.Adjustment.StepIncrement = 1;
            this.scExpirationDate.Adjustment.Value = 1;
            this.scExpirationDate.DrawValue = true;
            // Zero digits keeps the shown value whole, matching the integer priority read in
            // SearchRecipes.
            this.scExpirationDate.Digits = 0;
            this.scExpirationDate.ValuePos = Gtk.PositionType.Top;
            this.table1.Add(this.scExpirationDate);
            Gtk.Table.TableChild w4 = ((Gtk.Table.TableChild)(this.table1[this.scExpirationDate]));
            // Row 0, column 1, beside its checkbox; no XOptions are set, so the scale keeps the
            // default and widens with the grid.
            w4.LeftAttach = ((uint)(1));
            w4.RightAttach = ((uint)(2));
            w4.YOptions = Gtk.AttachOptions.Fill;
            // Container child table1.Gtk.Table+TableChild
            this.scRating = new Gtk.HScale(null);
            this.scRating.CanFocus = true;
            this.scRating.Name = "scRating";
            this.scRating.Adjustment.Lower = 1;
            this.scRating.Adjustment.Upper = 5;
            this.scRating.Adjustment.PageIncrement = 1;
            this.scRating.Adjustment.StepIncrement = 1;
            this.scRating.Adjustment.Value = 1;
            this.scRating.DrawValue = true;
            this.scRating.Digits = 0;
            this.scRating.ValuePos = Gtk.PositionType.Top;
            this.table1.Add(this.scRating);
            Gtk.Table.TableChild w5 = ((Gtk.Table.TableChild)(this.table1[this.scRating]));
            // Row 1, column 1, beside the rating checkbox.
            w5.TopAttach = ((uint)(1));
            w5.BottomAttach = ((uint)(2));
            w5.LeftAttach = ((uint)(1));
            w5.RightAttach = ((uint)(2));
            w5.YOptions = Gtk.AttachOptions.Fill;
            // The whole grid lives inside the expander, so collapsing it hides both checkboxes and
            // both scales.
            this.expAdvancedCriteria.Add(this.table1);
            this.GtkLabel8 = new Gtk.Label();
            this.GtkLabel8.TooltipMarkup = "Show advanced search criteria";
            this.GtkLabel8.Name = "GtkLabel8";
            this.GtkLabel8.LabelProp = Mono.Unix.Catalog.GetString("Advanced search _criteria");
            this.GtkLabel8.UseUnderline = true;
            this.expAdvancedCriteria.LabelWidget = this.GtkLabel8;
            this.table2.Add(this.expAdvancedCriteria);
            Gtk.Table.TableChild w7 = ((Gtk.Table.TableChild)(this.table2[this.expAdvancedCriteria]));
            // Row 4, with LeftAttach left at its default of 0.
            w7.TopAttach = ((uint)(4));
            w7.BottomAttach = ((uint)(5));
            w7.RightAttach = ((uint)(2));
            // Spans both columns of row 4 so the expander content can use the full width.
            w7.XOptions = Gtk.AttachOptions.Fill;
            // Container child table2.Gtk.Table+TableChild
            this.hbox2 = new Gtk.HBox();
            this.hbox2.Name = "hbox2";
            this.hbox2.Spacing = 6;
            // Container child hbox2.Gtk.Box+BoxChild
            this.label3 = new Gtk.Label();
            this.label3.Name = "label3";
            this.hbox2.Add(this.label3);
            Gtk.Box.BoxChild w8 = ((Gtk.Box.BoxChild)(this.hbox2[this.label3]));
            w8.Position = 0;
            // Container child hbox2.Gtk.Box+BoxChild
            this.btnSearch = new Gtk.Button();
            this.btnSearch.TooltipMarkup = "Perform search with the specified criteria";
            // Fixed width gives the button a stable size regardless of its label.
            this.btnSearch.WidthRequest = 210;
            this.btnSearch.CanFocus = true;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseUnderline = true;
            // Container child btnSearch.Gtk.Container+ContainerChild
            Gtk.Alignment w9 = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
            // Container child GtkAlignment1.Gtk.Container+ContainerChild
            Gtk.HBox w10 = new Gtk.HBox();
            // The alignment above centres the icon and label at their natural size inside the
            // button; this box packs them side by side two pixels apart.
            w10.Spacing = 2;
            // Container child GtkHBox1.Gtk.Container+ContainerChild
            Gtk.Image w11 = new Gtk.Image();
            // Falls back to a 16-pixel size when the stock icon is looked up.
            w11.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-find", Gtk.IconSize.Menu, 16);
            // Icon first and text second, because boxes lay out children in the order they are
            // added.
            w10.Add(w11);
            // Container child GtkHBox1.Gtk.Container+ContainerChild
            Gtk.Label w13 = new Gtk.Label();
            // The underscore marks the mnemonic letter of the button text.
            w13.LabelProp = Mono.Unix.Catalog.GetString("_Search");
            w13.UseUnderline = true;
            w10.Add(w13);
            w9.Add(w10);
            // The button holds this custom icon-and-text child rather than a plain text label.
            this.btnSearch.Add(w9);
            this.hbox2.Add(this.btnSearch);
            Gtk.Box.BoxChild w18 = ((Gtk.Box.BoxChild)(this.hbox2[this.btnSearch]));
            w18.Position = 1;
            // The button keeps its own size; the spare space goes to label3.
            w18.Expand = false;
            w18.Fill = false;
            this.table2.Add(this.hbox2);
            Gtk.Table.TableChild w19 = ((Gtk.Table.TableChild)(this.table2[this.hbox2]));
            // Row 5, column 1 only, so the search button lines up under the entry column rather
            // than the labels.
            w19.TopAttach = ((uint)(5));
            w19.BottomAttach = ((uint)(6));
            w19.LeftAttach = ((uint)(1));
            w19.RightAttach = ((uint)(2));
            w19.XOptions = Gtk.AttachOptions.Fill;
            w19.YOptions = Gtk.AttachOptions.Fill;
            // Container child table2.Gtk.Table+TableChild
            this.hbox4 = new Gtk.HBox();
            this.hbox4.Name = "hbox4";
            this.hbox4.Spacing = 6;
            // Container child hbox4.Gtk.Box+BoxChild
            this.cbBreakfast = new Gtk.CheckButton();
            this.cbBreakfast.TooltipMarkup = "Include recipes for breakfast";
            this.cbBreakfast.CanFocus = true;
            this.cbBreakfast.Name = "cbBreakfast";
            this.cbBreakfast.Label = Mono.Unix.Catalog.GetString("_Breakfast");
            this.cbBreakfast.DrawIndicator = true;
            this.cbBreakfast.UseUnderline = true;
            this.hbox4.Add(this.cbBreakfast);
            Gtk.Box.BoxChild w20 = ((Gtk.Box.BoxChild)(this.hbox4[this.cbBreakfast]));
            // The four meal boxes sit left to right at positions 0 to 3 in the order Breakfast,
            // Lunch, Dinner, Other.
            w20.Position = 0;
            // Container child hbox4.Gtk.Box+BoxChild
            this.cbLunch = new Gtk.CheckButton();
            this.cbLunch.TooltipMarkup = "Include recipes for lunch";
            this.cbLunch.CanFocus = true;
            this.cbLunch.Name = "cbLunch";
            this.cbLunch.Label = Mono.Unix.Catalog.GetString("_Lunch");
            this.cbLunch.DrawIndicator = true;
            this.cbLunch.UseUnderline = true;
            this.hbox4.Add(this.cbLunch);
            Gtk.Box.BoxChild w21 = ((Gtk.Box.BoxChild)(this.hbox4[this.cbLunch]));
            w21.Position = 1;
            // Container child hbox4.Gtk.Box+BoxChild
            this.cbDinner = new Gtk.CheckButton();
            this.cbDinner.TooltipMarkup = "Include recipes for dinner";
            this.cbDinner.CanFocus = true;
            this.cbDinner.Name = "cbDinner";
            this.cbDinner.Label = Mono.Unix.Catalog.GetString("_Dinner");
            this.cbDinner.DrawIndicator = true;
            this.cbDinner.UseUnderline = true;
            this.hbox4.Add(this.cbDinner);
            Gtk.Box.BoxChild w22 = ((Gtk.Box.BoxChild)(this.hbox4[this.cbDinner]));
            w22.Position = 2;
            // Container child hbox4.Gtk.Box+BoxChild
            this.cbOther = new Gtk.CheckButton();
            this.cbOther.TooltipMarkup = "Include other recipes";
            this.cbOther.CanFocus = true;
            this.cbOther.Name = "cbOther";
            this.cbOther.Label = Mono.Unix.Catalog.GetString("_Other");
            this.cbOther.DrawIndicator = true;
            this.cbOther.UseUnderline = true;
            this.hbox4.Add(this.cbOther);
            Gtk.Box.BoxChild w23 = ((Gtk.Box.BoxChild)(this.hbox4[this.cbOther]));
            w23.Position = 3;
            // The meal row is placed in table2 below the separator.
            this.table2.Add(this.hbox4);
            Gtk.Table.TableChild w24 = ((Gtk.Table.TableChild)(this.table2[this.hbox4]));
            // Meal-type boxes span both table columns in row 2.
            w24.TopAttach = ((uint)(2));
            w24.BottomAttach = ((uint)(3));
            w24.RightAttach = ((uint)(2));
            w24.XOptions = Gtk.AttachOptions.Fill;
            w24.YOptions = Gtk.AttachOptions.Fill;
            // Container child table2.Gtk.Table+TableChild
            this.hseparator1 = new Gtk.HSeparator();
            this.hseparator1.Name = "hseparator1";
            this.table2.Add(this.hseparator1);
            Gtk.Table.TableChild w25 = ((Gtk.Table.TableChild)(this.table2[this.hseparator1]));
            // Row 1, spanning both columns, between the hint text and the meal boxes.
            w25.TopAttach = ((uint)(1));
            w25.BottomAttach = ((uint)(2));
            w25.RightAttach = ((uint)(2));
            w25.XOptions = Gtk.AttachOptions.Fill;
            w25.YOptions = Gtk.AttachOptions.Fill;
            // Container child table2.Gtk.Table+TableChild
            this.label1 = new Gtk.Label();
            this.label1.Name = "label1";
            // An x-alignment of 0 left-aligns the hint text inside its cell.
            this.label1.Xalign = 0F;
            // Markup is parsed because UseMarkup is set, so the text renders in italics.
            this.label1.LabelProp = Mono.Unix.Catalog.GetString("<i>To search for recipes, select a meal type, and enter any search criteria.\nUse the advanced search criteria for more advanced search methods.</i>");
            this.label1.UseMarkup = true;
            this.table2.Add(this.label1);
            Gtk.Table.TableChild w26 = ((Gtk.Table.TableChild)(this.table2[this.label1]));
            // Top attach stays at its default of 0, so the hint takes row 0 and spans both
            // columns.
            w26.RightAttach = ((uint)(2));
            w26.XOptions = Gtk.AttachOptions.Fill;
            w26.YOptions = Gtk.AttachOptions.Fill;
            // Container child table2.Gtk.Table+TableChild
            this.label2 = new Gtk.Label();
            this.label2.Name = "label2";
            // Left-aligned like the hint label above.
            this.label2.Xalign = 0F;
            this.label2.LabelProp = Mono.Unix.Catalog.GetString("Search keywords:");
            this.table2.Add(this.label2);
            Gtk.Table.TableChild w27 = ((Gtk.Table.TableChild)(this.table2[this.label2]));
            // Row 3, column 0, on the same row as the keyword entry.
            w27.TopAttach = ((uint)(3));
            w27.BottomAttach = ((uint)(4));
            // Zero options keep the keyword label at its natural width so the entry takes the
            // rest.
            w27.XOptions = 0;
            w27.YOptions = Gtk.AttachOptions.Fill;
            // The finished criteria grid becomes the first child of hbox3.
            this.hbox3.Add(this.table2);
            Gtk.Box.BoxChild w28 = ((Gtk.Box.BoxChild)(this.hbox3[this.table2]));
            w28.Position = 0;
            // The table keeps its natural width; label5 takes the remaining horizontal space.
            w28.Expand = false;
            // Container child hbox3.Gtk.Box+BoxChild
            this.label5 = new Gtk.Label();
            this.label5.Name = "label5";
            this.hbox3.Add(this.label5);
            Gtk.Box.BoxChild w29 = ((Gtk.Box.BoxChild)(this.hbox3[this.label5]));
            w29.Position = 1;
            this.bxSearchRecipe.Add(this.hbox3);
            Gtk.Box.BoxChild w30 = ((Gtk.Box.BoxChild)(this.bxSearchRecipe[this.hbox3]));
            w30.Position = 0;
            // The criteria area keeps its natural height, so extra vertical space goes to the
            // result list instead.
            w30.Expand = false;
            w30.Fill = false;
            // Container child bxSearchRecipe.Gtk.Box+BoxChild
            this.GtkScrolledWindow = new Gtk.ScrolledWindow();
            this.GtkScrolledWindow.Name = "GtkScrolledWindow";
            // An inset shadow draws a sunken frame around the list.
            this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
            // Container child GtkScrolledWindow.Gtk.Container+ContainerChild
            this.nvRecipes = new Gtk.NodeView(this.recipeStorage);
            // The NodeView above is built on recipeStorage, which its field initializer has
            // already created before the constructor calls Build; the constructor then assigns the
            // same store again.
            this.nvRecipes.TooltipMarkup = "Displaying search results";
            this.nvRecipes.CanFocus = true;
            this.nvRecipes.Name = "nvRecipes";
            // Putting the list inside a scrolled window lets it grow past the visible area with
            // scrollbars instead of stretching the column.
            this.GtkScrolledWindow.Add(this.nvRecipes);
            this.bxSearchRecipe.Add(this.GtkScrolledWindow);
            Gtk.Box.BoxChild w32 = ((Gtk.Box.BoxChild)(this.bxSearchRecipe[this.GtkScrolledWindow]));
            // The result list sits in the middle and is the only part of the search column that
            // grows vertically.
            w32.Position = 1;
            // Container child bxSearchRecipe.Gtk.Box+BoxChild
            this.hbox5 = new Gtk.HBox();
            this.hbox5.Name = "hbox5";
            this.hbox5.Spacing = 6;
            // Container child hbox5.Gtk.Box+BoxChild
            this.btnCreateRecipe = new Gtk.Button();
            this.btnCreateRecipe.TooltipMarkup = "Create a new recipe";
            this.btnCreateRecipe.CanFocus = true;
            this.btnCreateRecipe.Name = "btnCreateRecipe";
            this.btnCreateRecipe.UseUnderline = true;
            // Container child btnCreateRecipe.Gtk.Container+ContainerChild
            Gtk.Alignment w33 = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
            // Container child GtkAlignment.Gtk.Container+ContainerChild
            Gtk.HBox w34 = new Gtk.HBox();
            w34.Spacing = 2;
            // Container child GtkHBox.Gtk.Container+ContainerChild
            Gtk.Image w35 = new Gtk.Image();
            // Same icon-plus-label layout as the search button, using the stock add icon.
            w35.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-add", Gtk.IconSize.Menu, 16);
            w34.Add(w35);
            // Container child GtkHBox.Gtk.Container+ContainerChild
            Gtk.Label w37 = new Gtk.Label();
            w37.LabelProp = Mono.Unix.Catalog.GetString("Create _new recipe");
            w37.UseUnderline = true;
            w34.Add(w37);
            w33.Add(w34);
            this.btnCreateRecipe.Add(w33);
            this.hbox5.Add(this.btnCreateRecipe);
            Gtk.Box.BoxChild w42 = ((Gtk.Box.BoxChild)(this.hbox5[this.btnCreateRecipe]));
            w42.Position = 0;
            // The create button keeps its natural size; label4 takes the rest of the row.
            w42.Expand = false;
            w42.Fill = false;
            // Container child hbox5.Gtk.Box+BoxChild
            this.label4 = new Gtk.Label();
            this.label4.Name = "label4";
            this.hbox5.Add(this.label4);
            Gtk.Box.BoxChild w43 = ((Gtk.Box.BoxChild)(this.hbox5[this.label4]));
            w43.Position = 1;
            this.bxSearchRecipe.Add(this.hbox5);
            Gtk.Box.BoxChild w44 = ((Gtk.Box.BoxChild)(this.bxSearchRecipe[this.hbox5]));
            w44.Position = 2;
            // Bottom row of the search column, kept at its natural height.
            w44.Expand = false;
            w44.Fill = false;
            this.bxCookbook.Add(this.bxSearchRecipe);
            // With default packing the search column shares spare width with any viewer ViewRecipe
            // adds after it.
            Gtk.Box.BoxChild w45 = ((Gtk.Box.BoxChild)(this.bxCookbook[this.bxSearchRecipe]));
            w45.Position = 0;
            // A Bin holds at most one child, so bxCookbook is the single child of the activity.
            this.Add(this.bxCookbook);
            // Shows the whole child tree while the activity itself stays hidden until its owner
            // shows it.
            if ((this.Child != null)) {
                // The null check guards the case where the Bin has no child to show.
                this.Child.ShowAll();
            }
            this.Hide();
            // Handlers are attached after all widgets exist. The list's cursor and row-activation
            // handlers are not wired here; SearchRecipes manages them.
            this.btnSearch.Clicked += new System.EventHandler(this.OnBtnSearchClicked);
            // Moving the rating scale also reruns the sensitivity update, which has no effect
            // beyond re-applying the checkbox states.
            this.scRating.ValueChanged += new System.EventHandler(this.SearchCriteriaChanged);
            // Toggling either checkbox re-syncs both scales, so a scale is sensitive exactly while
            // its box is ticked.
            this.cbRating.Toggled += new System.EventHandler(this.SearchCriteriaChanged);
            this.cbExpirationDate.Toggled += new System.EventHandler(this.SearchCriteriaChanged);
            // Enter in the keyword entry reaches the same SearchRecipes path as the search button.
            this.entSearchRecipes.Activated += new System.EventHandler(this.OnEntSearchRecipesActivated);
            // Create pushes a recipe creator through the owner, and its created event appends a
            // row to the current list.
            this.btnCreateRecipe.Clicked += new System.EventHandler(this.OnCreateRecipeClick);
        }
    }
}
namespace Stetic {
    
    
    /// <summary>
    /// Static helper shared by every generated widget that calls Initialize; it keeps no per-widget
    /// state.
    /// </summary>
    internal class Gui {
        
        /// <summary>
        /// Starts false, becomes true on the first Initialize call and is never reset.
        /// </summary>
        private static bool initialized;
        
        /// <summary>
        /// Only records the first call; the icon renderer argument is not used.
        /// </summary>
        internal static void Initialize(Gtk.Widget iconRenderer) {
            if ((Stetic.Gui.initialized == false)) {
                Stetic.Gui.initialized = true;
            }
        }
    }
}
