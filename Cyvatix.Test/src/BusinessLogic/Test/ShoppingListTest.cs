/*
 * Exercises a user's shopping list against storage. Items are added through the list or saved
 * directly as ShoppingListItem rows. A fresh ShoppingList is then built for the user to read back
 * what storage holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

namespace Cyvatix.BusinessLogic.Test
{
    [TestFixture]
    public class ShoppingListTest : LogicTest
    {
        static Person User()
        {
            // First throws if no stored user has this user name, so the tests depend on a
            // "testuser" being present.
            return Person.ListUsers().First(person => person.UserName == "testuser");
        }

        /// <summary>
        /// Saves the recipe before returning it, so items that refer to it can themselves be saved.
        /// </summary>
        static Recipe Toast()
        {
            Recipe recipe = new Recipe("Toast");
            recipe.Save();
            return recipe;
        }

        /// <summary>
        /// An ingredient is removed by an equal one, and a recipe takes all its items along.
        /// </summary>
        [Test]
        public void RemovesIngredientsAndRecipes()
        {
            ShoppingList list = new ShoppingList(User());
            list.AddIngredient(Ingredient.GetByLongDescription("Butter, salted"), 100);
            list.RemoveIngredient(Ingredient.GetByLongDescription("Butter, salted"));
            // A separate lookup of the same ingredient is used here, not the object that was
            // added.
            Assert.IsFalse(list.ContainsIngredient(Ingredient.GetByLongDescription("Butter, salted")));

            Recipe toast = Toast();
            new ShoppingListItem(toast, Ingredient.GetByLongDescription("Butter, salted"), 20, User()).Save();
            new ShoppingListItem(toast, Ingredient.GetByLongDescription("Milk, whole, 3.25% milkfat, with added vitamin D"), 50, User()).Save();
            // The list is built anew after the items were saved directly, so it sees both rows
            // before the recipe is removed.
            list = new ShoppingList(User());
            list.RemoveRecipe(toast);
            // Reading through yet another list shows that the removal reached storage and not just
            // the list object.
            Assert.IsEmpty(new ShoppingList(User()).GetShoppingListItems());
        }

        /// <summary>
        /// What is assigned to a stored item is what it then gives, and what Save stores.
        /// </summary>
        [Test]
        public void KeepsWhatIsAssignedToAnItem()
        {
            new ShoppingListItem(Toast(), Ingredient.GetByLongDescription("Butter, salted"), 20, User()).Save();
            ShoppingListItem item = new ShoppingList(User()).GetShoppingListItems().First();
            Assert.AreEqual("Toast", item.Recipe.Title);
            Assert.AreEqual("Butter, salted", item.Ingredient.LongDescription);
            Recipe bread = new Recipe("Bread");
            bread.Save();
            item.Recipe = bread;
            item.Ingredient = Ingredient.GetByLongDescription("Cheese, brick");
            Assert.AreEqual("Bread", item.Recipe.Title);
            Assert.AreEqual("Cheese, brick", item.Ingredient.LongDescription);

            Person anna = new Person("anna", "Anna Kitchen", DateTime.Today, Gender.Female, 170, 60, 1.2);
            anna.Save();
            // This rereads the item from storage; the recipe and ingredient assigned above were
            // never saved.
            item = new ShoppingList(User()).GetShoppingListItems().First();
            item.Owner = anna;
            item.Save();
            // Anna's list finding the item proves that Save stored the new Owner.
            Assert.AreEqual(1, new ShoppingList(anna).GetShoppingListItems().Count());
        }
    }
}
