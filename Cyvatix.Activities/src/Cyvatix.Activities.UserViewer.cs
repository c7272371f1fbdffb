/*
 * Builds the UserViewer widget tree. A header row holds a flat profile button. Below it, a column
 * of action buttons sits beside an 11-row, 2-column table of user details, diet controls and the
 * exercise list. Each widget is created, named and added to its parent, and only then given
 * packing options through the parent's child record. At the end the whole tree is made visible
 * while the viewer itself stays hidden.
 */
namespace Cyvatix.Activities {
	public partial class UserViewer {
		/// <summary>
		/// Widget references are kept as fields so the rest of the partial class can reach them
		/// after Build; UserViewer.cs gives tvExercises its model and columns.
		/// </summary>
		private Gtk.VBox vbox7;
		private Gtk.HBox hbox14;
		private Gtk.Button btPath;
		private Gtk.Label label36;
		private Gtk.HBox hbox13;
		private Gtk.VBox vbox6;
		private Gtk.Button button10;
		private Gtk.Button btEditUser;
		private Gtk.Button button12;
		private Gtk.Label label35;
		private Gtk.Table table3;
		private Gtk.Button btChooseDiet;
		private Gtk.Button btEditDiet;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		private Gtk.TreeView tvExercises;
		private Gtk.HSeparator hseparator1;
		private Gtk.HSeparator hseparator2;
		private Gtk.Label label24;
		private Gtk.Label label25;
		private Gtk.Label label26;
		private Gtk.Label label27;
		private Gtk.Label label28;
		private Gtk.Label label29;
		private Gtk.Label lbBirthday;
		private Gtk.Label lbDiet;
		private Gtk.Label lbGender;
		private Gtk.Label lbHeight;
		private Gtk.Label lbName;
		private Gtk.Label lbWeight;
		private Gtk.VBox vbox1;
		private Gtk.Button btView;
		private Gtk.Button btEdit;
		private Gtk.Button btDeleteExercise;
		private Gtk.Label label1;

		/// <summary>
		/// Must run before any field above is used, because each of them stays null until this
		/// method creates it.
		/// </summary>
		protected virtual void Build ()
		{
			Stetic.Gui.Initialize(this);
			Stetic.BinContainer.Attach(this);
			this.Name = "Cyvatix.Activities.UserViewer";

			// Outer vertical box and the single child of this bin: position 0 is the header row,
			// position 1 the main content row.
			this.vbox7 = new Gtk.VBox();
			this.vbox7.Name = "vbox7";
			this.vbox7.Spacing = 6;

			this.hbox14 = new Gtk.HBox();
			this.hbox14.Name = "hbox14";
			this.hbox14.Spacing = 6;

			// Flat header button: with relief None it draws no frame, and its content is an icon
			// plus text rather than a plain label.
			this.btPath = new Gtk.Button();
			this.btPath.CanFocus = true;
			this.btPath.Name = "btPath";
			this.btPath.UseUnderline = true;
			this.btPath.Relief = Gtk.ReliefStyle.None;
			this.btPath.Xalign = 0F;
			// Alignment (0, 0.5, 0, 0) keeps the icon and text at natural size, pinned to the left
			// and centred vertically inside the button.
			Gtk.Alignment pathAlignment = new Gtk.Alignment(0F, 0.5F, 0F, 0F);
			Gtk.HBox pathBox = new Gtk.HBox();
			pathBox.Spacing = 2;
			Gtk.Image pathImage = new Gtk.Image();
			// Loads the named icon at menu size for the image shown before the text.
			pathImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "stock_data-next", Gtk.IconSize.Menu, 16);
			pathBox.Add(pathImage);
			Gtk.Label pathLabel = new Gtk.Label();
			// Catalog.GetString looks up the translation for the current locale and falls back to
			// the given text, which is why every visible string here passes through it.
			pathLabel.LabelProp = Mono.Unix.Catalog.GetString("User profile");
			pathLabel.UseUnderline = true;
			pathBox.Add(pathLabel);
			pathAlignment.Add(pathBox);
			this.btPath.Add(pathAlignment);
			this.hbox14.Add(this.btPath);
			// Packing options belong to the parent-child relation, so they can only be read after
			// Add; Expand and Fill false keep the button at its natural width.
			Gtk.Box.BoxChild btPathChild = ((Gtk.Box.BoxChild)(this.hbox14[this.btPath]));
			btPathChild.Position = 0;
			btPathChild.Expand = false;
			btPathChild.Fill = false;

