/*
 * Represents one ingredient quantity on a person's shopping list, optionally tied to a recipe,
 * backed by a stored item row. Recipe and ingredient objects load lazily from ids in the row and
 * are cached, while their setters write the ids at once. Save inserts or updates only when a
 * setter has run, and loaded items start unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
    public class ShoppingListItem
    {
        ShoppingListItemRow row;
        Recipe recipe;
        Ingredient ingredient;
        /// <summary>
        /// Starts false, but the public constructors assign through the setters, which set it; new
        /// items are therefore saved, while rows loaded by the internal constructor are not
        /// rewritten until edited.
        /// </summary>
        bool modified = false;

        public ShoppingListItem(Ingredient ingredient, double quantity, Person owner)
        {
            row = new Cyvatix.Database.ShoppingListItemRow();
            Ingredient = ingredient;
            Quantity = quantity;
            Owner = owner;
        }

        public ShoppingListItem(Recipe recipe, Ingredient ingredient, double quantity, Person owner)
        {
            row = new Cyvatix.Database.ShoppingListItemRow();
            Recipe = recipe;
            Ingredient = ingredient;
            Quantity = quantity;
            Owner = owner;
        }

        internal ShoppingListItem(ShoppingListItemRow row)
        {
            this.row = row;
            modified = false;
        }

        internal long Id
        {
            get
            {
                return row.ShoppingListItemRowId;
            }
        }

        public Person Owner
        {
            get
            {
                return Person.GetById(row.UserId);
            }
            set
            {
                modified = true;
                row.UserId = value.Id;
            }
        }

        public Recipe Recipe
        {
            get
            {
                // Returns null when the row has no recipe id, without loading anything.
                if (row.RecipeRowId.HasValue == false)
                    return null;

                if (recipe == null)
                    recipe = Recipe.GetById(row.RecipeRowId.Value);
                return recipe;
            }
            set
            {
                modified = true;
                recipe = value;
                row.RecipeRowId = value.Id;
            }
        }
        public double Quantity
        {
            get
            {
                return row.Quantity;
            }
            set
            {
                modified = true;
                row.Quantity = value;
            }
        }
        public Ingredient Ingredient
        {
            get
            {
                // Loaded by food id on first read and cached.
                if (ingredient == null)
                    ingredient = Ingredient.GetById(row.FoodDescriptionId);
                return ingredient;
            }
            set
            {
                modified = true;
                ingredient = value;
                row.FoodDescriptionId = value.Id;
            }
        }

        internal static IEnumerable<ShoppingListItem> GetShoppingListItems(Person owner)
        {
            // Filters stored rows by the owner's user id; the query runs when enumeration begins.
            var rows = Settings.Repo.Where<ShoppingListItemRow>(" UserId = @0 ", owner.Id);
            foreach (var row in rows)
                yield return new ShoppingListItem(row);
            yield break;
        }

        public void Save()
        {
            if (modified)
            {
                // An id of 0 means the row was never stored, so it is added; otherwise it is
                // updated.
                if (Id == 0)
                    Settings.Repo.Add<ShoppingListItemRow>(row);
                else
                    Settings.Repo.Update<ShoppingListItemRow>(row);
            }
        }

        public void Delete()
        {
            if (Id != 0)
            {
                Settings.Repo.Delete<ShoppingListItemRow>(row);
            }
            // Clearing the flag keeps a later Save from writing the deleted row back.
            modified = false;
        }
    }
}
