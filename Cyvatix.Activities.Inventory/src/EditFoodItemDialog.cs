/*
 * Edits one FoodItem. The constructor fills the widgets from the item and keeps its open state and
 * expiration date. Ticking the opened box calls OpenFoodItem or CloseFoodItem on the item straight
 * away, while ingredient, quantity and calendar date are written back only when Food is read.
 * DontSave restores the kept open state and date.
 */
namespace Cyvatix.Activities.Inventory
{
	
	
	[System.ComponentModel.ToolboxItem(true)]
	[CyvatixActivity("EditFoodItem", true)]
	public partial class EditFoodItemDialog : Gtk.Dialog
	{
		
		private Cyvatix.BusinessLogic.FoodItem foodItem;
		private Cyvatix.BusinessLogic.Ingredient activeIngredient;
		private System.DateTime savedExpirationDate;
		private bool savedIsOpen;
			
		public EditFoodItemDialog(Cyvatix.BusinessLogic.FoodItem food)
		{
			this.Build();
			this.foodItem = food;
			this.activeIngredient = food.Ingredient;
			lbIngredient.Text = foodItem.Ingredient.LongDescription;
			spinAmount.Value = foodItem.Quantity;
			savedExpirationDate = foodItem.ExpirationDate;
			cal.Date = foodItem.ExpirationDate;
			savedIsOpen = foodItem.IsOpen;
			// Build already attached OnChOpenToggled and left the box checked, so for an unopened
			// item this line calls CloseFoodItem and reloads cal.Date.
			chOpen.Active = foodItem.IsOpen;
			Title = foodItem.Ingredient.LongDescription;
		}
		
		public Cyvatix.BusinessLogic.FoodItem Food
		{
			get{
				// activeIngredient holds the selector's choice until this point, so a dialog whose
				// Food is never read leaves the item's ingredient unchanged.
				foodItem.Ingredient = activeIngredient;
				foodItem.Quantity = spinAmount.Value;
				foodItem.ExpirationDate = cal.Date;
				return foodItem;
			}
		}
		
		public void DontSave()
		{
			if(savedIsOpen)
				foodItem.OpenFoodItem();
			else
				foodItem.CloseFoodItem();
			
			foodItem.ExpirationDate = savedExpirationDate;
		}

		protected virtual void OnBntIngreClicked (object sender, System.EventArgs e)
		{
			Cyvatix.Activities.Ingredients.IngredientSelector selector = new Cyvatix.Activities.Ingredients.IngredientSelector(activeIngredient, false);
			if(selector.Run()==(int)Gtk.ResponseType.Ok)
			{
				activeIngredient = selector.SelectedIngredient;
				lbIngredient.Text = this.Title = activeIngredient.LongDescription;
			}
			
			// The selector is destroyed after every response, including Cancel.
			selector.Destroy();
		}

		protected virtual void OnChOpenToggled (object sender, System.EventArgs e)
		{
			if(chOpen.Active)
			{
				foodItem.OpenFoodItem();
				cal.Date = foodItem.ExpirationDate;
			}
			else
			{
				foodItem.CloseFoodItem();
				cal.Date = foodItem.ExpirationDate;
			}
		}

	}
}
