/*
 * Builds the dialog's widget tree: an instruction label above two panes split by a separator, and
 * Cancel and OK in the action area. The left pane holds a percentage spin button, an add button
 * and the list of all users. The right pane holds a remove button and the list of chosen users.
 * Build must run before any widget field is used. It reads both node stores, so they must already
 * exist, and it attaches the add and remove click handlers last.
 */
namespace Cyvatix.Activities.Cookbook
{
	public partial class UserSelector
	{
		/// <summary>
		/// These fields stay null until Build assigns them; the constructor and event handlers in
		/// the other part of the class reach the lists, the spin button and the OK button through
		/// them.
		/// </summary>
		private global::Gtk.VBox vbox3;
		private global::Gtk.Label label4;
		private global::Gtk.HBox hbox1;
		private global::Gtk.VBox bxUnselected;
		private global::Gtk.HBox hbox3;
		private global::Gtk.Label label3;
		private global::Gtk.SpinButton sbPercentageEaten;
		private global::Gtk.Label label2;
		private global::Gtk.Button btnAddUser;
		private global::Gtk.ScrolledWindow GtkScrolledWindow1;
		private global::Gtk.NodeView nvUsers;
		private global::Gtk.VSeparator vseparator1;
		private global::Gtk.VBox bxSelected;
		private global::Gtk.HBox hbox2;
		private global::Gtk.Label label5;
		private global::Gtk.Button btnRemoveUser;
		private global::Gtk.ScrolledWindow GtkScrolledWindow;
		private global::Gtk.NodeView nvSelectedUsers;
		private global::Gtk.Button buttonCancel;
		private global::Gtk.Button buttonOk;

		/// <summary>
		/// The zero scale values in the alignment keep the icon-and-label row at its natural size,
		/// centred rather than stretched across the button. UseUnderline on the label turns an
		/// underscore in the text into a keyboard mnemonic, so "_Add user" responds to Alt+A.
		/// </summary>
		private global::Gtk.Button CreateIconButton (string stockIcon, string text)
		{
			global::Gtk.Button button = new global::Gtk.Button ();
			button.UseUnderline = true;
			global::Gtk.Alignment alignment = new global::Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
			global::Gtk.HBox box = new global::Gtk.HBox ();
			box.Spacing = 2;
			global::Gtk.Image image = new global::Gtk.Image ();
			image.Pixbuf = global::Stetic.IconLoader.LoadIcon (this, stockIcon, global::Gtk.IconSize.Menu, 16);
			box.Add (image);
			global::Gtk.Label label = new global::Gtk.Label ();
			label.LabelProp = text;
			label.UseUnderline = true;
			box.Add (label);
			alignment.Add (box);
			button.Add (alignment);
			return button;
		}

