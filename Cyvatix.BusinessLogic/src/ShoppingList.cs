/*
 * Keeps a person's shopping list in memory, loaded from their stored items when the list is
 * constructed. Adding merges quantities into an existing item for an equal ingredient, and these
 * changes reach the store only on Save. Removals and Clear delete stored rows at once.
 */
using System.Collections.Generic;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
    public class ShoppingList
    {
        Person owner;
        List<ShoppingListItem> shoppingList; 

        public ShoppingList(Person person)
        {
            this.owner = person;
            GetShoppingListItems();
        }

        public IEnumerable<ShoppingListItem> GetShoppingListItems()
        {
            if (shoppingList == null)
            {
                // Items are read once; later calls return the same list.
                shoppingList = new List<ShoppingListItem>(ShoppingListItem.GetShoppingListItems(owner));
            }
            return shoppingList;
        }

        /// <summary>
        /// Create a shopping list item and assign to current owner.
        /// </summary>
        /// <param name="ingredient"></param>
        /// <param name="quantity"></param>
        /// <returns>false if added to existing ingredient and quantity is just increased.</returns>
        public bool AddIngredient(Ingredient ingredient, double quantity)
        {
            bool newItem = false;
            // Matched with Ingredient.Compare; e.g. adding 200 and then 300 of the same ingredient
            // leaves one item of 500 and returns true, then false.
            var item = this.shoppingList.Find(delegate(ShoppingListItem listItem) { return Ingredient.Compare(listItem.Ingredient, ingredient); });
            if (item == null)
            {
                newItem = true;
                this.shoppingList.Add(new ShoppingListItem(ingredient, quantity, owner));
            }
            else
                item.Quantity += quantity;
            return newItem;
        }

        public void AddRecipe(Recipe recipe, double servings)
        {
            // Each ingredient amount is scaled by servings, e.g. 100 at 2.5 servings adds 250, and
            // merges with existing items through AddIngredient.
            foreach (var ing in recipe.Ingredients)
                AddIngredient(ing.Key, ing.Value * servings);
        }

        public bool ContainsIngredient(Ingredient ingredient)
        {
            var item = this.shoppingList.Find(delegate(ShoppingListItem listItem) { return Ingredient.Compare(listItem.Ingredient, ingredient); });
            return (item != null);
        }

        public void RemoveIngredient(Ingredient ingredient)
        {
            // Matches with Ingredient.Compare as AddIngredient does, so an equal but distinct
            // instance is found.
            var item = this.shoppingList.Find(delegate(ShoppingListItem listItem) { return Ingredient.Compare(listItem.Ingredient, ingredient); });
            RemoveItem(item);
        }

        void RemoveItem(ShoppingListItem item)
        {
            // A null item, as when nothing matched, is ignored.
            if (item != null)
            {
                item.Delete();
                shoppingList.Remove(item);
            }
        }

        /// <summary>
        /// FindAll returns a separate list, so removing from shoppingList inside the loop does not
        /// disturb the enumeration.
        /// </summary>
        public void RemoveRecipe(Recipe recipe)
        {
            // Removes every item tied to the recipe.
            foreach (var item in this.shoppingList.FindAll(delegate(ShoppingListItem listItem) { return listItem.Recipe != null && listItem.Recipe.Id == recipe.Id; }))
                RemoveItem(item);
        }

        public void Save()
        {
            // Each item decides for itself whether it needs an insert or an update.
            foreach (var item in shoppingList)
                item.Save();
        }


        public void Clear()
        {
            foreach (var item in shoppingList)
                item.Delete();
            // A new list is assigned after the loop, because removing items while enumerating the
            // same list would throw.
            this.shoppingList = new List<ShoppingListItem>();

        }
    }
}
