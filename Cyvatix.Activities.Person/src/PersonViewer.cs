/*
 * Shows the signed-in user's profile next to a list of that user's recorded exercises. Through
 * modal dialogs it lets the user edit the profile and register, edit or delete exercises. Build
 * creates the widget tree and wires the button and list signals; the constructor then binds the
 * list to the exerciseList node store and adds three columns. The host must call Register to
 * supply the owner before the widget is shown. Every Shown event and every CurrentUserChanged
 * event from the owner runs UpdateUser, which reads owner.CurrentUser and either fills the labels
 * and reloads the exercises or switches to an anonymous view.
 */
using System;
using System.ComponentModel;
using Mono.Unix;
using Gtk;
using Cyvatix;
using Cyvatix.Activities;
using Cyvatix.Activities.Person;
using Cyvatix.Activities.RegisterExercise;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Person
{
	/// <summary>
	/// The class is itself the Gtk container and the IActivity, so the Widget property at the end
	/// hands the host this same instance to embed.
	/// </summary>
	[ToolboxItem(true)]
	[CyvatixActivity ("User profile", false, "profile.png")]
	public class PersonViewer : Gtk.Bin, IActivity
	
	{
		private Gtk.HBox hbox2;
		private Gtk.VBox vbox2;
		private Gtk.Table profileTable;
		private Gtk.HBox hbox3;
		private Gtk.Label lbDiet;
		private Gtk.Label label2;
		private Gtk.Label label3;
		private Gtk.Label label4;
		private Gtk.Label label5;
		private Gtk.Label label7;
		private Gtk.Label lbDateBirth;
		private Gtk.Label lbFullName;
		private Gtk.Label lbHeight;
		private Gtk.Label lbUserName;
		private Gtk.Label lbWeight;
		private Gtk.VBox vbox3;
		private Gtk.HButtonBox hbuttonbox6;
		private Gtk.Button btChangeDiet;
		private Gtk.HButtonBox hbuttonbox2;
		private Gtk.Button btEditUserProfile;
		private Gtk.VBox vbox4;
		private Gtk.VBox exercisesBox;
		private Gtk.Label lbExercises;
		private Gtk.HBox hbox1;
		private Gtk.VBox vbox6;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		private Gtk.NodeView ExerciseView;
		private Gtk.HButtonBox hbuttonbox3;
		private Gtk.Button btDeleteEx;
		private Gtk.Button btEditEx;
		private Gtk.Button btRegisterEx;
		
		/// <summary>
		/// Set by Register and cleared by Unregister; every handler below reaches the current user
		/// and the activity stack through it.
		/// </summary>
		private IOwner owner;
		/// <summary>
		/// Updated only in the signed-in branch of UpdateUser, so after a switch to no user it
		/// still holds the previous person.
		/// </summary>
		private BusinessLogic.Person currentUser;
		
		/// <summary>
		/// Builds the layout in two columns inside hbox2. The left column, vbox2, holds the profile
		/// table, the profile buttons and an empty filler box. The right column, exercisesBox,
		/// holds a heading, the scrolled exercise list and a row of exercise buttons. The signal
		/// handlers are connected only at the end, after every widget they touch exists.
		/// </summary>
		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			Stetic.BinContainer.Attach (this);
			this.Name = "Cyvatix.Activities.Person.PersonViewer";
			this.hbox2 = new Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			this.hbox2.BorderWidth = 9u;
			this.vbox2 = new Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			// Six rows by two columns. Row 0 holds the full name across both columns, and rows 1
			// to 5 pair a caption in column 0 with its value in column 1.
			this.profileTable = new Gtk.Table (6u, 2u, false);
			this.profileTable.Name = "profileTable";
			this.profileTable.RowSpacing = 9u;
			this.profileTable.ColumnSpacing = 9u;
			this.profileTable.BorderWidth = 9u;
			this.hbox3 = new Gtk.HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;
			this.lbDiet = new Gtk.Label ();
			this.lbDiet.Name = "lbDiet";
			this.lbDiet.Xalign = 0f;
			this.lbDiet.LabelProp = Mono.Unix.Catalog.GetString ("detter er navnet på dieten");
			this.lbDiet.WidthChars = 25;
			this.hbox3.Add (this.lbDiet);
			// Expand and Fill are false, so the diet label keeps its natural width of about 25
			// characters instead of stretching across hbox3.
			Gtk.Box.BoxChild lbDietChild = (Gtk.Box.BoxChild)this.hbox3 [this.lbDiet];
			lbDietChild.Position = 0;
			lbDietChild.Expand = false;
			lbDietChild.Fill = false;
			this.profileTable.Add (this.hbox3);
			// Row 5, column 1 puts the diet value to the right of the "Diet:" caption that label7
			// places in row 5, column 0.
			Gtk.Table.TableChild hbox3Child = (Gtk.Table.TableChild)this.profileTable [this.hbox3];
			hbox3Child.TopAttach = 5u;
			hbox3Child.BottomAttach = 6u;
			hbox3Child.LeftAttach = 1u;
			hbox3Child.RightAttach = 2u;
			hbox3Child.XOptions = Gtk.AttachOptions.Fill;
			hbox3Child.YOptions = Gtk.AttachOptions.Fill;
			this.label2 = new Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.Xpad = 5;
			this.label2.Xalign = 0f;
			this.label2.LabelProp = Mono.Unix.Catalog.GetString ("User name:");
			this.profileTable.Add (this.label2);
			// Attach values are half-open row ranges: Top 1 and Bottom 2 occupy row 1 only. Left
			// and Right are left at their defaults, which places the caption in column 0.
			Gtk.Table.TableChild label2Child = (Gtk.Table.TableChild)this.profileTable [this.label2];
			label2Child.TopAttach = 1u;
			label2Child.BottomAttach = 2u;
			label2Child.XOptions = Gtk.AttachOptions.Fill;
			label2Child.YOptions = Gtk.AttachOptions.Fill;
			this.label3 = new Gtk.Label ();
			this.label3.Name = "label3";
			this.label3.Xpad = 5;
			this.label3.Xalign = 0f;
			this.label3.LabelProp = Mono.Unix.Catalog.GetString ("Date of birth:");
			this.profileTable.Add (this.label3);
			Gtk.Table.TableChild label3Child = (Gtk.Table.TableChild)this.profileTable [this.label3];
			label3Child.TopAttach = 2u;
			label3Child.BottomAttach = 3u;
			label3Child.XOptions = Gtk.AttachOptions.Fill;
			label3Child.YOptions = Gtk.AttachOptions.Fill;
			this.label4 = new Gtk.Label ();
			this.label4.Name = "label4";
			this.label4.Xpad = 5;
			this.label4.Xalign = 0f;
			this.label4.LabelProp = Mono.Unix.Catalog.GetString ("Height:");
			this.profileTable.Add (this.label4);
			Gtk.Table.TableChild label4Child = (Gtk.Table.TableChild)this.profileTable [this.label4];
			label4Child.TopAttach = 3u;
			label4Child.BottomAttach = 4u;
			label4Child.XOptions = Gtk.AttachOptions.Fill;
			label4Child.YOptions = Gtk.AttachOptions.Fill;
			this.label5 = new Gtk.Label ();
			this.label5.Name = "label5";
			this.label5.Xpad = 5;
			this.label5.Xalign = 0f;
			this.label5.LabelProp = Mono.Unix.Catalog.GetString ("Weight:");
			this.profileTable.Add (this.label5);
			Gtk.Table.TableChild label5Child = (Gtk.Table.TableChild)this.profileTable [this.label5];
			label5Child.TopAttach = 4u;
			label5Child.BottomAttach = 5u;
			label5Child.XOptions = Gtk.AttachOptions.Fill;
			label5Child.YOptions = Gtk.AttachOptions.Fill;
			this.label7 = new Gtk.Label ();
			this.label7.Name = "label7";
			this.label7.Xpad = 5;
			this.label7.Xalign = 0f;
			this.label7.LabelProp = Mono.Unix.Catalog.GetString ("Diet:");
			this.profileTable.Add (this.label7);
			Gtk.Table.TableChild label7Child = (Gtk.Table.TableChild)this.profileTable [this.label7];
			label7Child.TopAttach = 5u;
			label7Child.BottomAttach = 6u;
			label7Child.XOptions = Gtk.AttachOptions.Fill;
			label7Child.YOptions = Gtk.AttachOptions.Fill;
			this.lbDateBirth = new Gtk.Label ();
			this.lbDateBirth.Name = "lbDateBirth";
			this.lbDateBirth.Xalign = 0f;
			this.lbDateBirth.LabelProp = Mono.Unix.Catalog.GetString ("label10");
			this.profileTable.Add (this.lbDateBirth);
			Gtk.Table.TableChild lbDateBirthChild = (Gtk.Table.TableChild)this.profileTable [this.lbDateBirth];
			lbDateBirthChild.TopAttach = 2u;
			lbDateBirthChild.BottomAttach = 3u;
			lbDateBirthChild.LeftAttach = 1u;
			lbDateBirthChild.RightAttach = 2u;
			lbDateBirthChild.XOptions = Gtk.AttachOptions.Fill;
			lbDateBirthChild.YOptions = Gtk.AttachOptions.Fill;
			this.lbFullName = new Gtk.Label ();
			this.lbFullName.Name = "lbFullName";
			this.lbFullName.Xpad = 5;
			this.lbFullName.Xalign = 0f;
			this.lbFullName.LabelProp = Mono.Unix.Catalog.GetString ("User profile");
			// Markup is enabled because UpdateUser sets bold, enlarged text through Markup.
			this.lbFullName.UseMarkup = true;
			// Only RightAttach is set, so the name keeps the default rows 0 to 1 and columns 0 to
			// 2 and spans the whole top row.
			this.profileTable.Add (this.lbFullName);
			Gtk.Table.TableChild lbFullNameChild = (Gtk.Table.TableChild)this.profileTable [this.lbFullName];
			lbFullNameChild.RightAttach = 2u;
			lbFullNameChild.XOptions = Gtk.AttachOptions.Fill;
			lbFullNameChild.YOptions = Gtk.AttachOptions.Fill;
			this.lbHeight = new Gtk.Label ();
			this.lbHeight.Name = "lbHeight";
			this.lbHeight.Xalign = 0f;
			this.lbHeight.LabelProp = Mono.Unix.Catalog.GetString ("label11");
			this.profileTable.Add (this.lbHeight);
			Gtk.Table.TableChild lbHeightChild = (Gtk.Table.TableChild)this.profileTable [this.lbHeight];
			lbHeightChild.TopAttach = 3u;
			lbHeightChild.BottomAttach = 4u;
			lbHeightChild.LeftAttach = 1u;
			lbHeightChild.RightAttach = 2u;
			lbHeightChild.XOptions = Gtk.AttachOptions.Fill;
			lbHeightChild.YOptions = Gtk.AttachOptions.Fill;
			this.lbUserName = new Gtk.Label ();
			this.lbUserName.Name = "lbUserName";
			this.lbUserName.Xalign = 0f;
			this.lbUserName.LabelProp = Mono.Unix.Catalog.GetString ("label9");
			this.lbUserName.WidthChars = 25;
			this.profileTable.Add (this.lbUserName);
			Gtk.Table.TableChild lbUserNameChild = (Gtk.Table.TableChild)this.profileTable [this.lbUserName];
			lbUserNameChild.TopAttach = 1u;
			lbUserNameChild.BottomAttach = 2u;
			lbUserNameChild.LeftAttach = 1u;
			lbUserNameChild.RightAttach = 2u;
			lbUserNameChild.XOptions = Gtk.AttachOptions.Fill;
			lbUserNameChild.YOptions = Gtk.AttachOptions.Fill;
			this.lbWeight = new Gtk.Label ();
			this.lbWeight.Name = "lbWeight";
			this.lbWeight.Xalign = 0f;
			this.lbWeight.LabelProp = Mono.Unix.Catalog.GetString ("label12");
			this.profileTable.Add (this.lbWeight);
			Gtk.Table.TableChild lbWeightChild = (Gtk.Table.TableChild)this.profileTable [this.lbWeight];
			lbWeightChild.TopAttach = 4u;
			lbWeightChild.BottomAttach = 5u;
			lbWeightChild.LeftAttach = 1u;
			lbWeightChild.RightAttach = 2u;
			lbWeightChild.XOptions = Gtk.AttachOptions.Fill;
			lbWeightChild.YOptions = Gtk.AttachOptions.Fill;
			this.vbox2.Add (this.profileTable);
			// Not expanding keeps the profile table at its natural height at the top of the left
			// column.
			Gtk.Box.BoxChild tableChild = (Gtk.Box.BoxChild)this.vbox2 [this.profileTable];
			tableChild.Position = 0;
			tableChild.Expand = false;
			tableChild.Fill = false;
			this.vbox3 = new Gtk.VBox ();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;
			this.hbuttonbox6 = new Gtk.HButtonBox ();
			this.hbuttonbox6.Name = "hbuttonbox6";
			// The Change Diet box is built but never shown: UpdateUser hides it in both branches.
			this.hbuttonbox6.LayoutStyle = Gtk.ButtonBoxStyle.Spread;
			this.btChangeDiet = new Gtk.Button ();
			this.btChangeDiet.TooltipMarkup = "Select another diet";
			this.btChangeDiet.CanFocus = true;
			this.btChangeDiet.Name = "btChangeDiet";
			this.btChangeDiet.UseUnderline = true;
			// An Alignment of 0.5, 0.5 with zero scale centres the icon and text inside the button
			// without stretching them when the button grows.
			Gtk.Alignment changeDietAlignment = new Gtk.Alignment (0.5f, 0.5f, 0f, 0f);
			Gtk.HBox changeDietBox = new Gtk.HBox ();
			changeDietBox.Spacing = 2;
			Gtk.Image changeDietImage = new Gtk.Image ();
			// Loads the stock edit icon at menu size, 16 pixels square.
			changeDietImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-edit", Gtk.IconSize.Menu, 16);
			changeDietBox.Add (changeDietImage);
			Gtk.Label changeDietLabel = new Gtk.Label ();
			changeDietLabel.LabelProp = Mono.Unix.Catalog.GetString ("Change Diet");
			changeDietLabel.UseUnderline = true;
			changeDietBox.Add (changeDietLabel);
			changeDietAlignment.Add (changeDietBox);
			this.btChangeDiet.Add (changeDietAlignment);
			this.hbuttonbox6.Add (this.btChangeDiet);
			Gtk.ButtonBox.ButtonBoxChild btChangeDietChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox6 [this.btChangeDiet];
			btChangeDietChild.Expand = false;
			btChangeDietChild.Fill = false;
			this.vbox3.Add (this.hbuttonbox6);
			Gtk.Box.BoxChild hbuttonbox6Child = (Gtk.Box.BoxChild)this.vbox3 [this.hbuttonbox6];
			hbuttonbox6Child.Position = 0;
			hbuttonbox6Child.Expand = false;
			hbuttonbox6Child.Fill = false;
			this.hbuttonbox2 = new Gtk.HButtonBox ();
			this.hbuttonbox2.Name = "hbuttonbox2";
			this.hbuttonbox2.Spacing = 9;
			this.hbuttonbox2.BorderWidth = 9u;
			// Start packs the Edit User Profile button at the left edge of its row.
			this.hbuttonbox2.LayoutStyle = Gtk.ButtonBoxStyle.Start;
			this.btEditUserProfile = new Gtk.Button ();
			this.btEditUserProfile.TooltipMarkup = "Edit this user profile.";
			this.btEditUserProfile.CanFocus = true;
			this.btEditUserProfile.Name = "btEditUserProfile";
			this.btEditUserProfile.UseUnderline = true;
			Gtk.Alignment editProfileAlignment = new Gtk.Alignment (0.5f, 0.5f, 0f, 0f);
			Gtk.HBox editProfileBox = new Gtk.HBox ();
			editProfileBox.Spacing = 2;
			Gtk.Image editProfileImage = new Gtk.Image ();
			editProfileImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-edit", Gtk.IconSize.Menu, 16);
			editProfileBox.Add (editProfileImage);
			Gtk.Label editProfileLabel = new Gtk.Label ();
			editProfileLabel.LabelProp = Mono.Unix.Catalog.GetString ("Edit User Profile");
			editProfileLabel.UseUnderline = true;
			editProfileBox.Add (editProfileLabel);
			editProfileAlignment.Add (editProfileBox);
			this.btEditUserProfile.Add (editProfileAlignment);
			this.hbuttonbox2.Add (this.btEditUserProfile);
			Gtk.ButtonBox.ButtonBoxChild btEditUserProfileChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox2 [this.btEditUserProfile];
			btEditUserProfileChild.Expand = false;
			btEditUserProfileChild.Fill = false;
			this.vbox3.Add (this.hbuttonbox2);
			Gtk.Box.BoxChild hbuttonbox2Child = (Gtk.Box.BoxChild)this.vbox3 [this.hbuttonbox2];
			hbuttonbox2Child.Position = 1;
			hbuttonbox2Child.Expand = false;
			hbuttonbox2Child.Fill = false;
			this.vbox2.Add (this.vbox3);
			Gtk.Box.BoxChild vbox3Child = (Gtk.Box.BoxChild)this.vbox2 [this.vbox3];
			vbox3Child.Position = 1;
			vbox3Child.Expand = false;
			vbox3Child.Fill = false;
			this.vbox4 = new Gtk.VBox ();
			this.vbox4.Name = "vbox4";
			this.vbox4.Spacing = 6;
			this.vbox2.Add (this.vbox4);
			Gtk.Box.BoxChild vbox4Child = (Gtk.Box.BoxChild)this.vbox2 [this.vbox4];
			// Expand and Fill are left at their defaults for Add, so this empty box takes the
			// spare height and pushes the table and buttons to the top.
			vbox4Child.Position = 2;
			this.hbox2.Add (this.vbox2);
			Gtk.Box.BoxChild vbox2Child = (Gtk.Box.BoxChild)this.hbox2 [this.vbox2];
			vbox2Child.Position = 0;
			// The left column keeps its natural width, and the exercises box added later, which
			// does expand, takes the rest of the window's width.
			vbox2Child.Expand = false;
			vbox2Child.Fill = false;
			this.exercisesBox = new Gtk.VBox ();
			this.exercisesBox.Name = "exercisesBox";
			this.exercisesBox.Spacing = 9;
			this.exercisesBox.BorderWidth = 9u;
			this.lbExercises = new Gtk.Label ();
			this.lbExercises.Name = "lbExercises";
			this.lbExercises.Xalign = 0f;
			this.lbExercises.LabelProp = Mono.Unix.Catalog.GetString ("<big>Exercises:</big>");
			this.lbExercises.UseMarkup = true;
			this.exercisesBox.Add (this.lbExercises);
			Gtk.Box.BoxChild lbExercisesChild = (Gtk.Box.BoxChild)this.exercisesBox [this.lbExercises];
			lbExercisesChild.Position = 0;
			lbExercisesChild.Expand = false;
			lbExercisesChild.Fill = false;
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			this.hbox1.BorderWidth = 9u;
			this.vbox6 = new Gtk.VBox ();
			this.vbox6.Name = "vbox6";
			this.vbox6.Spacing = 6;
			this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			// exerciseList is already set here, because field initializers run before the
			// constructor body calls Build.
			this.ExerciseView = new Gtk.NodeView (this.exerciseList);
			this.ExerciseView.CanFocus = true;
			this.ExerciseView.Name = "ExerciseView";
			this.GtkScrolledWindow.Add (this.ExerciseView);
			this.vbox6.Add (this.GtkScrolledWindow);
			Gtk.Box.BoxChild scrolledWindowChild = (Gtk.Box.BoxChild)this.vbox6 [this.GtkScrolledWindow];
			scrolledWindowChild.Position = 0;
			this.hbox1.Add (this.vbox6);
			Gtk.Box.BoxChild vbox6Child = (Gtk.Box.BoxChild)this.hbox1 [this.vbox6];
			vbox6Child.Position = 0;
			this.exercisesBox.Add (this.hbox1);
			Gtk.Box.BoxChild hbox1Child = (Gtk.Box.BoxChild)this.exercisesBox [this.hbox1];
			hbox1Child.Position = 1;
			this.hbuttonbox3 = new Gtk.HButtonBox ();
			this.hbuttonbox3.Name = "hbuttonbox3";
			this.hbuttonbox3.Spacing = 6;
			// End packs the Delete, Edit and Register buttons against the right edge. Their
			// Position values 0, 1 and 2 fix that left-to-right order.
			this.hbuttonbox3.LayoutStyle = Gtk.ButtonBoxStyle.End;
			this.btDeleteEx = new Gtk.Button ();
			this.btDeleteEx.TooltipMarkup = "Delete selected exercise";
			this.btDeleteEx.CanFocus = true;
			this.btDeleteEx.Name = "btDeleteEx";
			this.btDeleteEx.UseUnderline = true;
			Gtk.Alignment deleteAlignment = new Gtk.Alignment (0.5f, 0.5f, 0f, 0f);
			Gtk.HBox deleteBox = new Gtk.HBox ();
			deleteBox.Spacing = 2;
			Gtk.Image deleteImage = new Gtk.Image ();
			deleteImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-delete", Gtk.IconSize.Menu, 16);
			deleteBox.Add (deleteImage);
			Gtk.Label deleteLabel = new Gtk.Label ();
			deleteLabel.LabelProp = Mono.Unix.Catalog.GetString ("Delete Exercise");
			deleteLabel.UseUnderline = true;
			deleteBox.Add (deleteLabel);
			deleteAlignment.Add (deleteBox);
			this.btDeleteEx.Add (deleteAlignment);
			this.hbuttonbox3.Add (this.btDeleteEx);
			Gtk.ButtonBox.ButtonBoxChild btDeleteExChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox3 [this.btDeleteEx];
			btDeleteExChild.Expand = false;
			btDeleteExChild.Fill = false;
			this.btEditEx = new Gtk.Button ();
			this.btEditEx.TooltipMarkup = "Edit selected exercise";
			this.btEditEx.CanFocus = true;
			this.btEditEx.Name = "btEditEx";
			this.btEditEx.UseUnderline = true;
			Gtk.Alignment editAlignment = new Gtk.Alignment (0.5f, 0.5f, 0f, 0f);
			Gtk.HBox editBox = new Gtk.HBox ();
			editBox.Spacing = 2;
			Gtk.Image editImage = new Gtk.Image ();
			editImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-edit", Gtk.IconSize.Menu, 16);
			editBox.Add (editImage);
			Gtk.Label editLabel = new Gtk.Label ();
			editLabel.LabelProp = Mono.Unix.Catalog.GetString ("Edit Exercise");
			editLabel.UseUnderline = true;
			editBox.Add (editLabel);
			editAlignment.Add (editBox);
			this.btEditEx.Add (editAlignment);
			this.hbuttonbox3.Add (this.btEditEx);
			Gtk.ButtonBox.ButtonBoxChild btEditExChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox3 [this.btEditEx];
			btEditExChild.Position = 1;
			btEditExChild.Expand = false;
			btEditExChild.Fill = false;
			this.btRegisterEx = new Gtk.Button ();
			this.btRegisterEx.TooltipMarkup = "Register exercise.";
			this.btRegisterEx.CanFocus = true;
			this.btRegisterEx.Name = "btRegisterEx";
			this.btRegisterEx.UseUnderline = true;
			Gtk.Alignment registerAlignment = new Gtk.Alignment (0.5f, 0.5f, 0f, 0f);
			Gtk.HBox registerBox = new Gtk.HBox ();
			registerBox.Spacing = 2;
			Gtk.Image registerImage = new Gtk.Image ();
			registerImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-add", Gtk.IconSize.Menu, 16);
			registerBox.Add (registerImage);
			Gtk.Label registerLabel = new Gtk.Label ();
			registerLabel.LabelProp = Mono.Unix.Catalog.GetString ("Register Exercise");
			registerLabel.UseUnderline = true;
			registerBox.Add (registerLabel);
			registerAlignment.Add (registerBox);
			this.btRegisterEx.Add (registerAlignment);
			this.hbuttonbox3.Add (this.btRegisterEx);
			Gtk.ButtonBox.ButtonBoxChild btRegisterExChild = (Gtk.ButtonBox.ButtonBoxChild)this.hbuttonbox3 [this.btRegisterEx];
			btRegisterExChild.Position = 2;
			btRegisterExChild.Expand = false;
			btRegisterExChild.Fill = false;
			this.exercisesBox.Add (this.hbuttonbox3);
			Gtk.Box.BoxChild hbuttonbox3Child = (Gtk.Box.BoxChild)this.exercisesBox [this.hbuttonbox3];
			hbuttonbox3Child.Position = 2;
			hbuttonbox3Child.Expand = false;
			hbuttonbox3Child.Fill = false;
			this.hbox2.Add (this.exercisesBox);
			Gtk.Box.BoxChild exercisesBoxChild = (Gtk.Box.BoxChild)this.hbox2 [this.exercisesBox];
			exercisesBoxChild.Position = 1;
			this.Add (this.hbox2);
			// ShowAll is applied to the single child hbox2 rather than to this Bin.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			// The children are shown with ShowAll before the container itself is hidden, so a
			// later Show on this widget reveals everything at once. UpdateUser then hides the
			// parts that must stay hidden.
			this.Hide ();
			// Double-clicking or activating a row, and clicking the Edit button, both reach
			// EditExOnClicked.
			this.btEditUserProfile.Clicked += new System.EventHandler (this.btEditUserProfileOnClick);
			this.ExerciseView.CursorChanged += new System.EventHandler (this.OnExerciseViewCursorChanged);
			// RowActivatedArgs derives from EventArgs, so EditExOnClicked, with its object and
			// EventArgs parameters, can also serve as a RowActivatedHandler.
			this.ExerciseView.RowActivated += new Gtk.RowActivatedHandler (this.EditExOnClicked);
			this.btDeleteEx.Clicked += new System.EventHandler (this.OnBtDeleteExClicked);
			this.btEditEx.Clicked += new System.EventHandler (this.EditExOnClicked);
			this.btRegisterEx.Clicked += new System.EventHandler (this.RegExOnClicked);
		}
		
		/// <summary>
		/// Every node added to this store must be an ExerciseAdapter; the column delegates and the
		/// button handlers cast nodes to that type.
		/// </summary>
		private NodeStore exerciseList = new NodeStore(typeof (ExerciseAdapter));
		public PersonViewer()
		{
			// Build must run first, because the lines below use ExerciseView and the buttons that
			// it creates.
			this.Build();
			this.ExerciseView.NodeStore = this.exerciseList;
			
			// Binds the renderer's text to column 0 of the store, which is the value
			// ExerciseAdapter exposes for that column. The next two columns compute their text in
			// delegates instead.
			this.ExerciseView.AppendColumn("Activity",new CellRendererText(),"text",0);
			
			this.ExerciseView.AppendColumn
					("Duration", new CellRendererText(),
					delegate(TreeViewColumn tree_column, CellRenderer cell, ITreeNode node)
						{
							ExerciseAdapter exAdap= (ExerciseAdapter) node;
							CellRendererText crt= (CellRendererText) cell;
							// Whole hours, days included, and the minutes. For example, 1 hour 30
							// minutes renders as "Hours: 1 and minutes: 30".
							crt.Text= "Hours: "+(int)exAdap.Duration.TotalHours+" and minutes: "+exAdap.Duration.Minutes;
						});
			
			this.ExerciseView.AppendColumn
					("Date", new CellRendererText(),
					delegate(TreeViewColumn tree_column, CellRenderer cell, ITreeNode node)
						{
							ExerciseAdapter exAdap= (ExerciseAdapter) node;
							CellRendererText crt= (CellRendererText) cell;
							// ToShortDateString follows the current culture, so the same date can
							// read differently on other systems.
							crt.Text= exAdap.PerformedDate.ToShortDateString();
						});
			
			// Edit and Delete start disabled because no row is selected yet;
			// OnExerciseViewCursorChanged enables them once a row is chosen.
			btEditEx.Sensitive= false;
			btDeleteEx.Sensitive= false;
			
			// Build leaves the widget hidden, so the first Show raises Shown and fills the view.
			// Any later re-show refreshes it again.
			this.Shown+= this.HandleShown;
			
			
		}
		/// <summary>
		/// Runs on every Shown signal, so a view that has been hidden and shown again reloads the
		/// user's data and exercises.
		/// </summary>
		public void HandleShown(object sender, EventArgs e)
		{
			UpdateUser();
		}
		
		/// <summary>
		/// Refreshes the whole view from owner.CurrentUser. With a user, it fills the labels,
		/// enables profile editing, shows the exercise area and reloads the list. With none, it
		/// shows "Anonymous", blanks the other values, disables editing and hides the exercise
		/// area.
		/// </summary>
		private void UpdateUser ()
		{
			if (owner.CurrentUser!=null) {
				currentUser = owner.CurrentUser;
				// FullName is escaped, so a name with & or < shows as typed.
				this.lbFullName.Markup = "<b><big>" + GLib.Markup.EscapeText (currentUser.FullName) + "</big></b>";
				this.lbUserName.Text = currentUser.UserName;
				this.lbDateBirth.Text = currentUser.BirthDate.ToShortDateString();
				// Units are appended to the plain number, so a weight of 72 shows as "72 kg." and
				// a height of 180 as "180 cm.".
				this.lbWeight.Text = currentUser.Weight.ToString() + " kg.";
				this.lbHeight.Text = currentUser.Height.ToString() + " cm.";
				this.lbDiet.Hide();
				this.label7.Hide();
				this.btEditUserProfile.Sensitive = true;
				this.btChangeDiet.Hide();
				// The exercise area must be shown again here, because an earlier pass through the
				// anonymous branch may have hidden it.
				this.exercisesBox.Show();
				PopulateExerciseList();
				
			} 
			else {
				// Plain text inside fixed markup, so no escaping is needed here.
				this.lbFullName.Markup = "<b><big>Anonymous</big></b>";
				this.lbUserName.Text = "Anonymous";
				this.lbDateBirth.Text = "";
				this.lbWeight.Text = "";
				this.lbHeight.Text = "";
				this.label7.Hide();
				this.lbDiet.Text = "";
				this.btEditUserProfile.Sensitive = false;
				this.btChangeDiet.Visible = false;
				this.btChangeDiet.Sensitive = false;
				this.exercisesBox.Hide();		
			}	
		}		
		
		/// <summary>
		/// Called by the owner whenever its current user changes, so the profile follows a switch
		/// of user even while another activity is in front.
		/// </summary>
		private void HandleUserChanged(object sender, PersonEventArgs e)
		{
			UpdateUser();
		}

		/// <summary>
		/// Must be called before the widget is shown. The subscription keeps this viewer receiving
		/// CurrentUserChanged until Unregister removes it.
		/// </summary>
		public void Register(IOwner owner)
		{
			this.owner = owner;
			this.owner.CurrentUserChanged += this.HandleUserChanged;
		}

		/// <summary>
		/// The handler is removed before owner is cleared, because the removal still needs the
		/// owner reference. Calling Unregister without a prior Register leaves owner null.
		/// </summary>
		public void Unregister()
		{
			owner.CurrentUserChanged -= this.HandleUserChanged;
			this.owner = null;
		}
		
		/// <summary>
		/// The button is sensitive only when UpdateUser found a current user, so SetDetails
		/// receives a non-null person. Run blocks until the dialog closes, and the dialog is
		/// destroyed whatever the response.
		/// </summary>
		protected virtual void btEditUserProfileOnClick (object sender, System.EventArgs e)
		{
			PersonEditorDialog ped = new PersonEditorDialog();
			ped.SetDetails(this.owner.CurrentUser);
			ResponseType res=(ResponseType)ped.Run();
			if (res==ResponseType.Accept)
				{
					// The labels are refreshed only on Accept, which is taken to mean the editor
					// changed the user; the main window's user chooser shows the new name.
					UpdateUser();
					this.owner.UpdateUserList();
				}		
			ped.Destroy();
		}
		
		/// <summary>
		/// Leaves this activity by popping it off the owner's activity stack.
		/// </summary>
		protected virtual void CancelOnClick (object sender, System.EventArgs e)
		{
			this.owner.PopActivity();
		}
		/// <summary>
		/// A new exercise is appended as one node without reloading the list. red.Exercise is read
		/// while the dialog still exists, before Unregister and Destroy.
		/// </summary>
		protected virtual void RegExOnClicked (object sender, System.EventArgs e)
		{
			RegisterExerciseDialog red= new RegisterExerciseDialog();
			red.Register(this.owner);
			ResponseType res=(ResponseType) red.Run();
			// Any response other than Ok, including closing the window, adds nothing.
			if(res==ResponseType.Ok)
				exerciseList.AddNode(new ExerciseAdapter(red.Exercise));
			red.Unregister();
			red.Destroy();

		}
		/// <summary>
		/// Handles both the Edit button and row activation. It does nothing when no row is
		/// selected, and the cast assumes the selected node is an ExerciseAdapter.
		/// </summary>
		protected virtual void EditExOnClicked (object sender, System.EventArgs e)
		{
			if (ExerciseView.NodeSelection.SelectedNode!=null) {
				ExerciseEditorDialog eed= new ExerciseEditorDialog(((ExerciseAdapter) ExerciseView.NodeSelection.SelectedNode).Exercise);
				eed.Register(owner);
				ResponseType rs= (ResponseType) eed.Run();
				if (rs==ResponseType.Ok){
					// The dialog saves the changes, and then the whole list is rebuilt from the
					// user's performed exercises so that every row shows stored values.
					eed.SaveExercise();
					this.PopulateExerciseList();
				}
				eed.Unregister();
				eed.Destroy();
			}
		}
		
		/// <summary>
		/// After confirmation, the exercise is deleted first and the node is removed from the list
		/// second. Both steps read the selection while the same node is still selected.
		/// </summary>
		protected virtual void OnBtDeleteExClicked (object sender, System.EventArgs e)
		{
			if (ExerciseView.NodeSelection.SelectedNode!=null) {
				// A confirmation dialog is shown first; the exercise is deleted only if it returns
				// Ok.
				RegisterExercise.ConfirmDialog cfd= new RegisterExercise.ConfirmDialog();
				ResponseType res= (ResponseType) cfd.Run();
				if (res==ResponseType.Ok) {
					((ExerciseAdapter) ExerciseView.NodeSelection.SelectedNode).Exercise.Delete();
					exerciseList.RemoveNode(ExerciseView.NodeSelection.SelectedNode);
				}
				cfd.Destroy();
			}
		}
		
		private void PopulateExerciseList()
		{
			this.exerciseList.Clear();
			// The list is cleared first, so repeated calls do not duplicate rows. This is only
			// reached from the signed-in branch of UpdateUser, where owner.CurrentUser is not
			// null.
			foreach (Cyvatix.BusinessLogic.Exercise ex in owner.CurrentUser.GetPerformedExercises())
				this.exerciseList.AddNode(new ExerciseAdapter(ex));
		}
		
		/// <summary>
		/// Keeps Edit and Delete enabled exactly while a row is selected. They change together, so
		/// the two buttons are never in different states.
		/// </summary>
		protected virtual void OnExerciseViewCursorChanged (object sender, System.EventArgs e)
		{
			if(ExerciseView.NodeSelection.SelectedNode!=null){
				btEditEx.Sensitive= true;
				btDeleteEx.Sensitive =true;
				}
			else
				{
				btEditEx.Sensitive= false;
				btDeleteEx.Sensitive= false;
			}
		}
		/// <summary>
		/// Returns this same instance, which is the widget the host places on screen for this
		/// activity.
		/// </summary>
		public Gtk.Widget Widget { 
			get {
					return this;
		    }
	   	}
	}
}
