using System;
using Gtk;
using Cyvatix.BusinessLogic;
using System.Collections.Generic;
using Cyvatix.Activities.FoodRegistration;
	
namespace Cyvatix.Activities.Inventory {
	[System.ComponentModel.ToolboxItem (true)]
	[CyvatixActivity ("Inventory", false, "Fridge.png")]
	public partial class InventoryActivity : Gtk.Bin, IActivity {
		/// <summary>
		/// The view's widget
		/// </summary>
		public Widget Widget { get { return this; } }
		
		private IOwner owner;
		
		/// <summary>
		/// The node store
		/// </summary>
		private NodeStore storage = new NodeStore(typeof(FoodItemAdapter));
		
		
		/// <summary>
		/// Constructor
		/// </summary>
		public InventoryActivity () {
			// Build must run first: it creates the view and the buttons that the following lines
			// configure.
			Build ();
			
			Shown += HandleShown;
			// Nothing is selected yet, so the actions that need a selection start disabled;
			// UpdateGrey switches them as the selection changes.
			this.Editbnt.Sensitive = false;
			this.Deletebnt.Sensitive = false;
			this.ConsumeBnt.Sensitive = false;
			
			this.foodItemView.AppendColumn("Food", new CellRendererText(), "text", (int)FoodItemAdapter.Columns.FoodTitle);
			this.foodItemView.AppendColumn("Quantity (g)", new CellRendererText(), "text", (int)FoodItemAdapter.Columns.Amount);
			// This column uses a cell data function instead of a column index, so the date is
			// shown in the short date format of the current culture.
			this.foodItemView.AppendColumn("Expiration date", new CellRendererText(), delegate(TreeViewColumn column, CellRenderer cell, ITreeNode node)
                {
                    var food = (FoodItemAdapter)node;
                    var cellText = (Gtk.CellRendererText)cell;
                    cellText.Text = food.ExpirationDate.ToShortDateString();
                });
			
			this.foodItemView.AppendColumn("Open/Closed", new CellRendererText(), "text", (int)FoodItemAdapter.Columns.Open);
			this.foodItemView.NodeStore = storage;
		}
		
		/// <summary>
		/// A method called when an IOwner registers for the IActivity
		/// </summary>
		public void Register (IOwner owner) {
			this.owner = owner;
		}
		
		/// <summary>
		/// Event called when the activity is being shown
		/// </summary>
		private void HandleShown (object sender, EventArgs e) {
			// Cleared first, so each showing reloads the list instead of appending a second copy
			// of every row.
			storage.Clear ();
			var fooditems = new List<FoodItem>(FoodItem.ListFoodItems());
			// Earliest expiry first, so the groceries that run out soonest sit at the top.
			fooditems.Sort((FoodItem f1, FoodItem f2) => f1.ExpirationDate.CompareTo(f2.ExpirationDate));
			foreach (var foodItem in fooditems) storage.AddNode (new FoodItemAdapter (foodItem));
		}
		
		/// <summary>
		/// A method called when the IOwner unregisters from the IActivity
		/// </summary>
		public void Unregister () {
			this.owner = null;
		}
		
		/// <summary>
		/// Event called when register button is clicked
		/// </summary>
		protected virtual void OnRegisterBtnClicked (object sender, System.EventArgs e) {
			this.owner.PushActivity<FoodRegistrationActivity> ();
		}

		/// <summary>
		/// Method that open a dialog to delete the selected foodItem
		/// </summary>
		protected virtual void OnDeletebntClicked (object sender, System.EventArgs e) {
			this.OpenDeleteDialog();
		}

		private void OpenEditDialog()
		{
			if(foodItemView.NodeSelection.SelectedNode != null){
				FoodItemAdapter node = (FoodItemAdapter)foodItemView.NodeSelection.SelectedNode;
				if(node.FoodItem != null){
					EditFoodItemDialog dialog = new EditFoodItemDialog(node.FoodItem);
					// Ok saves the edited item; any other response, including closing the dialog
					// window, calls DontSave.
					if(dialog.Run() == (int)ResponseType.Ok){
						dialog.Food.Save();
					}
					else {
						dialog.DontSave();
					}
					dialog.Destroy();
				}
			}
			// Runs even after a cancel or with no selection, so labels and buttons always match
			// the current selection.
			this.UpdateFoodItem();
		}
		
