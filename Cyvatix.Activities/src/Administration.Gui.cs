/*
 * Builds the Administration panel's widget tree. The top row holds a flat, left-aligned button
 * with an icon and a caption, followed by an empty label. The row below holds a column of user
 * buttons beside a scrollable tree view. Build creates each widget, sets its box packing, and
 * finally shows the children while keeping the panel itself hidden. The constructor in
 * Administration.cs calls Build before filling tvUsers, which only exists once Build has run.
 */
namespace Cyvatix.Activities {
	using Gtk;
	
	
	// This class is generated from the corresponding Stetic .ui file.
	// It contains a partial implementation of the user interface. Widgets
	// are accessible through widget properties.
	public partial class Administration {
		
		private Gtk.VBox vbox2;
		
		private Gtk.HBox hbox8;
		
		private Gtk.Button btPath;
		
		private Gtk.Label label11;
		
		private Gtk.HBox hbox6;
		
		private Gtk.VBox vbox3;
		
		private Gtk.Button btAddUser;
		
		private Gtk.Button btDeleteUser;
		
		private Gtk.Label label10;
		
		private Gtk.ScrolledWindow GtkScrolledWindow;
		
		private Gtk.TreeView tvUsers;
		
		protected virtual void Build() {
			// Both setup calls come before any child is created, so every widget below is added
			// into a bin that is already attached.
			global::Stetic.Gui.Initialize(this);
			// Widget Cyvatix.Activities.Administration
			global::Stetic.BinContainer.Attach(this);
			this.Name = "Cyvatix.Activities.Administration";
			// Container child Cyvatix.Activities.Administration.Gtk.Container+ContainerChild
			this.vbox2 = new global::Gtk.VBox();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			// Container child vbox2.Gtk.Box+BoxChild
			this.hbox8 = new global::Gtk.HBox();
			this.hbox8.Name = "hbox8";
			this.hbox8.Spacing = 6;
			// Container child hbox8.Gtk.Box+BoxChild
			this.btPath = new global::Gtk.Button();
			this.btPath.CanFocus = true;
			this.btPath.Name = "btPath";
			this.btPath.UseUnderline = true;
			// With no relief and Xalign 0, the button draws as a flat caption aligned to the left
			// instead of a raised button.
			this.btPath.Relief = global::Gtk.ReliefStyle.None;
			this.btPath.Xalign = 0F;
			// Container child btPath.Gtk.Container+ContainerChild
			global::Gtk.Alignment w8 = new global::Gtk.Alignment(0F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			global::Gtk.HBox w9 = new global::Gtk.HBox();
			// Alignment w8 (xalign 0, yalign 0.5, no scaling) keeps the icon and text at natural
			// size, pinned left and centred vertically. w9 places them 2 pixels apart.
			w9.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			global::Gtk.Image w10 = new global::Gtk.Image();
			// Loads a 16-pixel, menu-size icon by its stock name.
			w10.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "stock_data-next", global::Gtk.IconSize.Menu, 16);
			w9.Add(w10);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			global::Gtk.Label w12 = new global::Gtk.Label();
			// Catalog.GetString returns the translated caption. UseUnderline makes an underscore
			// in it mark a mnemonic key.
			w12.LabelProp = global::Mono.Unix.Catalog.GetString("Adminstration");
			w12.UseUnderline = true;
			w9.Add(w12);
			w8.Add(w9);
			this.btPath.Add(w8);
			this.hbox8.Add(this.btPath);
			global::Gtk.Box.BoxChild w16 = ((global::Gtk.Box.BoxChild)(this.hbox8[this.btPath]));
			w16.Position = 0;
			// Expand and Fill false keep the button at its natural width. label11 is left with
			// default packing, so it takes the rest of the row.
			w16.Expand = false;
			w16.Fill = false;
			// Container child hbox8.Gtk.Box+BoxChild
			this.label11 = new global::Gtk.Label();
			this.label11.Name = "label11";
			this.hbox8.Add(this.label11);
			global::Gtk.Box.BoxChild w17 = ((global::Gtk.Box.BoxChild)(this.hbox8[this.label11]));
			w17.Position = 1;
			this.vbox2.Add(this.hbox8);
			global::Gtk.Box.BoxChild w18 = ((global::Gtk.Box.BoxChild)(this.vbox2[this.hbox8]));
			w18.Position = 0;
			// The top row keeps its natural height, so all extra vertical space goes to hbox6
			// below it.
			w18.Expand = false;
			w18.Fill = false;
			// Container child vbox2.Gtk.Box+BoxChild
			this.hbox6 = new global::Gtk.HBox();
			this.hbox6.Name = "hbox6";
			this.hbox6.Spacing = 6;
			// Container child hbox6.Gtk.Box+BoxChild
			this.vbox3 = new global::Gtk.VBox();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;
			// Container child vbox3.Gtk.Box+BoxChild
			this.btAddUser = new global::Gtk.Button();
			this.btAddUser.CanFocus = true;
			this.btAddUser.Name = "btAddUser";
			this.btAddUser.UseUnderline = true;
			this.btAddUser.Label = global::Mono.Unix.Catalog.GetString("Add new user");
			this.vbox3.Add(this.btAddUser);
			global::Gtk.Box.BoxChild w19 = ((global::Gtk.Box.BoxChild)(this.vbox3[this.btAddUser]));
			w19.Position = 0;
			// The two buttons stack from the top of vbox3 at natural height. label10 keeps default
			// packing and absorbs the leftover height beneath them.
			w19.Expand = false;
			w19.Fill = false;
			// Container child vbox3.Gtk.Box+BoxChild
			this.btDeleteUser = new global::Gtk.Button();
			this.btDeleteUser.CanFocus = true;
			this.btDeleteUser.Name = "btDeleteUser";
			this.btDeleteUser.UseUnderline = true;
			this.btDeleteUser.Label = global::Mono.Unix.Catalog.GetString("Delete user");
			this.vbox3.Add(this.btDeleteUser);
			global::Gtk.Box.BoxChild w20 = ((global::Gtk.Box.BoxChild)(this.vbox3[this.btDeleteUser]));
			w20.Position = 1;
			w20.Expand = false;
			w20.Fill = false;
			// Container child vbox3.Gtk.Box+BoxChild
			this.label10 = new global::Gtk.Label();
			this.label10.Name = "label10";
			this.vbox3.Add(this.label10);
			global::Gtk.Box.BoxChild w21 = ((global::Gtk.Box.BoxChild)(this.vbox3[this.label10]));
			w21.Position = 2;
			this.hbox6.Add(this.vbox3);
			global::Gtk.Box.BoxChild w22 = ((global::Gtk.Box.BoxChild)(this.hbox6[this.vbox3]));
			w22.Position = 0;
			// vbox3 stays at its natural width, which leaves the remaining width of hbox6 to the
			// scrolled tree view.
			w22.Expand = false;
			w22.Fill = false;
			// Container child hbox6.Gtk.Box+BoxChild
			this.GtkScrolledWindow = new global::Gtk.ScrolledWindow();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			// ShadowType.In draws a sunken frame around the scrolled area. The tree view is added
			// directly because it supports scrolling itself.
			this.GtkScrolledWindow.ShadowType = global::Gtk.ShadowType.In;
			// Container child GtkScrolledWindow.Gtk.Container+ContainerChild
			this.tvUsers = new global::Gtk.TreeView();
			this.tvUsers.CanFocus = true;
			this.tvUsers.Name = "tvUsers";
			this.GtkScrolledWindow.Add(this.tvUsers);
			this.hbox6.Add(this.GtkScrolledWindow);
			global::Gtk.Box.BoxChild w24 = ((global::Gtk.Box.BoxChild)(this.hbox6[this.GtkScrolledWindow]));
			w24.Position = 1;
			this.vbox2.Add(this.hbox6);
			global::Gtk.Box.BoxChild w25 = ((global::Gtk.Box.BoxChild)(this.vbox2[this.hbox6]));
			w25.Position = 1;
			this.Add(this.vbox2);
			// ShowAll makes every descendant visible, and the following Hide leaves the panel
			// itself hidden until its container shows it.
			if ((this.Child != null)) {
				this.Child.ShowAll();
			}
			this.Hide();
		}
	}
}