		/// <summary>
		/// box[child] only finds widgets already inside box, so this must follow the Add call.
		/// Position is the index among siblings, expand lets the child claim spare space and fill
		/// lets it grow into that space.
		/// </summary>
		private static void SetBoxChild (global::Gtk.Box box, global::Gtk.Widget child, int position, bool expand, bool fill)
		{
			global::Gtk.Box.BoxChild boxChild = (global::Gtk.Box.BoxChild)box [child];
			boxChild.Position = position;
			boxChild.Expand = expand;
			boxChild.Fill = fill;
		}

		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			// Widget Cyvatix.Activities.Cookbook.UserSelector
			this.Name = "Cyvatix.Activities.Cookbook.UserSelector";
			// Catalog.GetString looks up a translation for each visible string and falls back to
			// the text given.
			this.Title = global::Mono.Unix.Catalog.GetString ("Consume recipe as a food item");
			this.WindowPosition = global::Gtk.WindowPosition.CenterOnParent;
			// Internal child Cyvatix.Activities.Cookbook.UserSelector.VBox
			global::Gtk.VBox dialogBox = this.VBox;
			dialogBox.Name = "dialog1_VBox";
			dialogBox.BorderWidth = 2;
			// Container child dialog1_VBox
			this.vbox3 = new global::Gtk.VBox ();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;
			// Container child vbox3
			this.label4 = new global::Gtk.Label ();
			this.label4.Name = "label4";
			this.label4.LabelProp = global::Mono.Unix.Catalog.GetString ("Select the people who attended the dinner, and a percentage of how much they have eaten, from the left table");
			this.vbox3.Add (this.label4);
			SetBoxChild (this.vbox3, this.label4, 0, false, false);
			// Container child vbox3
			this.hbox1 = new global::Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			// Container child hbox1
			this.bxUnselected = new global::Gtk.VBox ();
			this.bxUnselected.Name = "bxUnselected";
			this.bxUnselected.Spacing = 6;
			// Container child bxUnselected
			this.hbox3 = new global::Gtk.HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;
			// Container child hbox3
			this.label3 = new global::Gtk.Label ();
			this.label3.Name = "label3";
			this.label3.LabelProp = global::Mono.Unix.Catalog.GetString ("Percentage eaten:");
			this.hbox3.Add (this.label3);
			SetBoxChild (this.hbox3, this.label3, 0, false, false);
			// Container child hbox3
			this.sbPercentageEaten = new global::Gtk.SpinButton (0, 100, 5);
			this.sbPercentageEaten.CanFocus = true;
			this.sbPercentageEaten.Name = "sbPercentageEaten";
			this.sbPercentageEaten.Adjustment.PageIncrement = 10;
			this.sbPercentageEaten.ClimbRate = 5;
			this.sbPercentageEaten.Numeric = true;
			this.hbox3.Add (this.sbPercentageEaten);
			SetBoxChild (this.hbox3, this.sbPercentageEaten, 1, false, false);
			// Container child hbox3
			this.label2 = new global::Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.LabelProp = global::Mono.Unix.Catalog.GetString ("%");
			this.hbox3.Add (this.label2);
			SetBoxChild (this.hbox3, this.label2, 2, false, false);
			// Container child hbox3
			this.btnAddUser = CreateIconButton ("gtk-add", global::Mono.Unix.Catalog.GetString ("_Add user"));
			this.btnAddUser.CanFocus = true;
			this.btnAddUser.Name = "btnAddUser";
			this.hbox3.Add (this.btnAddUser);
			SetBoxChild (this.hbox3, this.btnAddUser, 3, false, false);
			this.bxUnselected.Add (this.hbox3);
			SetBoxChild (this.bxUnselected, this.hbox3, 0, false, false);
			// Container child bxUnselected
			this.GtkScrolledWindow1 = new global::Gtk.ScrolledWindow ();
			this.GtkScrolledWindow1.Name = "GtkScrolledWindow1";
			this.GtkScrolledWindow1.ShadowType = global::Gtk.ShadowType.In;
			// Container child GtkScrolledWindow1
			this.nvUsers = new global::Gtk.NodeView (this.userStorage);
			this.nvUsers.CanFocus = true;
			this.nvUsers.Name = "nvUsers";
			this.GtkScrolledWindow1.Add (this.nvUsers);
			this.bxUnselected.Add (this.GtkScrolledWindow1);
			// Only Position is set, so the scrolled list keeps the Add defaults of expand and fill
			// and takes all spare height below the control row.
			global::Gtk.Box.BoxChild usersChild = (global::Gtk.Box.BoxChild)this.bxUnselected [this.GtkScrolledWindow1];
			usersChild.Position = 1;
			this.hbox1.Add (this.bxUnselected);
			// Packed without expand, the left pane keeps its natural width, and the right pane,
			// left at the Add defaults, receives the extra width when the dialog is widened.
			SetBoxChild (this.hbox1, this.bxUnselected, 0, false, false);
			// Container child hbox1
			this.vseparator1 = new global::Gtk.VSeparator ();
			this.vseparator1.Name = "vseparator1";
			this.hbox1.Add (this.vseparator1);
			SetBoxChild (this.hbox1, this.vseparator1, 1, false, false);
			// Container child hbox1
			this.bxSelected = new global::Gtk.VBox ();
			this.bxSelected.Name = "bxSelected";
			this.bxSelected.Spacing = 6;
			// Container child bxSelected
			this.hbox2 = new global::Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			// Container child hbox2
			this.label5 = new global::Gtk.Label ();
			this.label5.Name = "label5";
			this.hbox2.Add (this.label5);
			global::Gtk.Box.BoxChild label5Child = (global::Gtk.Box.BoxChild)this.hbox2 [this.label5];
			label5Child.Position = 0;
			label5Child.Expand = false;
			// Container child hbox2
			this.btnRemoveUser = CreateIconButton ("gtk-remove", global::Mono.Unix.Catalog.GetString ("_Remove user"));
			this.btnRemoveUser.CanFocus = true;
			this.btnRemoveUser.Name = "btnRemoveUser";
			this.hbox2.Add (this.btnRemoveUser);
			SetBoxChild (this.hbox2, this.btnRemoveUser, 1, false, false);
			this.bxSelected.Add (this.hbox2);
			SetBoxChild (this.bxSelected, this.hbox2, 0, false, false);
			// Container child bxSelected
			this.GtkScrolledWindow = new global::Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = global::Gtk.ShadowType.In;
			// Container child GtkScrolledWindow
			this.nvSelectedUsers = new global::Gtk.NodeView (this.userSelectedStorage);
			this.nvSelectedUsers.CanFocus = true;
			this.nvSelectedUsers.Name = "nvSelectedUsers";
			this.GtkScrolledWindow.Add (this.nvSelectedUsers);
			this.bxSelected.Add (this.GtkScrolledWindow);
			global::Gtk.Box.BoxChild selectedUsersChild = (global::Gtk.Box.BoxChild)this.bxSelected [this.GtkScrolledWindow];
			selectedUsersChild.Position = 1;
			this.hbox1.Add (this.bxSelected);
			// Position 2 places the chosen list after the separator; expand and fill stay at their
			// Add defaults, which lets this pane stretch.
			global::Gtk.Box.BoxChild selectedChild = (global::Gtk.Box.BoxChild)this.hbox1 [this.bxSelected];
			selectedChild.Position = 2;
			this.vbox3.Add (this.hbox1);
			global::Gtk.Box.BoxChild hbox1Child = (global::Gtk.Box.BoxChild)this.vbox3 [this.hbox1];
			hbox1Child.Position = 1;
			dialogBox.Add (this.vbox3);
			global::Gtk.Box.BoxChild vbox3Child = (global::Gtk.Box.BoxChild)dialogBox [this.vbox3];
			vbox3Child.Position = 0;
			// Internal child Cyvatix.Activities.Cookbook.UserSelector.ActionArea
			global::Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			// End packs the buttons against the trailing edge; Cancel is added first and OK is
			// given position 1, so OK sits last.
			actionArea.LayoutStyle = global::Gtk.ButtonBoxStyle.End;
			// Container child dialog1_ActionArea
			this.buttonCancel = CreateIconButton ("gtk-cancel", global::Mono.Unix.Catalog.GetString ("_Cancel"));
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			// AddActionWidget ties a click to a response, so Run returns Cancel for this button
			// and Ok for the one below.
			this.AddActionWidget (this.buttonCancel, global::Gtk.ResponseType.Cancel);
			global::Gtk.ButtonBox.ButtonBoxChild cancelChild = (global::Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonCancel];
			cancelChild.Expand = false;
			cancelChild.Fill = false;
			// Container child dialog1_ActionArea
			this.buttonOk = CreateIconButton ("gtk-ok", global::Mono.Unix.Catalog.GetString ("_O.k."));
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.AddActionWidget (this.buttonOk, global::Gtk.ResponseType.Ok);
			global::Gtk.ButtonBox.ButtonBoxChild okChild = (global::Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonOk];
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;
			// ShowAll reveals every widget built above; the dialog itself is shown only after its
			// default size is set.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The default size of 728 by 300 pixels applies when the window is first shown, so it
			// is set before Show.
			this.DefaultWidth = 728;
			this.DefaultHeight = 300;
			this.Show ();
			// The handlers are attached after every widget exists, so a click can rely on both
			// lists and the spin button being present.
			this.btnAddUser.Clicked += new global::System.EventHandler (this.OnAddUserClick);
			this.btnRemoveUser.Clicked += new global::System.EventHandler (this.OnBtnRemoveUserClicked);
		}
	}
}