		/// <summary>
		/// Event called when edit button is clicked
		/// </summary>
		protected virtual void OnEditbntClicked (object sender, System.EventArgs e)
		{
			this.OpenEditDialog();
		}

		
		/// <summary>
		/// Mehtod that open a dialog to confirm deletion of an element from the list
		/// </summary>
		private void OpenDeleteDialog()
		{
			var selectedFood = (FoodItemAdapter)foodItemView.NodeSelection.SelectedNode;
			if(selectedFood != null)
			{
				DeleteDialog dialog = new DeleteDialog();
				if(dialog.Run() == (int)ResponseType.Ok)
				{
					// The row is removed from the store directly, so the list is not reloaded
					// after a deletion.
					this.storage.RemoveNode(selectedFood);
					selectedFood.FoodItem.Delete();
				}
				dialog.Destroy();
			}
			this.UpdateFoodItem();
		}
		
		/// <summary>
		/// Method to enable or disable some buttons depending on the selected grocery
		/// </summary>
		private void UpdateGrey(){
			var selectedFood = (FoodItemAdapter)foodItemView.NodeSelection.SelectedNode;
			if(selectedFood != null){
				this.Editbnt.Sensitive = true;
				this.Deletebnt.Sensitive = true;
				this.ConsumeBnt.Sensitive = true;
			}
			else {
				this.Editbnt.Sensitive = false;
				this.Deletebnt.Sensitive = false;
				this.ConsumeBnt.Sensitive = false;
			}
		}

		/// <summary>
		/// Event called when consume button is clicked
		/// </summary>
		protected virtual void OnConsumeBntClicked (object sender, System.EventArgs e)
		{
			var selectedFood = (FoodItemAdapter) foodItemView.NodeSelection.SelectedNode;
			if(selectedFood != null){
				ConsumeFoodItem dialog = new ConsumeFoodItem(selectedFood.FoodItem, owner.CurrentUser);
				if(dialog.Run() == (int)ResponseType.Ok){
					// Consuming the whole amount calls Consume without a quantity and rebuilds the
					// store as showing the screen does, earliest expiry first.
					if(dialog.Quantity == selectedFood.FoodItem.Quantity){
						selectedFood.FoodItem.Consume(owner.CurrentUser);
						selectedFood.FoodItem.Save();
						
						HandleShown(this, EventArgs.Empty);
						foodItemView.NodeStore = storage;
					} 
					else {
						// A partial amount keeps the same row; only the detail labels are
						// refreshed below.
						selectedFood.FoodItem.Consume(owner.CurrentUser, dialog.Quantity);
						selectedFood.FoodItem.Save();
					}
					
				}
				dialog.Destroy();
				this.UpdateFoodItem();
			}
		}	
		
		/// <summary>
		/// Event called when the selection of the treeview changes
		/// </summary>
		protected virtual void OnFoodItemViewCursorChanged (object sender, System.EventArgs e)
		{
			this.UpdateFoodItem();
		}
		
		/// <summary>
		/// Update the FoodItem properties (quantity, shelf life..) display
		/// </summary>
		private void UpdateFoodItem(){
			if(foodItemView.NodeSelection.SelectedNode != null){
				FoodItemAdapter node = (FoodItemAdapter)foodItemView.NodeSelection.SelectedNode;
				this.lbAmount.Text = String.Format("Quantity: {0} g", node.FoodItem.Quantity);
				// Days truncates toward zero, so "Expired" appears only once a full day has
				// passed. With 1.2 days left the label reads "Expires in 2 days"; 12 hours past
				// expiry gives Days 0 and Ceiling(-0.5) cast to 0, so "Expires in 0 days".
				var expire = node.FoodItem.ExpirationDate - DateTime.Now;
				if(expire.Days < 0){
					lbExpire.Markup = "<i>Expired</i>";
				} else
					this.lbExpire.Text = String.Format("Expires in {0} days", (int)Math.Ceiling(expire.TotalDays));
				this.lbIngre.Markup = String.Format("<b>{0}</b>", node.FoodItem.Ingredient.LongDescription);
				// Only whole days of the shelf life are shown; any hours are dropped.
				this.lbshelf.Text = String.Format("Shelf life: {0} days", node.FoodItem.Ingredient.ShelfLife.Days);
				
			} else{
				this.lbAmount.Text = "";
				this.lbExpire.Text = "";
				this.lbIngre.Markup = "";
				this.lbshelf.Text = "";
			}
			// Every path that changes the selection or the details ends here, so button
			// sensitivity follows the selection.
			this.UpdateGrey();
		}
		
		/// <summary>
		/// Event called on double clik on a tree line, opening edit dialog
		/// </summary>
		protected virtual void OnFoodItemViewRowActivated (object o, Gtk.RowActivatedArgs args)
		{
			this.OpenEditDialog();
		}
	}
}
