/*
 * Shows every stored sports activity in a two-column list of name and MET value, and lets the user
 * create, edit or delete entries through dialogs. The constructor fills the node store once from
 * SportsActivity.ListActivities, wrapping each record in a SportsAdapter. The create and delete
 * handlers then keep the store and the saved records in step. Edit and Delete are enabled only
 * while a row is selected, which the cursor-changed handler tracks. Listeners hear of selection
 * changes and deletions through SportsActivityChanged and read the chosen record through the
 * SportsActivity property.
 */
namespace Cyvatix.Activities.RegisterExercise
{
	using System;
	using Cyvatix.BusinessLogic;
	using Gtk;

	[global::System.ComponentModel.ToolboxItem(true)]
	public class ChooseSportsActivity : global::Gtk.Bin, IActivity
	{
		/// <summary>
		/// Backing store for the list, holding SportsAdapter nodes that each wrap one
		/// SportsActivity record; Build hands it to the node view, and the constructor assigns it
		/// again.
		/// </summary>
		private NodeStore sportsStore = new NodeStore(typeof(SportsAdapter));
		/// <summary>
		/// Set by Register and reset to null by Unregister.
		/// </summary>
		private IOwner owner;

		private Gtk.VBox vbox5;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		private Gtk.NodeView nvSportsActivity;
		private Gtk.HBox hbox5;
		private Gtk.Button btCreateSportsActivity;
		private Gtk.Button btEditSportsActivity;
		private Gtk.Button btDeleteSportsActivity;

		public ChooseSportsActivity()
        {
            // Build must run first, because it creates the node view and buttons that the
            // following lines use.
            this.Build();
			nvSportsActivity.NodeStore = sportsStore;
			// The name column reads the node's column 0 through the text attribute, while the MET
			// column is drawn by CellDataFunc instead.
			nvSportsActivity.AppendColumn("Sports Activity", new Gtk.CellRendererText(), "text", 0);
			nvSportsActivity.AppendColumn("METs", new Gtk.CellRendererText(), new Gtk.NodeCellDataFunc(CellDataFunc));
			foreach(Cyvatix.BusinessLogic.SportsActivity item in Cyvatix.BusinessLogic.SportsActivity.ListActivities())
				sportsStore.AddNode(new SportsAdapter(item));

			// No row is selected right after loading, so edit and delete start disabled until the
			// cursor-changed handler enables them.
			btEditSportsActivity.Sensitive = false;
			btDeleteSportsActivity.Sensitive = false;
			nvSportsActivity.ShowAll();
        }

		public void Register(IOwner owner){
			this.owner = owner;
		}
		
		public void Unregister(){
			this.owner = null;
		}

		/// <summary>
		/// Draws the MET column by treating the node as a SportsAdapter and writing its METs value
		/// with the current culture's default number format, e.g. 7.5 as "7.5".
		/// </summary>
		private static void CellDataFunc(TreeViewColumn tree_column, CellRenderer cell, ITreeNode node)
		{
			SportsAdapter item = (SportsAdapter) node;
			CellRendererText renderer = (CellRendererText)cell;
			renderer.Text = item.METs.ToString();
		}

		protected virtual void OnBtCreateSportsActivityClicked (object sender, System.EventArgs e)
		{
			// Opened without a record, the dialog starts with an empty name and a MET value of 1.
			CreateSportsActivityDialog dialog = new CreateSportsActivityDialog();
			ResponseType rt = (ResponseType) dialog.Run();
			// Any other response, including closing the window, leaves the store and the records
			// untouched.
			if (rt == ResponseType.Ok)
			{
				string label = dialog.SportsActivityName;
				double met = dialog.SportsActivityMet;
				Cyvatix.BusinessLogic.SportsActivity record = new Cyvatix.BusinessLogic.SportsActivity(label, met);
				// The record is saved before its node is added, so if Save throws, no row appears.
				record.Save();
				sportsStore.AddNode(new SportsAdapter(record));
				Console.WriteLine("It does");
			}
			// The dialog is destroyed on every path, since Run only blocks until a response
			// arrives and leaves the window in place.
			dialog.Destroy();
		}

