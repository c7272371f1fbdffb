/*
 * Builds the top bar. From left to right it holds a home button with an icon, then a User caption
 * and an Activity caption, each followed by a text combo box. Build also creates a UIManager with
 * one action group holding Home, User and a toggle Activity action. That manager is handed to the
 * attached bin after the children are shown. The bar itself stays hidden, and the combo boxes
 * start empty until Topbar.cs fills them.
 */
namespace Cyvatix.Activities {
	using System;
	using Gtk;
	
	
	// This class is generated from the corresponding Stetic .ui file.
	// It contains a partial implementation of the user interface. Widgets
	// are accessible through widget properties.
	public partial class Topbar {
		
		private Gtk.UIManager UIManager;
		
		private Gtk.Action HomeAction;
		
		private Gtk.Action UserAction;
		
		private Gtk.ToggleAction ActivityAction;
		
		private Gtk.HBox bxTopbar;
		
		private Gtk.Button btHome;
		
		private Gtk.Label label2;
		
		private Gtk.ComboBox cbUser;
		
		private Gtk.Label label1;
		
		private Gtk.ComboBox cbActivity;
		
		protected virtual void Build() {
			global::Stetic.Gui.Initialize(this);
			// Widget Cyvatix.Activities.Topbar
			global::Stetic.BinContainer bin = global::Stetic.BinContainer.Attach(this);
			this.UIManager = new global::Gtk.UIManager();
			global::Gtk.ActionGroup w1 = new global::Gtk.ActionGroup("Default");
			// The Action arguments are the name, a translated label, no tooltip and a stock id.
			// Only Home gets a stock icon.
			this.HomeAction = new global::Gtk.Action("HomeAction", global::Mono.Unix.Catalog.GetString("Home"), null, "gtk-home");
			this.HomeAction.ShortLabel = global::Mono.Unix.Catalog.GetString("Home");
			w1.Add(this.HomeAction, null);
			this.UserAction = new global::Gtk.Action("UserAction", global::Mono.Unix.Catalog.GetString("User"), null, null);
			this.UserAction.ShortLabel = global::Mono.Unix.Catalog.GetString("User");
			w1.Add(this.UserAction, null);
			// ActivityAction is a ToggleAction, so unlike the two plain actions it carries an
			// on/off state.
			this.ActivityAction = new global::Gtk.ToggleAction("ActivityAction", global::Mono.Unix.Catalog.GetString("Activity"), null, null);
			this.ActivityAction.ShortLabel = global::Mono.Unix.Catalog.GetString("Activity");
			w1.Add(this.ActivityAction, null);
			// The group is inserted at index 0 of the manager's action groups.
			this.UIManager.InsertActionGroup(w1, 0);
			this.Name = "Cyvatix.Activities.Topbar";
			// Container child Cyvatix.Activities.Topbar.Gtk.Container+ContainerChild
			this.bxTopbar = new global::Gtk.HBox();
			this.bxTopbar.Name = "bxTopbar";
			this.bxTopbar.Spacing = 6;
			// Container child bxTopbar.Gtk.Box+BoxChild
			this.btHome = new global::Gtk.Button();
			this.btHome.CanFocus = true;
			this.btHome.Name = "btHome";
			this.btHome.UseUnderline = true;
			// Container child btHome.Gtk.Container+ContainerChild
			global::Gtk.Alignment w3 = new global::Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			global::Gtk.HBox w4 = new global::Gtk.HBox();
			// Alignment w3 centres the icon and caption (0.5, 0.5) without scaling them, and w4
			// places them 2 pixels apart.
			w4.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			global::Gtk.Image w5 = new global::Gtk.Image();
			w5.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "gtk-home", global::Gtk.IconSize.Menu, 16);
			w4.Add(w5);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			global::Gtk.Label w7 = new global::Gtk.Label();
			w7.LabelProp = global::Mono.Unix.Catalog.GetString("Home");
			w7.UseUnderline = true;
			w4.Add(w7);
			w3.Add(w4);
			this.btHome.Add(w3);
			this.bxTopbar.Add(this.btHome);
			global::Gtk.Box.BoxChild w11 = ((global::Gtk.Box.BoxChild)(this.bxTopbar[this.btHome]));
			w11.Position = 0;
			w11.Expand = false;
			// All five children of bxTopbar have Expand and Fill false. They therefore pack at the
			// left at natural width, and any spare width stays empty.
			w11.Fill = false;
			// Container child bxTopbar.Gtk.Box+BoxChild
			this.label2 = new global::Gtk.Label();
			this.label2.Name = "label2";
			this.label2.LabelProp = global::Mono.Unix.Catalog.GetString("User:");
			this.bxTopbar.Add(this.label2);
			global::Gtk.Box.BoxChild w12 = ((global::Gtk.Box.BoxChild)(this.bxTopbar[this.label2]));
			w12.Position = 1;
			w12.Expand = false;
			w12.Fill = false;
			// Container child bxTopbar.Gtk.Box+BoxChild
			this.cbUser = global::Gtk.ComboBox.NewText();
			this.cbUser.Name = "cbUser";
			this.bxTopbar.Add(this.cbUser);
			global::Gtk.Box.BoxChild w13 = ((global::Gtk.Box.BoxChild)(this.bxTopbar[this.cbUser]));
			w13.Position = 2;
			w13.Expand = false;
			w13.Fill = false;
			// Container child bxTopbar.Gtk.Box+BoxChild
			this.label1 = new global::Gtk.Label();
			this.label1.Name = "label1";
			this.label1.LabelProp = global::Mono.Unix.Catalog.GetString("Activity:");
			this.bxTopbar.Add(this.label1);
			global::Gtk.Box.BoxChild w14 = ((global::Gtk.Box.BoxChild)(this.bxTopbar[this.label1]));
			w14.Position = 3;
			w14.Expand = false;
			w14.Fill = false;
			// Container child bxTopbar.Gtk.Box+BoxChild
			this.cbActivity = global::Gtk.ComboBox.NewText();
			this.cbActivity.Name = "cbActivity";
			this.bxTopbar.Add(this.cbActivity);
			global::Gtk.Box.BoxChild w15 = ((global::Gtk.Box.BoxChild)(this.bxTopbar[this.cbActivity]));
			w15.Position = 4;
			w15.Expand = false;
			w15.Fill = false;
			this.Add(this.bxTopbar);
			if ((this.Child != null)) {
				this.Child.ShowAll();
			}
			// The UI manager is set on the bin only after all children have been added and shown.
			bin.SetUiManager(this.UIManager);
			// The bar is left hidden until its container shows it.
			this.Hide();
		}
	}
}
