/*
 * A Gtk.Bin widget that displays one ingredient. The top part is a table of caption and value
 * labels, and below it is a scrollable tree view listing nutrient names with their amounts. The
 * constructor calls Build first, which creates and packs every child widget, and then TestView,
 * which fills those widgets with fixed sample values. Build ends by hiding the widget itself, so
 * it stays invisible until a caller shows it.
 */
namespace Cyvatix.Activities {
    [System.ComponentModel.ToolboxItem(true)]
    public class IngredientViewer : Gtk.Bin
    {
        #region Private Fields

        /// <summary>
        /// Holds two string columns, nutrient name and amount, as flat top-level rows. It is
        /// created in TestView rather than in Build, so it stays null until TestView runs.
        /// </summary>
        private Gtk.TreeStore nutrientStore;
        private Gtk.VBox vbox1;
        private Gtk.Table table1;
        private Gtk.Label label2;
        private Gtk.Label label3;
        private Gtk.Label label9;
        private Gtk.Label lbCalories;
        private Gtk.Label lbExpDate;
        private Gtk.Label lbName;
        private Gtk.Label lbShelfLife;
        private Gtk.ScrolledWindow GtkScrolledWindow;
        private Gtk.TreeView tvNutrients;

        #endregion Private Fields

        #region Public Constructors

        public IngredientViewer ()
        {
            Build ();
            // This call must come after Build, because TestView dereferences tvNutrients and the
            // value labels, and those are only assigned in Build.
            TestView ();
        }

    #endregion Public Constructors

    #region Private Methods

        /// <summary>Creates test data for gui testing </summary>
        private void TestView ()
        {
            // Column 0 holds the name and column 1 holds the amount. The "text" attribute indices
            // in the two AppendColumn calls below must match these positions.
            nutrientStore = new Gtk.TreeStore(typeof(string), typeof(string));
            tvNutrients.Model = nutrientStore;
            tvNutrients.AppendColumn("Nutrients", new Gtk.CellRendererText(), "text", 0);
            tvNutrients.AppendColumn("Amount per 100 g.", new Gtk.CellRendererText(), "text", 1);
            // AppendValues is called without a parent iterator, so each row is added at the top
            // level and the view shows a flat list of three entries.
            nutrientStore.AppendValues("Proteins", "10 g");
            nutrientStore.AppendValues("Fat", "5 g");
            nutrientStore.AppendValues("Carbohydrates", "85 g");

            // Replaces the placeholder texts that Build assigned to these labels.
            lbName.Text = "Parmesan cheese";
            lbShelfLife.Text = "2 years";
            lbExpDate.Text = "2 months";
            lbCalories.Text = "1300 kcal";
        }

    #endregion Private Methods

    #region Protected Methods