		protected virtual void OnBtDeleteSportsActivityClicked (object sender, System.EventArgs e)
		{
			// SelectedNode is null when nothing is selected, so the cast gives null and the
			// handler does nothing.
			SportsAdapter node = (SportsAdapter)this.nvSportsActivity.NodeSelection.SelectedNode;
			
			if(node != null)
			{
				ConfirmDialog dialog = new ConfirmDialog();
				ResponseType rt = (ResponseType) dialog.Run();
				if (rt == ResponseType.Ok)
				{
					// The node leaves the store before its record is deleted, and listeners are
					// told afterwards so they can re-read the selection.
					sportsStore.RemoveNode(node);
					node.SportsActivity.Delete();
					if(SportsActivityChanged != null) SportsActivityChanged(this, new EventArgs());
				}
				dialog.Destroy();
			}
		}

		protected virtual void OnBtEditSportsActivityClicked (object sender, System.EventArgs e)
		{
			// Reached both from the edit button and from row activation, and both act on the
			// current selection.
			SportsAdapter node = (SportsAdapter)this.nvSportsActivity.NodeSelection.SelectedNode;
			if(node != null && node.SportsActivity != null) {
				CreateSportsActivityDialog dialog = new CreateSportsActivityDialog(node.SportsActivity);
				ResponseType rt = (ResponseType) dialog.Run();
				if (rt == ResponseType.Ok)
				{
					// The record is changed in place and the view is redrawn, so the node itself
					// is not replaced and no change event is raised.
					node.SportsActivity.Name = dialog.SportsActivityName;
					node.SportsActivity.METS = dialog.SportsActivityMet;
					node.SportsActivity.Save();
					nvSportsActivity.QueueDraw();
				}
				dialog.Destroy();
			}
		}

		protected virtual void OnNvSportsActivityCursorChanged (object sender, System.EventArgs e)
		{
			// Edit and delete follow the selection: both are enabled while a row is selected and
			// both are disabled otherwise.
			if(this.nvSportsActivity.NodeSelection.SelectedNode != null)
			{
				this.btEditSportsActivity.Sensitive = true;
				this.btDeleteSportsActivity.Sensitive = true;
			}
			else
			{
				this.btEditSportsActivity.Sensitive = false;
				this.btDeleteSportsActivity.Sensitive = false;
			}
			if(SportsActivityChanged != null) SportsActivityChanged(this, new EventArgs());
		}
		#region GUI Stuff
		/// <summary>
		/// Raised after every cursor change and after a confirmed delete.
		/// </summary>
		public event EventHandler SportsActivityChanged;

		/// <summary>
		/// The getter returns the selected row's record, or null when nothing is selected. The
		/// setter selects each row whose record name equals value.Name by ordinal comparison,
		/// leaves the selection as it was when nothing matches, and needs a non-null value because
		/// it reads value.Name.
		/// </summary>
		public SportsActivity SportsActivity
		{
			get
			{
				if(this.nvSportsActivity.NodeSelection.SelectedNode != null) {
					return ((SportsAdapter)this.nvSportsActivity.NodeSelection.SelectedNode).SportsActivity;
				}
				return null;
			}
			set
			{
				foreach(SportsAdapter node in sportsStore)
					if(node.SportsActivity.Name == value.Name)
						this.nvSportsActivity.NodeSelection.SelectNode(node);
			}
		}

		/// <summary>
		/// Returns the control itself so that a host can place it as a widget.
		/// </summary>
		public Widget Widget
		{
			get
			{
				return this;
			}
		}