			// label36 gets no text and keeps the default Expand and Fill from Add, so it absorbs
			// the header row's spare width and holds btPath at the left edge.
			this.label36 = new Gtk.Label();
			this.label36.Name = "label36";
			this.hbox14.Add(this.label36);
			Gtk.Box.BoxChild label36Child = ((Gtk.Box.BoxChild)(this.hbox14[this.label36]));
			label36Child.Position = 1;
			this.vbox7.Add(this.hbox14);
			// Header row keeps its natural height at the top of vbox7.
			Gtk.Box.BoxChild hbox14Child = ((Gtk.Box.BoxChild)(this.vbox7[this.hbox14]));
			hbox14Child.Position = 0;
			hbox14Child.Expand = false;
			hbox14Child.Fill = false;

			// Main row: vbox6 with the action buttons at position 0, table3 with the details at
			// position 1.
			this.hbox13 = new Gtk.HBox();
			this.hbox13.Name = "hbox13";
			this.hbox13.Spacing = 6;

			this.vbox6 = new Gtk.VBox();
			this.vbox6.Name = "vbox6";
			this.vbox6.Spacing = 6;

			// Buttons in vbox6 are stacked top-down by Position 0, 1 and 2, and none of them
			// expands, so each keeps its natural height.
			this.button10 = new Gtk.Button();
			this.button10.CanFocus = true;
			this.button10.Name = "button10";
			this.button10.UseUnderline = true;
			this.button10.Label = Mono.Unix.Catalog.GetString("Register exercise");
			this.vbox6.Add(this.button10);
			Gtk.Box.BoxChild button10Child = ((Gtk.Box.BoxChild)(this.vbox6[this.button10]));
			button10Child.Position = 0;
			button10Child.Expand = false;
			button10Child.Fill = false;

			this.btEditUser = new Gtk.Button();
			this.btEditUser.CanFocus = true;
			this.btEditUser.Name = "btEditUser";
			this.btEditUser.UseUnderline = true;
			this.btEditUser.Label = Mono.Unix.Catalog.GetString("Edit user");
			this.vbox6.Add(this.btEditUser);
			Gtk.Box.BoxChild btEditUserChild = ((Gtk.Box.BoxChild)(this.vbox6[this.btEditUser]));
			btEditUserChild.Position = 1;
			btEditUserChild.Expand = false;
			btEditUserChild.Fill = false;

			this.button12 = new Gtk.Button();
			this.button12.CanFocus = true;
			this.button12.Name = "button12";
			this.button12.UseUnderline = true;
			this.button12.Label = Mono.Unix.Catalog.GetString("button12");
			this.vbox6.Add(this.button12);
			Gtk.Box.BoxChild button12Child = ((Gtk.Box.BoxChild)(this.vbox6[this.button12]));
			button12Child.Position = 2;
			button12Child.Expand = false;
			button12Child.Fill = false;

			// label35 acts as a filler for this column: it is never given text, keeps the default
			// expand and fill, and so takes the leftover height below the three buttons.
			this.label35 = new Gtk.Label();
			this.label35.Name = "label35";
			this.vbox6.Add(this.label35);
			Gtk.Box.BoxChild label35Child = ((Gtk.Box.BoxChild)(this.vbox6[this.label35]));
			label35Child.Position = 3;
			// Not expanding keeps the button column at its natural width.
			this.hbox13.Add(this.vbox6);
			Gtk.Box.BoxChild vbox6Child = ((Gtk.Box.BoxChild)(this.hbox13[this.vbox6]));
			vbox6Child.Position = 0;
			vbox6Child.Expand = false;
			vbox6Child.Fill = false;

			// Table of 11 rows by 2 columns, non-homogeneous, so each row and column is sized to
			// its content. Row 0 holds the name across both columns, rows 1 to 4 birthday, gender,
			// height and weight, row 5 a separator, row 6 the diet, row 7 the diet buttons, row 8
			// a separator, row 9 the exercises heading and row 10 the list with its buttons.
			this.table3 = new Gtk.Table(11u, 2u, false);
			this.table3.Name = "table3";
			this.table3.RowSpacing = 6u;
			this.table3.ColumnSpacing = 6u;

