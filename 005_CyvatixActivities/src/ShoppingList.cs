using System;
using Gtk;

namespace Cyvatix.Activities
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class ShoppingList : Gtk.Bin
	{
		TreeStore IngredientStore;
		TreeStore RecipeStore;

		
		public ShoppingList()
		{
			this.Build();
			TestView();
		}
		
		private void TestView() {
			IngredientStore = new TreeStore(typeof(string), typeof(int));
			RecipeStore = new TreeStore(typeof(string), typeof(int));
			
			tvIngredients.Model = IngredientStore;
			tvRecipes.Model = RecipeStore;
			
			tvIngredients.AppendColumn("Ingredients", new CellRendererText (), "text", 0);	
			tvIngredients.AppendColumn("Quantity", new CellRendererText (), "text", 1);
			
			tvRecipes.AppendColumn("Recipes", new CellRendererText (), "text", 0);	
			tvRecipes.AppendColumn("Quantity", new CellRendererText (), "text", 1);
			
			IngredientStore.AppendValues("Milk", 2);
			
			RecipeStore.AppendValues("Sloppy Joe", 4);
			RecipeStore.AppendValues("Carrot cake", 7);
		}

		protected void ExpandShoppingList (object sender, EventArgs e)
		{
			if (lbShoppingList.Angle == 0)
				lbShoppingList.Angle = 90;
			else if (lbShoppingList.Angle == 90)
				lbShoppingList.Angle = 0;
		}
		
				
	}
}