		protected virtual void Build()
		{
			// Stetic setup runs first and attaches this Bin as a container before any child is
			// added.
			Stetic.Gui.Initialize(this);
			Stetic.BinContainer.Attach(this);
			this.Name = "Cyvatix.Activities.RegisterExercise.ChooseSportsActivity";

			this.vbox5 = new Gtk.VBox();
			this.vbox5.Name = "vbox5";
			this.vbox5.Spacing = 6;

			this.GtkScrolledWindow = new Gtk.ScrolledWindow();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			this.nvSportsActivity = new Gtk.NodeView(this.sportsStore);
			this.nvSportsActivity.CanFocus = true;
			this.nvSportsActivity.Name = "nvSportsActivity";
			this.GtkScrolledWindow.Add(this.nvSportsActivity);
			this.vbox5.Add(this.GtkScrolledWindow);
			// Box child properties are set through the container's indexer after Add, and position
			// 0 puts the list above the button row.
			Gtk.Box.BoxChild scrolledChild = (Gtk.Box.BoxChild)this.vbox5[this.GtkScrolledWindow];
			scrolledChild.Position = 0;

			this.hbox5 = new Gtk.HBox();
			this.hbox5.Name = "hbox5";
			this.hbox5.Spacing = 6;

			this.btCreateSportsActivity = new Gtk.Button();
			this.btCreateSportsActivity.TooltipMarkup = "Create a new sports activity.";
			this.btCreateSportsActivity.CanFocus = true;
			this.btCreateSportsActivity.Name = "btCreateSportsActivity";
			this.btCreateSportsActivity.UseUnderline = true;
			this.btCreateSportsActivity.Add(this.BuildButtonContent("gtk-add", Mono.Unix.Catalog.GetString("Create Sports Activity")));
			this.hbox5.Add(this.btCreateSportsActivity);
			Gtk.Box.BoxChild createChild = (Gtk.Box.BoxChild)this.hbox5[this.btCreateSportsActivity];
			createChild.Position = 0;
			// With Expand and Fill off, each button keeps its natural width instead of sharing the
			// row's spare space.
			createChild.Expand = false;
			createChild.Fill = false;

			this.btEditSportsActivity = new Gtk.Button();
			this.btEditSportsActivity.TooltipMarkup = "Edit the selected sports activity";
			this.btEditSportsActivity.CanFocus = true;
			this.btEditSportsActivity.Name = "btEditSportsActivity";
			this.btEditSportsActivity.UseUnderline = true;
			this.btEditSportsActivity.Add(this.BuildButtonContent("gtk-edit", Mono.Unix.Catalog.GetString("Edit Sports Activity")));
			this.hbox5.Add(this.btEditSportsActivity);
			Gtk.Box.BoxChild editChild = (Gtk.Box.BoxChild)this.hbox5[this.btEditSportsActivity];
			editChild.Position = 1;
			editChild.Expand = false;
			editChild.Fill = false;

			this.btDeleteSportsActivity = new Gtk.Button();
			this.btDeleteSportsActivity.TooltipMarkup = "Delete the selected sports activity";
			this.btDeleteSportsActivity.CanFocus = true;
			this.btDeleteSportsActivity.Name = "btDeleteSportsActivity";
			this.btDeleteSportsActivity.UseUnderline = true;
			this.btDeleteSportsActivity.Add(this.BuildButtonContent("gtk-delete", Mono.Unix.Catalog.GetString("Delete Sports Activity")));
			this.hbox5.Add(this.btDeleteSportsActivity);
			Gtk.Box.BoxChild deleteChild = (Gtk.Box.BoxChild)this.hbox5[this.btDeleteSportsActivity];
			deleteChild.Position = 2;
			deleteChild.Expand = false;
			deleteChild.Fill = false;

			this.vbox5.Add(this.hbox5);
			Gtk.Box.BoxChild buttonRowChild = (Gtk.Box.BoxChild)this.vbox5[this.hbox5];
			buttonRowChild.Position = 1;
			// The button row keeps its natural height, which leaves the spare vertical space to
			// the list.
			buttonRowChild.Expand = false;
			buttonRowChild.Fill = false;

			this.Add(this.vbox5);
			if (this.Child != null)
			{
				this.Child.ShowAll();
			}
			// The children are shown but the control itself is hidden, so it appears only once its
			// host shows it.
			this.Hide();

			// Handlers are attached last, after every widget they refer to exists.
			this.nvSportsActivity.CursorChanged += new System.EventHandler(this.OnNvSportsActivityCursorChanged);
			// Activating a row routes to the same edit handler as the edit button.
			this.nvSportsActivity.RowActivated += new Gtk.RowActivatedHandler(this.OnBtEditSportsActivityClicked);
			this.btCreateSportsActivity.Clicked += new System.EventHandler(this.OnBtCreateSportsActivityClicked);
			this.btEditSportsActivity.Clicked += new System.EventHandler(this.OnBtEditSportsActivityClicked);
			this.btDeleteSportsActivity.Clicked += new System.EventHandler(this.OnBtDeleteSportsActivityClicked);
		}

		/// <summary>
		/// Builds a button face from a 16-pixel menu-size stock icon and a label, centred in an
		/// Alignment with zero scale so the pair keeps its natural size.
		/// </summary>
		private Gtk.Alignment BuildButtonContent(string iconName, string text)
		{
			Gtk.Alignment alignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			Gtk.HBox box = new Gtk.HBox();
			box.Spacing = 2;
			Gtk.Image image = new Gtk.Image();
			image.Pixbuf = Stetic.IconLoader.LoadIcon(this, iconName, Gtk.IconSize.Menu, 16);
			box.Add(image);
			Gtk.Label label = new Gtk.Label();
			label.LabelProp = text;
			label.UseUnderline = true;
			box.Add(label);
			alignment.Add(box);
			return alignment;
		}
		#endregion
	}
}