			this.btChooseDiet = new Gtk.Button();
			this.btChooseDiet.CanFocus = true;
			this.btChooseDiet.Name = "btChooseDiet";
			this.btChooseDiet.UseUnderline = true;
			this.btChooseDiet.Label = Mono.Unix.Catalog.GetString("Choose new diet");
			this.table3.Add(this.btChooseDiet);
			// Attach values are half-open ranges: TopAttach 7 and BottomAttach 8 put the button in
			// row 7, and LeftAttach and RightAttach keep their defaults 0 and 1 from Add, so it
			// sits in column 0.
			Gtk.Table.TableChild btChooseDietChild = ((Gtk.Table.TableChild)(this.table3[this.btChooseDiet]));
			btChooseDietChild.TopAttach = 7u;
			btChooseDietChild.BottomAttach = 8u;
			// Fill without Expand: the button fills its cell, but the cell does not grow when the
			// table is given more space.
			btChooseDietChild.XOptions = Gtk.AttachOptions.Fill;
			btChooseDietChild.YOptions = Gtk.AttachOptions.Fill;

			this.btEditDiet = new Gtk.Button();
			this.btEditDiet.CanFocus = true;
			this.btEditDiet.Name = "btEditDiet";
			this.btEditDiet.UseUnderline = true;
			this.btEditDiet.Label = Mono.Unix.Catalog.GetString("Edit diet");
			this.table3.Add(this.btEditDiet);
			Gtk.Table.TableChild btEditDietChild = ((Gtk.Table.TableChild)(this.table3[this.btEditDiet]));
			btEditDietChild.TopAttach = 7u;
			btEditDietChild.BottomAttach = 8u;
			// Columns 1 to 2, so this button sits beside btChooseDiet in the same row.
			btEditDietChild.LeftAttach = 1u;
			btEditDietChild.RightAttach = 2u;
			btEditDietChild.XOptions = Gtk.AttachOptions.Fill;
			btEditDietChild.YOptions = Gtk.AttachOptions.Fill;

			// Scrolled window with an inset frame, so a long exercise list scrolls instead of
			// growing the table.
			this.GtkScrolledWindow = new Gtk.ScrolledWindow();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			this.tvExercises = new Gtk.TreeView();
			this.tvExercises.CanFocus = true;
			this.tvExercises.Name = "tvExercises";
			this.GtkScrolledWindow.Add(this.tvExercises);
			this.table3.Add(this.GtkScrolledWindow);
			// Only the rows are set, so the list stays in column 0 and keeps the Expand and Fill
			// options from Add; it is the only table child that does not set Fill alone, so any
			// extra space given to the table goes to it.
			Gtk.Table.TableChild scrolledWindowChild = ((Gtk.Table.TableChild)(this.table3[this.GtkScrolledWindow]));
			scrolledWindowChild.TopAttach = 10u;
			scrolledWindowChild.BottomAttach = 11u;

			this.hseparator1 = new Gtk.HSeparator();
			this.hseparator1.Name = "hseparator1";
			this.table3.Add(this.hseparator1);
			// RightAttach 2, with LeftAttach left at 0, spans both columns and draws a full-width
			// line in row 5 between the body data and the diet section.
			Gtk.Table.TableChild hseparator1Child = ((Gtk.Table.TableChild)(this.table3[this.hseparator1]));
			hseparator1Child.TopAttach = 5u;
			hseparator1Child.BottomAttach = 6u;
			hseparator1Child.RightAttach = 2u;
			hseparator1Child.XOptions = Gtk.AttachOptions.Fill;
			hseparator1Child.YOptions = Gtk.AttachOptions.Fill;

			this.hseparator2 = new Gtk.HSeparator();
			this.hseparator2.Name = "hseparator2";
			this.table3.Add(this.hseparator2);
			// Second full-width line, in row 8, under the diet buttons.
			Gtk.Table.TableChild hseparator2Child = ((Gtk.Table.TableChild)(this.table3[this.hseparator2]));
			hseparator2Child.TopAttach = 8u;
			hseparator2Child.BottomAttach = 9u;
			hseparator2Child.RightAttach = 2u;
			hseparator2Child.XOptions = Gtk.AttachOptions.Fill;
			hseparator2Child.YOptions = Gtk.AttachOptions.Fill;

