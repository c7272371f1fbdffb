/*
 * Presents a user administration screen: a list of stored users with create and delete buttons,
 * plus a form for entering a new user's details. The constructor builds the widget tree in Build,
 * fills the NodeStore from Person.ListUsers and hooks Shown. Each time the screen appears, the
 * form is hidden and a login dialog decides whether the owner keeps the screen open. Saving or
 * deleting writes the Person, updates the NodeStore to match and asks the owner to refresh its own
 * user list. Register must run before the widget is shown, because login, save and delete all go
 * through owner.
 */
using System;
using System.Text;
using Mono.Unix;
using Gtk;
using Gdk;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Administration
{
	/// <summary>
	/// Activity registered with the host through IActivity; the widget it hands out is the instance
	/// itself, and the host drives it through Register and Unregister.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	[CyvatixActivity("User administration", false, "Administration.admin.png")]
	public class AdministrationActivity : Gtk.Bin, IActivity
	{
		// Private fields -------------------------------------------------
		private IOwner owner = null;
		/// <summary>
		/// Initialised before the constructor body runs, so Build can pass it to the NodeView it
		/// creates; each row is a PersonAdapter wrapping one Person.
		/// </summary>
		private NodeStore userList = new NodeStore(typeof (PersonAdapter));
		private UIManager UIManager;
		private HBox hbox1;
		private VBox vbox1;
		private ScrolledWindow GtkScrolledWindow;
		private NodeView UserView;
		private HButtonBox hbuttonbox1;
		private Button CreateNewUser;
		private Button DeleteUserButton;
		private Table CreatePersonTable;
		private Calendar BirthDayCalendar;
		private Entry FullNameEntry;
		private ComboBox GenderCombobox;
		private HButtonBox hbuttonbox2;
		private Button CancelNewUserButton;
		private Button SaveNewUserButton;
		private SpinButton HeightSpinbutton;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Entry UserNameEntry;
		private SpinButton WeightSpinbutton;
		
		/// <summary>
		/// Build must run first, because every widget field, UserView included, is null until it
		/// does.
		/// </summary>
		public AdministrationActivity ()
		{
			this.Build ();
			UserView.NodeStore = userList;
			// The index after "text" picks the PersonAdapter column the cell shows, so 0 and 1
			// must match the column order PersonAdapter exposes to the NodeStore.
			UserView.AppendColumn ("Name", new CellRendererText (), "text", 0);
			UserView.AppendColumn ("User name", new CellRendererText (), "text", 1);
			foreach (Person user in Person.ListUsers()) {
				userList.AddNode (new PersonAdapter(user));
			}
			// Single mode keeps the delete handler's SelectedNode to at most one user.
			UserView.NodeSelection.Mode = SelectionMode.Single;
			// Shown fires on every show, not just the first, so the login check repeats each time
			// the activity is brought up.
			this.Shown += new EventHandler(HandleShown);
		}
		
		private void HandleShown(object sender, System.EventArgs e) 
		{
			// Build calls ShowAll on every child, so the create form has to be hidden again here
			// each time the screen is shown, and the button that opens it made usable again.
			CreatePersonTable.Hide();
			CreateNewUser.Sensitive = true;
			// Login runs after the form is reset, so a rejected login leaves the activity in its
			// default state when the owner switches away.
			Login();
		}
		
		public void Register (IOwner owner) {
			this.owner = owner;
		}
		
		/// <summary>
		/// Requires owner to be set, since the dialog is parented to owner.Window.
		/// </summary>
		private void Login () 
		{
			LoginDialog ld = new LoginDialog(owner.Window);
			// Access fails if the dialog is closed with any response other than Ok, or if the
			// password differs from the fixed string. The owner then pops back to the previous
			// activity, or goes home when nothing is left to pop.
			if (ld.Run () != (int) ResponseType.Ok || ld.Password != "<admin-password>") {
				if (! owner.PopActivity ())
					owner.HomeActivity ();
			}
			// Destroyed on both the accepted and the rejected path, so the dialog never outlives
			// the check.
			ld.Destroy();
		}
		
		/// <summary>
		/// After this, any path that reaches owner (showing, saving, deleting) dereferences null,
		/// so Register has to run again before reuse.
		/// </summary>
		public void Unregister () {
			owner = null;
		}
		
		public Widget Widget {
			get { return this; }
		}
		
		protected virtual void OnCreateNewUserClicked (object sender, System.EventArgs e)
		{
			CreatePersonTable.Show ();
			// Disabling the button keeps the form from being opened again while it is already
			// showing; cancel and save both turn it back on.
			CreateNewUser.Sensitive = false;			
		}
		
		protected virtual void OnDeleteUserButtonClicked (object sender, System.EventArgs e)
		{
			// The cast relies on userList holding only PersonAdapter nodes; SelectedNode is null
			// when no row is selected.
			PersonAdapter user = (PersonAdapter) UserView.NodeSelection.SelectedNode;
			if ( user != null) {
				// The stored record is deleted before the row is removed, so the list only drops
				// users that the Delete call has already handled.
				user.Person.Delete ();
				userList.RemoveNode(user);
				owner.UpdateUserList ();
				// Called directly so the Delete button's sensitivity is recomputed from the
				// selection left after the row was removed.
				OnUserViewCursorChanged(this, new EventArgs ());
			}
		}
		
		protected virtual void OnCancelNewUserButtonClicked (object sender, System.EventArgs e)
		{
			CreatePersonTable.Hide ();
			// Clearing both entries raises Changed, which runs ValidateEntry and disables Save
			// again. The calendar, gender and spin buttons keep their last values.
			UserNameEntry.Text = "";
			FullNameEntry.Text = "";
			CreateNewUser.Sensitive = true;
		}
		
		protected virtual void OnSaveNewUserButtonClicked (object sender, System.EventArgs e)
		{
			// The gender cast maps combo index 0 and 1 straight to Gender values 0 and 1, so the
			// enum must list its values in the same order as the texts appended in Build. The last
			// argument is passed as a fixed value.
			Person user = new Person (UserNameEntry.Text, FullNameEntry.Text, 
			                          BirthDayCalendar.Date, (Gender) GenderCombobox.Active,
			                          HeightSpinbutton.Value, WeightSpinbutton.Value, 1.2);
			
			user.Save ();
			// The new adapter is appended without reloading the store, so the list shows the user
			// at the end.
			userList.AddNode (new PersonAdapter(user));
			CreatePersonTable.Hide ();
			// As with cancel, emptying the entries makes ValidateEntry switch Save off for the
			// next user.
			UserNameEntry.Text = "";
			FullNameEntry.Text = "";
			CreateNewUser.Sensitive = true;
			owner.UpdateUserList ();
		}

		protected virtual void OnUserViewCursorChanged (object sender, System.EventArgs e)
		{
			if ( UserView.NodeSelection.SelectedNode != null)
				DeleteUserButton.Sensitive = true;
			else
				DeleteUserButton.Sensitive = false;
		}

		/// <summary>
		/// Wired to Changed on both entries. For example, full name "Ann" with an empty user name
		/// leaves Save disabled, and typing any user name enables it.
		/// </summary>
		protected virtual void ValidateEntry (object sender, System.EventArgs e)
		{
			if (FullNameEntry.Text == "" || UserNameEntry.Text == "")
				SaveNewUserButton.Sensitive = false;
			else
				SaveNewUserButton.Sensitive = true;
		}
		
		protected virtual void Build ()
		{
			// The creation order below sets the box positions, and each Position value must agree
			// with it.
			Stetic.Gui.Initialize (this);
			Stetic.BinContainer binContainer = Stetic.BinContainer.Attach (this);
			UIManager = new UIManager ();
			ActionGroup defaultGroup = new ActionGroup ("Default");
			UIManager.InsertActionGroup (defaultGroup, 0);
			this.Name = "Cyvatix.Activities.Administration.AdministrationActivity";
			
			hbox1 = new HBox ();
			hbox1.Name = "hbox1";
			hbox1.Spacing = 6;
			
			vbox1 = new VBox ();
			vbox1.Name = "vbox1";
			vbox1.Spacing = 6;
			
			GtkScrolledWindow = new ScrolledWindow ();
			GtkScrolledWindow.Name = "GtkScrolledWindow";
			GtkScrolledWindow.ShadowType = ShadowType.In;
			// userList is reassigned in the constructor, but this already binds the same store.
			UserView = new NodeView (userList);
			UserView.CanFocus = true;
			UserView.Name = "UserView";
			UserView.EnableSearch = false;
			GtkScrolledWindow.Add (UserView);
			vbox1.Add (GtkScrolledWindow);
			Box.BoxChild scrolledChild = (Box.BoxChild) vbox1 [GtkScrolledWindow];
			scrolledChild.Position = 0;
			
			hbuttonbox1 = new HButtonBox ();
			hbuttonbox1.Spacing = 5;
			hbuttonbox1.LayoutStyle = ButtonBoxStyle.Start;
			
			CreateNewUser = new Button ();
			CreateNewUser.TooltipMarkup = "Add a new user to the system";
			CreateNewUser.CanFocus = true;
			CreateNewUser.Name = "CreateNewUser";
			CreateNewUser.UseUnderline = true;
			CreateNewUser.Add (CreateButtonContent ("gtk-add", "Create new user"));
			hbuttonbox1.Add (CreateNewUser);
			ButtonBox.ButtonBoxChild createChild = (ButtonBox.ButtonBoxChild) hbuttonbox1 [CreateNewUser];
			createChild.Expand = false;
			createChild.Fill = false;
			
			DeleteUserButton = new Button ();
			DeleteUserButton.TooltipMarkup = "Delete this selected user from the system";
			DeleteUserButton.Sensitive = false;
			DeleteUserButton.CanFocus = true;
			DeleteUserButton.Name = "DeleteUserButton";
			DeleteUserButton.UseUnderline = true;
			DeleteUserButton.Add (CreateButtonContent ("gtk-delete", "Delete user"));
			hbuttonbox1.Add (DeleteUserButton);
			ButtonBox.ButtonBoxChild deleteChild = (ButtonBox.ButtonBoxChild) hbuttonbox1 [DeleteUserButton];
			deleteChild.Position = 1;
			deleteChild.Expand = false;
			deleteChild.Fill = false;
			
			vbox1.Add (hbuttonbox1);
			Box.BoxChild buttonBoxChild = (Box.BoxChild) vbox1 [hbuttonbox1];
			buttonBoxChild.Position = 1;
			buttonBoxChild.Expand = false;
			buttonBoxChild.Fill = false;
			hbox1.Add (vbox1);
			Box.BoxChild vboxChild = (Box.BoxChild) hbox1 [vbox1];
			vboxChild.Position = 0;
			
			// Nine rows by four columns. AttachToTable takes top and bottom rows, then left and
			// right columns.
			CreatePersonTable = new Table (9, 4, false);
			CreatePersonTable.Name = "CreatePersonTable";
			CreatePersonTable.RowSpacing = 6;
			CreatePersonTable.ColumnSpacing = 6;
			
			BirthDayCalendar = new Calendar ();
			BirthDayCalendar.CanFocus = true;
			BirthDayCalendar.Name = "BirthDayCalendar";
			BirthDayCalendar.DisplayOptions = CalendarDisplayOptions.ShowHeading | CalendarDisplayOptions.ShowDayNames;
			// The calendar covers rows 3 to 5 and columns 1 to 4, so it sits beside the
			// date-of-birth label two rows tall.
			AttachToTable (BirthDayCalendar, 3, 5, 1, 4);
			
			FullNameEntry = new Entry ();
			FullNameEntry.CanFocus = true;
			FullNameEntry.Name = "FullNameEntry";
			FullNameEntry.IsEditable = true;
			FullNameEntry.InvisibleChar = '●';
			AttachToTable (FullNameEntry, 1, 2, 1, 4);
			
			GenderCombobox = ComboBox.NewText ();
			GenderCombobox.AppendText (Catalog.GetString ("Male"));
			GenderCombobox.AppendText (Catalog.GetString ("Female"));
			GenderCombobox.Name = "GenderCombobox";
			// Male is index 0 and Female index 1, which is the order the Gender cast in the save
			// handler depends on.
			GenderCombobox.Active = 0;
			AttachToTable (GenderCombobox, 5, 6, 1, 2);
			
			hbuttonbox2 = new HButtonBox ();
			hbuttonbox2.Name = "hbuttonbox2";
			hbuttonbox2.LayoutStyle = ButtonBoxStyle.Spread;
			
			CancelNewUserButton = new Button ();
			CancelNewUserButton.TooltipMarkup = "Cancel creation of the new user";
			CancelNewUserButton.CanFocus = true;
			CancelNewUserButton.Name = "CancelNewUserButton";
			CancelNewUserButton.UseUnderline = true;
			CancelNewUserButton.Add (CreateButtonContent ("gtk-cancel", "Cancel user creation"));
			hbuttonbox2.Add (CancelNewUserButton);
			ButtonBox.ButtonBoxChild cancelChild = (ButtonBox.ButtonBoxChild) hbuttonbox2 [CancelNewUserButton];
			cancelChild.Expand = false;
			cancelChild.Fill = false;
			
			SaveNewUserButton = new Button ();
			SaveNewUserButton.TooltipMarkup = "Save the new user";
			SaveNewUserButton.Sensitive = false;
			SaveNewUserButton.CanFocus = true;
			SaveNewUserButton.Name = "SaveNewUserButton";
			SaveNewUserButton.UseUnderline = true;
			SaveNewUserButton.Add (CreateButtonContent ("gtk-save", "Save new user"));
			hbuttonbox2.Add (SaveNewUserButton);
			ButtonBox.ButtonBoxChild saveChild = (ButtonBox.ButtonBoxChild) hbuttonbox2 [SaveNewUserButton];
			saveChild.Position = 1;
			saveChild.Expand = false;
			saveChild.Fill = false;
			// The button row spans all four columns of row 7, below every field.
			AttachToTable (hbuttonbox2, 7, 8, 0, 4);
			
			// Range 0 to 25 with step 5 and two decimals, starting at 18; the later PageIncrement
			// overrides the page size set by the constructor.
			HeightSpinbutton = new SpinButton (0, 25, 5);
			HeightSpinbutton.CanFocus = true;
			HeightSpinbutton.Name = "HeightSpinbutton";
			HeightSpinbutton.Adjustment.PageIncrement = 1;
			HeightSpinbutton.ClimbRate = 1;
			HeightSpinbutton.Digits = 2;
			HeightSpinbutton.Numeric = true;
			HeightSpinbutton.Value = 18;
			AttachToTable (HeightSpinbutton, 5, 6, 3, 4);
			
			label1 = new Label ();
			label1.Name = "label1";
			label1.Xpad = 5;
			label1.Xalign = 0F;
			label1.LabelProp = Catalog.GetString ("<span size=\"xx-large\">Create new user</span>");
			label1.UseMarkup = true;
			CreatePersonTable.Add (label1);
			// label1 keeps the default top 0, bottom 1 and left 0, so setting only RightAttach to
			// 4 makes the title span the whole first row.
			Table.TableChild titleChild = (Table.TableChild) CreatePersonTable [label1];
			titleChild.RightAttach = 4;
			titleChild.YOptions = AttachOptions.Fill;
			
			label2 = CreateFieldLabel ("label2", "Full name:");
			AttachToTable (label2, 1, 2, 0, 1);
			
			label3 = CreateFieldLabel ("label3", "User name:");
			AttachToTable (label3, 2, 3, 0, 1);
			
			label4 = CreateFieldLabel ("label4", "Date of birth:");
			label4.Ypad = 3;
			label4.Yalign = 0F;
			AttachToTable (label4, 3, 4, 0, 1);
			
			label5 = CreateFieldLabel ("label5", "Gender:");
			AttachToTable (label5, 5, 6, 0, 1);
			
			label6 = CreateFieldLabel ("label6", "Height (m):");
			AttachToTable (label6, 5, 6, 2, 3);
			
			label7 = CreateFieldLabel ("label7", "Weight (kg):");
			AttachToTable (label7, 6, 7, 2, 3);
			
			UserNameEntry = new Entry ();
			UserNameEntry.CanFocus = true;
			UserNameEntry.Name = "UserNameEntry";
			UserNameEntry.IsEditable = true;
			UserNameEntry.InvisibleChar = '●';
			AttachToTable (UserNameEntry, 2, 3, 1, 4);
			
			// Range 0 to 10000 with step 5 and one decimal, starting at 75.
			WeightSpinbutton = new SpinButton (0, 10000, 5);
			WeightSpinbutton.CanFocus = true;
			WeightSpinbutton.Name = "WeightSpinbutton";
			WeightSpinbutton.Adjustment.PageIncrement = 1;
			WeightSpinbutton.ClimbRate = 1;
			WeightSpinbutton.Digits = 1;
			WeightSpinbutton.Numeric = true;
			WeightSpinbutton.Value = 75;
			AttachToTable (WeightSpinbutton, 6, 7, 3, 4);
			
			hbox1.Add (CreatePersonTable);
			Box.BoxChild tableChild = (Box.BoxChild) hbox1 [CreatePersonTable];
			tableChild.Position = 1;
			// With no expand or fill, the form keeps its natural width and the user list takes the
			// extra space.
			tableChild.Expand = false;
			tableChild.Fill = false;
			
			this.Add (hbox1);
			// ShowAll makes the form visible too, which is why the Shown handler hides it again.
			if (this.Child != null)
				this.Child.ShowAll ();
			binContainer.SetUiManager (UIManager);
			// The bin itself stays hidden until the owner shows it, and that show raises Shown and
			// the login check.
			this.Hide ();
			
			// Handlers are attached after every widget exists, so none of them fires during
			// construction with fields still null.
			UserView.CursorChanged += new EventHandler (OnUserViewCursorChanged);
			CreateNewUser.Clicked += new EventHandler (OnCreateNewUserClicked);
			DeleteUserButton.Clicked += new EventHandler (OnDeleteUserButtonClicked);
			UserNameEntry.Changed += new EventHandler (ValidateEntry);
			CancelNewUserButton.Clicked += new EventHandler (OnCancelNewUserButtonClicked);
			SaveNewUserButton.Clicked += new EventHandler (OnSaveNewUserButtonClicked);
			FullNameEntry.Changed += new EventHandler (ValidateEntry);
		}
		
		/// <summary>
		/// Builds a centred icon and label pair; scale 0 on the alignment stops it stretching to
		/// the button's size.
		/// </summary>
		private Widget CreateButtonContent (string stockIcon, string text)
		{
			Alignment alignment = new Alignment (0.5F, 0.5F, 0F, 0F);
			HBox box = new HBox ();
			box.Spacing = 2;
			Gtk.Image image = new Gtk.Image ();
			image.Pixbuf = Stetic.IconLoader.LoadIcon (this, stockIcon, IconSize.Menu, 16);
			box.Add (image);
			Label label = new Label ();
			label.LabelProp = Catalog.GetString (text);
			// The underline lets a mnemonic in the text activate the button.
			label.UseUnderline = true;
			box.Add (label);
			alignment.Add (box);
			return alignment;
		}
		
		/// <summary>
		/// Gives the form's field labels a shared look: left aligned, padded 5 pixels and
		/// translated through Catalog.
		/// </summary>
		private Label CreateFieldLabel (string name, string text)
		{
			Label label = new Label ();
			label.Name = name;
			label.Xpad = 5;
			label.Xalign = 0F;
			label.LabelProp = Catalog.GetString (text);
			return label;
		}
		
		/// <summary>
		/// Adds the widget first, because the TableChild holding its attach positions only exists
		/// once the widget is in the table. Fill on both axes lets the widget take its whole cell.
		/// </summary>
		private void AttachToTable (Widget widget, uint top, uint bottom, uint left, uint right)
		{
			CreatePersonTable.Add (widget);
			Table.TableChild child = (Table.TableChild) CreatePersonTable [widget];
			child.TopAttach = top;
			child.BottomAttach = bottom;
			child.LeftAttach = left;
			child.RightAttach = right;
			child.XOptions = AttachOptions.Fill;
			child.YOptions = AttachOptions.Fill;
		}
	}
}