        protected virtual void Build ()
        {
            Stetic.Gui.Initialize (this);
            Stetic.BinContainer.Attach (this);
            this.Name = "Cyvatix.Activities.IngredientViewer";

            vbox1 = new Gtk.VBox ();
            vbox1.Name = "vbox1";
            vbox1.Spacing = 6;
            vbox1.BorderWidth = 5;

            // The table has 4 rows and 2 columns and is not homogeneous. Row 0 holds the name
            // across both columns. In rows 1 to 3, the caption sits in column 0 and its value in
            // column 1.
            table1 = new Gtk.Table (4, 2, false);
            table1.Name = "table1";
            table1.RowSpacing = 6;
            table1.ColumnSpacing = 6;

            label2 = new Gtk.Label ();
            label2.Name = "label2";
            // Left-aligns the caption inside its filled cell. The value labels are not given an
            // Xalign, so they keep their default alignment.
            label2.Xalign = 0F;
            label2.LabelProp = Mono.Unix.Catalog.GetString ("Shelf life:");
            table1.Add (label2);
            // Add attaches the child at column 0, row 0 by default. Only the attach values that
            // differ are changed here: TopAttach 1 and BottomAttach 2 move it to row 1, while
            // column 0 comes from the default left and right attach.
            Gtk.Table.TableChild shelfLifeCaptionChild = (Gtk.Table.TableChild)table1[label2];
            shelfLifeCaptionChild.TopAttach = 1;
            shelfLifeCaptionChild.BottomAttach = 2;
            shelfLifeCaptionChild.XOptions = Gtk.AttachOptions.Fill;
            shelfLifeCaptionChild.YOptions = Gtk.AttachOptions.Fill;

            label3 = new Gtk.Label ();
            label3.Name = "label3";
            label3.Xalign = 0F;
            label3.LabelProp = Mono.Unix.Catalog.GetString ("Expiration after opening:");
            table1.Add (label3);
            Gtk.Table.TableChild expDateCaptionChild = (Gtk.Table.TableChild)table1[label3];
            expDateCaptionChild.TopAttach = 2;
            expDateCaptionChild.BottomAttach = 3;
            expDateCaptionChild.XOptions = Gtk.AttachOptions.Fill;
            expDateCaptionChild.YOptions = Gtk.AttachOptions.Fill;

            label9 = new Gtk.Label ();
            label9.Name = "label9";
            label9.Xalign = 0F;
            label9.LabelProp = Mono.Unix.Catalog.GetString ("Calories per 100 g.:");
            table1.Add (label9);
            Gtk.Table.TableChild caloriesCaptionChild = (Gtk.Table.TableChild)table1[label9];
            caloriesCaptionChild.TopAttach = 3;
            caloriesCaptionChild.BottomAttach = 4;
            caloriesCaptionChild.XOptions = Gtk.AttachOptions.Fill;
            caloriesCaptionChild.YOptions = Gtk.AttachOptions.Fill;

            lbCalories = new Gtk.Label ();
            lbCalories.Name = "lbCalories";
            lbCalories.LabelProp = Mono.Unix.Catalog.GetString ("calories");
            table1.Add (lbCalories);
            Gtk.Table.TableChild caloriesChild = (Gtk.Table.TableChild)table1[lbCalories];
            caloriesChild.TopAttach = 3;
            caloriesChild.BottomAttach = 4;
            // LeftAttach 1 and RightAttach 2 place the value in the second column of row 3, next
            // to its caption.
            caloriesChild.LeftAttach = 1;
            caloriesChild.RightAttach = 2;
            caloriesChild.XOptions = Gtk.AttachOptions.Fill;
            caloriesChild.YOptions = Gtk.AttachOptions.Fill;

            lbExpDate = new Gtk.Label ();
            lbExpDate.Name = "lbExpDate";
            lbExpDate.LabelProp = Mono.Unix.Catalog.GetString ("expdate");
            table1.Add (lbExpDate);
            Gtk.Table.TableChild expDateChild = (Gtk.Table.TableChild)table1[lbExpDate];
            expDateChild.TopAttach = 2;
            expDateChild.BottomAttach = 3;
            expDateChild.LeftAttach = 1;
            expDateChild.RightAttach = 2;
            expDateChild.XOptions = Gtk.AttachOptions.Fill;
            expDateChild.YOptions = Gtk.AttachOptions.Fill;

            lbName = new Gtk.Label ();
            lbName.Name = "lbName";
            lbName.Xalign = 0F;
            lbName.LabelProp = Mono.Unix.Catalog.GetString ("Name");
            table1.Add (lbName);
            // Only RightAttach is changed, so top and left stay at 0. The name therefore fills row
            // 0 across both columns.
            Gtk.Table.TableChild nameChild = (Gtk.Table.TableChild)table1[lbName];
            nameChild.RightAttach = 2;
            nameChild.XOptions = Gtk.AttachOptions.Fill;
            nameChild.YOptions = Gtk.AttachOptions.Fill;

            lbShelfLife = new Gtk.Label ();
            lbShelfLife.Name = "lbShelfLife";
            lbShelfLife.LabelProp = Mono.Unix.Catalog.GetString ("shelflife");
            table1.Add (lbShelfLife);
            Gtk.Table.TableChild shelfLifeChild = (Gtk.Table.TableChild)table1[lbShelfLife];
            shelfLifeChild.TopAttach = 1;
            shelfLifeChild.BottomAttach = 2;
            shelfLifeChild.LeftAttach = 1;
            shelfLifeChild.RightAttach = 2;
            shelfLifeChild.XOptions = Gtk.AttachOptions.Fill;
            shelfLifeChild.YOptions = Gtk.AttachOptions.Fill;

            vbox1.Add (table1);
            Gtk.Box.BoxChild tableChild = (Gtk.Box.BoxChild)vbox1[table1];
            tableChild.Position = 0;
            // With Expand and Fill off, the table keeps its natural height inside the box.
            tableChild.Expand = false;
            tableChild.Fill = false;

            GtkScrolledWindow = new Gtk.ScrolledWindow ();
            GtkScrolledWindow.Name = "GtkScrolledWindow";
            GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;

            tvNutrients = new Gtk.TreeView ();
            tvNutrients.CanFocus = true;
            tvNutrients.Name = "tvNutrients";
            GtkScrolledWindow.Add (tvNutrients);

            vbox1.Add (GtkScrolledWindow);
            Gtk.Box.BoxChild scrolledWindowChild = (Gtk.Box.BoxChild)vbox1[GtkScrolledWindow];
            // The scrolled window is packed from the end at position 1, so it sits below the
            // table.
            scrolledWindowChild.PackType = Gtk.PackType.End;
            scrolledWindowChild.Position = 1;

            this.Add (vbox1);
            // Child is the vbox1 just added. ShowAll makes it and every descendant visible, and
            // the following Hide then hides only the bin itself.
            if (this.Child != null) {
                this.Child.ShowAll ();
            }
            this.Hide ();
        }

    #endregion Protected Methods
    }
}