			// Caption labels go in column 0 and are left-aligned by Xalign 0; each shares its row
			// with the matching value label in column 1.
			this.label24 = new Gtk.Label();
			this.label24.Name = "label24";
			this.label24.Xalign = 0F;
			this.label24.LabelProp = Mono.Unix.Catalog.GetString("Birthday:");
			this.table3.Add(this.label24);
			Gtk.Table.TableChild label24Child = ((Gtk.Table.TableChild)(this.table3[this.label24]));
			label24Child.TopAttach = 1u;
			label24Child.BottomAttach = 2u;
			label24Child.XOptions = Gtk.AttachOptions.Fill;
			label24Child.YOptions = Gtk.AttachOptions.Fill;

			this.label25 = new Gtk.Label();
			this.label25.Name = "label25";
			this.label25.Xalign = 0F;
			this.label25.LabelProp = Mono.Unix.Catalog.GetString("Gender:");
			this.table3.Add(this.label25);
			Gtk.Table.TableChild label25Child = ((Gtk.Table.TableChild)(this.table3[this.label25]));
			label25Child.TopAttach = 2u;
			label25Child.BottomAttach = 3u;
			label25Child.XOptions = Gtk.AttachOptions.Fill;
			label25Child.YOptions = Gtk.AttachOptions.Fill;

			this.label26 = new Gtk.Label();
			this.label26.Name = "label26";
			this.label26.Xalign = 0F;
			this.label26.LabelProp = Mono.Unix.Catalog.GetString("Height:");
			this.table3.Add(this.label26);
			Gtk.Table.TableChild label26Child = ((Gtk.Table.TableChild)(this.table3[this.label26]));
			label26Child.TopAttach = 3u;
			label26Child.BottomAttach = 4u;
			label26Child.XOptions = Gtk.AttachOptions.Fill;
			label26Child.YOptions = Gtk.AttachOptions.Fill;

			this.label27 = new Gtk.Label();
			this.label27.Name = "label27";
			this.label27.Xalign = 0F;
			this.label27.LabelProp = Mono.Unix.Catalog.GetString("Weight:");
			this.table3.Add(this.label27);
			Gtk.Table.TableChild label27Child = ((Gtk.Table.TableChild)(this.table3[this.label27]));
			label27Child.TopAttach = 4u;
			label27Child.BottomAttach = 5u;
			label27Child.XOptions = Gtk.AttachOptions.Fill;
			label27Child.YOptions = Gtk.AttachOptions.Fill;

			this.label28 = new Gtk.Label();
			this.label28.Name = "label28";
			this.label28.Xalign = 0F;
			this.label28.LabelProp = Mono.Unix.Catalog.GetString("Diet:");
			this.table3.Add(this.label28);
			Gtk.Table.TableChild label28Child = ((Gtk.Table.TableChild)(this.table3[this.label28]));
			label28Child.TopAttach = 6u;
			label28Child.BottomAttach = 7u;
			label28Child.XOptions = Gtk.AttachOptions.Fill;
			label28Child.YOptions = Gtk.AttachOptions.Fill;

			this.label29 = new Gtk.Label();
			this.label29.Name = "label29";
			this.label29.Xalign = 0F;
			this.label29.LabelProp = Mono.Unix.Catalog.GetString("Exercises:");
			this.table3.Add(this.label29);
			// The heading spans both columns of row 9, directly above the list in row 10.
			Gtk.Table.TableChild label29Child = ((Gtk.Table.TableChild)(this.table3[this.label29]));
			label29Child.TopAttach = 9u;
			label29Child.BottomAttach = 10u;
			label29Child.RightAttach = 2u;
			label29Child.XOptions = Gtk.AttachOptions.Fill;
			label29Child.YOptions = Gtk.AttachOptions.Fill;

			// Value labels go in column 1 of rows 1 to 4 and 6, beside their captions; each starts
			// with a lower-case word naming its field.
			this.lbBirthday = new Gtk.Label();
			this.lbBirthday.Name = "lbBirthday";
			this.lbBirthday.Xalign = 0F;
			this.lbBirthday.LabelProp = Mono.Unix.Catalog.GetString("birthday");
			this.table3.Add(this.lbBirthday);
			Gtk.Table.TableChild lbBirthdayChild = ((Gtk.Table.TableChild)(this.table3[this.lbBirthday]));
			lbBirthdayChild.TopAttach = 1u;
			lbBirthdayChild.BottomAttach = 2u;
			lbBirthdayChild.LeftAttach = 1u;
			lbBirthdayChild.RightAttach = 2u;
			lbBirthdayChild.XOptions = Gtk.AttachOptions.Fill;
			lbBirthdayChild.YOptions = Gtk.AttachOptions.Fill;

