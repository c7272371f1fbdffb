/*
 * Shows the current user's shopping list in two tree stores, one for ingredients and one for the
 * recipes added in this session. Register subscribes to the owner's user changes and loads the
 * list. Each user change builds a fresh business ShoppingList, clears the recipe rows and refills
 * the ingredient rows through ShowItems. AddRecipe and quantity edits save to storage and then
 * update the stores. The Ingredients and Recipes buttons use owner, so they work only after
 * Register.
 */
using System;
using Gtk;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.ShoppingList
{
	/// <summary>
	/// The side panel with the current user's shopping list; nothing is listed while no user is
	/// chosen.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	[CyvatixActivity("Shopping list", true)]
	public partial class ShoppingListActivity : Gtk.Bin, IActivity
	{
		TreeStore IngredientStore;
		TreeStore RecipeStore;
		IOwner owner;
		/// <summary>
		/// Null while no user is chosen. AddRecipe, ShowItems and OnClearClicked check for this
		/// before using it.
		/// </summary>
		Cyvatix.BusinessLogic.ShoppingList shoppingList;
		CellRendererText quantityCell = new CellRendererText ();

		
		public ShoppingListActivity()
		{
			this.Build();
			TestView();
			// The lists show as soon as the owner opens the panel.
			exShoppingList.Activate ();
			btClear.Clicked += OnClearClicked;
			// Edit makes the quantities editable, and again read-only.
			btEdit.Clicked += delegate { quantityCell.Editable = !quantityCell.Editable; };
			quantityCell.Edited += OnQuantityEdited;
			btIngredients.Clicked += delegate { owner.LoadActivity ("Ingredients"); };
			btRecipes.Clicked += delegate { owner.LoadActivity ("Cookbook"); };
		}
		
		private void TestView() {
			// The last ingredient column holds the ShoppingListItem of the row.
			IngredientStore = new TreeStore(typeof(string), typeof(string), typeof(ShoppingListItem));
			RecipeStore = new TreeStore(typeof(string), typeof(string));
			
			tvIngredients.Model = IngredientStore;
			tvRecipes.Model = RecipeStore;
			
			tvIngredients.AppendColumn("Ingredients", new CellRendererText (), "text", 0);	
			tvIngredients.AppendColumn("Quantity", quantityCell, "text", 1);
			
			tvRecipes.AppendColumn("Recipes", new CellRendererText (), "text", 0);	
			tvRecipes.AppendColumn("Quantity", new CellRendererText (), "text", 1);
		}

		protected void ExpandShoppingList (object sender, EventArgs e)
		{
			// The label angle only toggles between 0 and 90. Any other angle is left as it is.
			if (lbShoppingList.Angle == 0)
				lbShoppingList.Angle = 90;
			else if (lbShoppingList.Angle == 90)
				lbShoppingList.Angle = 0;
		}

		public void Register (IOwner owner)
		{
			this.owner = owner;
			// Unregister removes this same handler, so it must only follow a Register.
			owner.CurrentUserChanged += OnCurrentUserChanged;
			ShowShoppingList (owner.CurrentUser);
		}

		public void Unregister ()
		{
			owner.CurrentUserChanged -= OnCurrentUserChanged;
			owner = null;
		}

		public Widget Widget {
			get { return this; }
		}

		/// <summary>
		/// Adds the recipe's ingredients times the servings to the current user's list and saves it.
		/// </summary>
		public void AddRecipe (Recipe recipe, double servings)
		{
			if (shoppingList == null)
				return;
			shoppingList.AddRecipe (recipe, servings);
			shoppingList.Save ();
			ShowItems ();
			// Recipe rows are appended and never merged. Adding one recipe with 2 servings and
			// then 1 gives two rows, while its ingredient quantities add up to 3 servings' worth.
			RecipeStore.AppendValues (recipe.Title, servings.ToString ());
		}

		private void OnCurrentUserChanged (object sender, PersonEventArgs e)
		{
			ShowShoppingList (e.Person);
		}

		private void ShowShoppingList (Person person)
		{
			// Recipe rows are not kept in storage, so they are dropped whenever the person
			// changes.
			shoppingList = person == null ? null : new Cyvatix.BusinessLogic.ShoppingList (person);
			RecipeStore.Clear ();
			ShowItems ();
		}

		private void ShowItems ()
		{
			IngredientStore.Clear ();
			if (shoppingList == null)
				return;
			foreach (ShoppingListItem item in shoppingList.GetShoppingListItems ())
				IngredientStore.AppendValues (item.Ingredient.LongDescription, item.Quantity.ToString (), item);
		}

		private void OnClearClicked (object sender, EventArgs e)
		{
			if (shoppingList != null)
				shoppingList.Clear ();
			// The business list's Clear deletes the stored items, so the refill that follows shows
			// nothing.
			RecipeStore.Clear ();
			ShowItems ();
		}

		private void OnQuantityEdited (object o, EditedArgs args)
		{
			TreeIter iter;
			double quantity;
			// Text that does not parse, such as "abc", leaves both the item and the row unchanged.
			if (IngredientStore.GetIterFromString (out iter, args.Path) && double.TryParse (args.NewText, out quantity)) {
				// Only the edited item is saved, and then column 1 is rewritten with the parsed
				// value.
				ShoppingListItem item = (ShoppingListItem)IngredientStore.GetValue (iter, 2);
				item.Quantity = quantity;
				item.Save ();
				IngredientStore.SetValue (iter, 1, quantity.ToString ());
			}
		}
	}
}
