/*
 * Inventory screen that lists food items in a three-column tree view. The constructor builds the
 * widgets and then fills the view with a fixed sample list.
 */
using System;
using Gtk;

namespace Cyvatix.Activities
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class Inventory : Gtk.Bin
	{
		TreeStore foodItemStore;
		
		public Inventory()
		{
			this.Build();
			TestView();
		}
		
		private void TestView() {
			// Holds three string columns: name, quantity and expiration date. The indices 0 to 2
			// in the AppendColumn calls below bind to them.
			foodItemStore = new TreeStore(typeof(string), typeof(string), typeof(string));
			
			tvFoodItems.Model = foodItemStore;
			
			tvFoodItems.AppendColumn("FoodItems", new CellRendererText (), "text", 0);	
			tvFoodItems.AppendColumn("Quantity", new CellRendererText (), "text", 1);
			tvFoodItems.AppendColumn("Expiration date", new CellRendererText (), "text", 2);
			
			// Every sample row uses today's date, formatted with the current culture's short date
			// pattern.
			foodItemStore.AppendValues("Carrots", "7 pieces", DateTime.Now.Date.ToShortDateString());
			foodItemStore.AppendValues("Chopped tomatos", "500 g", DateTime.Now.Date.ToShortDateString());
			foodItemStore.AppendValues("Liver paste", "500 g", DateTime.Now.Date.ToShortDateString());
			foodItemStore.AppendValues("Pork loin", "1 portion", DateTime.Now.Date.ToShortDateString());
			foodItemStore.AppendValues("Skimmed milk", "4 litre", DateTime.Now.Date.ToShortDateString());
		}
	}
}