			this.lbDiet = new Gtk.Label();
			this.lbDiet.Name = "lbDiet";
			this.lbDiet.Xalign = 0F;
			this.lbDiet.LabelProp = Mono.Unix.Catalog.GetString("diet");
			this.table3.Add(this.lbDiet);
			Gtk.Table.TableChild lbDietChild = ((Gtk.Table.TableChild)(this.table3[this.lbDiet]));
			lbDietChild.TopAttach = 6u;
			lbDietChild.BottomAttach = 7u;
			lbDietChild.LeftAttach = 1u;
			lbDietChild.RightAttach = 2u;
			lbDietChild.XOptions = Gtk.AttachOptions.Fill;
			lbDietChild.YOptions = Gtk.AttachOptions.Fill;

			this.lbGender = new Gtk.Label();
			this.lbGender.Name = "lbGender";
			this.lbGender.Xalign = 0F;
			this.lbGender.LabelProp = Mono.Unix.Catalog.GetString("gender");
			this.table3.Add(this.lbGender);
			Gtk.Table.TableChild lbGenderChild = ((Gtk.Table.TableChild)(this.table3[this.lbGender]));
			lbGenderChild.TopAttach = 2u;
			lbGenderChild.BottomAttach = 3u;
			lbGenderChild.LeftAttach = 1u;
			lbGenderChild.RightAttach = 2u;
			lbGenderChild.XOptions = Gtk.AttachOptions.Fill;
			lbGenderChild.YOptions = Gtk.AttachOptions.Fill;

			this.lbHeight = new Gtk.Label();
			this.lbHeight.Name = "lbHeight";
			this.lbHeight.Xalign = 0F;
			this.lbHeight.LabelProp = Mono.Unix.Catalog.GetString("height");
			this.table3.Add(this.lbHeight);
			Gtk.Table.TableChild lbHeightChild = ((Gtk.Table.TableChild)(this.table3[this.lbHeight]));
			lbHeightChild.TopAttach = 3u;
			lbHeightChild.BottomAttach = 4u;
			lbHeightChild.LeftAttach = 1u;
			lbHeightChild.RightAttach = 2u;
			lbHeightChild.XOptions = Gtk.AttachOptions.Fill;
			lbHeightChild.YOptions = Gtk.AttachOptions.Fill;

			this.lbName = new Gtk.Label();
			this.lbName.Name = "lbName";
			this.lbName.Xalign = 0F;
			this.lbName.LabelProp = Mono.Unix.Catalog.GetString("name");
			this.table3.Add(this.lbName);
			// Only RightAttach is set, so the name occupies row 0 across both columns as the
			// table's title line.
			Gtk.Table.TableChild lbNameChild = ((Gtk.Table.TableChild)(this.table3[this.lbName]));
			lbNameChild.RightAttach = 2u;
			lbNameChild.XOptions = Gtk.AttachOptions.Fill;
			lbNameChild.YOptions = Gtk.AttachOptions.Fill;

			this.lbWeight = new Gtk.Label();
			this.lbWeight.Name = "lbWeight";
			this.lbWeight.Xalign = 0F;
			this.lbWeight.LabelProp = Mono.Unix.Catalog.GetString("weight");
			this.table3.Add(this.lbWeight);
			Gtk.Table.TableChild lbWeightChild = ((Gtk.Table.TableChild)(this.table3[this.lbWeight]));
			lbWeightChild.TopAttach = 4u;
			lbWeightChild.BottomAttach = 5u;
			lbWeightChild.LeftAttach = 1u;
			lbWeightChild.RightAttach = 2u;
			lbWeightChild.XOptions = Gtk.AttachOptions.Fill;
			lbWeightChild.YOptions = Gtk.AttachOptions.Fill;

			// Buttons acting on the exercise list, placed in row 10, column 1, to the right of the
			// list.
			this.vbox1 = new Gtk.VBox();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 6;

			this.btView = new Gtk.Button();
			this.btView.CanFocus = true;
			this.btView.Name = "btView";
			this.btView.UseUnderline = true;
			this.btView.Label = Mono.Unix.Catalog.GetString("View");
			this.vbox1.Add(this.btView);
			Gtk.Box.BoxChild btViewChild = ((Gtk.Box.BoxChild)(this.vbox1[this.btView]));
			btViewChild.Position = 0;
			btViewChild.Expand = false;
			btViewChild.Fill = false;

			this.btEdit = new Gtk.Button();
			this.btEdit.CanFocus = true;
			this.btEdit.Name = "btEdit";
			this.btEdit.UseUnderline = true;
			this.btEdit.Label = Mono.Unix.Catalog.GetString("Edit");
			this.vbox1.Add(this.btEdit);
			Gtk.Box.BoxChild btEditChild = ((Gtk.Box.BoxChild)(this.vbox1[this.btEdit]));
			btEditChild.Position = 1;
			btEditChild.Expand = false;
			btEditChild.Fill = false;

			// Same icon-plus-text construction as btPath, but Alignment (0.5, 0.5, 0, 0) centres
			// the content inside the button.
			this.btDeleteExercise = new Gtk.Button();
			this.btDeleteExercise.CanFocus = true;
			this.btDeleteExercise.Name = "btDeleteExercise";
			this.btDeleteExercise.UseUnderline = true;
			Gtk.Alignment deleteAlignment = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
			Gtk.HBox deleteBox = new Gtk.HBox();
			deleteBox.Spacing = 2;
			Gtk.Image deleteImage = new Gtk.Image();
			deleteImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-delete", Gtk.IconSize.Menu, 16);
			deleteBox.Add(deleteImage);
			Gtk.Label deleteLabel = new Gtk.Label();
			deleteLabel.LabelProp = Mono.Unix.Catalog.GetString("Delete");
			deleteLabel.UseUnderline = true;
			deleteBox.Add(deleteLabel);
			deleteAlignment.Add(deleteBox);
			this.btDeleteExercise.Add(deleteAlignment);
			this.vbox1.Add(this.btDeleteExercise);
			Gtk.Box.BoxChild btDeleteExerciseChild = ((Gtk.Box.BoxChild)(this.vbox1[this.btDeleteExercise]));
			btDeleteExerciseChild.Position = 2;
			btDeleteExerciseChild.Expand = false;
			btDeleteExerciseChild.Fill = false;

			// Filler like label35: it expands into the spare height so the three buttons stay at
			// the top of their cell.
			this.label1 = new Gtk.Label();
			this.label1.Name = "label1";
			this.vbox1.Add(this.label1);
			Gtk.Box.BoxChild label1Child = ((Gtk.Box.BoxChild)(this.vbox1[this.label1]));
			label1Child.Position = 3;
			this.table3.Add(this.vbox1);
			Gtk.Table.TableChild vbox1Child = ((Gtk.Table.TableChild)(this.table3[this.vbox1]));
			vbox1Child.TopAttach = 10u;
			vbox1Child.BottomAttach = 11u;
			vbox1Child.LeftAttach = 1u;
			vbox1Child.RightAttach = 2u;
			vbox1Child.XOptions = Gtk.AttachOptions.Fill;
			vbox1Child.YOptions = Gtk.AttachOptions.Fill;

			// The table is packed after vbox6 at position 1 and does not expand, so the main row
			// is only as wide as its two parts.
			this.hbox13.Add(this.table3);
			Gtk.Box.BoxChild table3Child = ((Gtk.Box.BoxChild)(this.hbox13[this.table3]));
			table3Child.Position = 1;
			table3Child.Expand = false;
			table3Child.Fill = false;
			this.vbox7.Add(this.hbox13);
			Gtk.Box.BoxChild hbox13Child = ((Gtk.Box.BoxChild)(this.vbox7[this.hbox13]));
			hbox13Child.Position = 1;
			hbox13Child.Expand = false;
			hbox13Child.Fill = false;
			// vbox7 becomes the bin's only child, since a Gtk.Bin holds at most one.
			this.Add(this.vbox7);
			// ShowAll makes every widget in the tree visible; the null check skips this when no
			// child was added.
			if (this.Child != null) {
				this.Child.ShowAll();
			}
			// The viewer itself is hidden afterwards, so whoever embeds it must call Show for it
			// to appear.
			this.Hide();
		}
	}
}
