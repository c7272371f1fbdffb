/*
 * Drives Recipe through the business layer against the shared cyvatix.db3 that LogicTest opens:
 * recipes are built in memory, saved, read back with GetByTitle, deleted and saved again, and
 * cooked. Cooking takes ingredient quantities from the stored food items. Saving its result adds a
 * new food item whose ingredient carries the recipe's title. The database is not cleared between
 * tests, so the tests that count food items either depend on what is already stored or consume it
 * first.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace Cyvatix.BusinessLogic.Test
{

    /// <summary>
    /// Uses the shared cyvatix.db3, so recipes named Sloppy Joe build up across tests and runs.
    /// </summary>
    [TestFixture]
    public class RecipeTest : LogicTest
    {

        [Test]
        public void CreateRecipeTest()
        {
            // Only the title is set before Save, so this checks that a recipe with no ingredients,
            // categories or directions added can still be stored.
            Recipe recipe = new Recipe("Sloppy Joe");
            recipe.Save();
        }

        [Test]
        public void SaveRecipeTest()
        {
            Recipe recipe = new Recipe("Sloppy Joe");
            // Both ingredients are new Ingredient objects that have not been saved here, so Save
            // is given ingredients with no row of their own yet.
            recipe.Ingredients.Add(new Ingredient("ingTitle"), 23);
            recipe.Ingredients.Add(new Ingredient("ingName"), 34);
            recipe.Categories.Add("Breakfast");
            recipe.Difficulty = Difficulty.Easy;
            recipe.Directions.Add("Do the first ting");
            recipe.Directions.Add("Do the next thing");
            // TimeSpan(long) counts ticks of 100 nanoseconds, so this is 34 ticks, about 3.4
            // microseconds.
            recipe.PreparationTime = new TimeSpan(34);

            recipe.Save();
        }

        [Test]
        public void SaveAndLoadRecipeTest()
        {
            Recipe recipe = new Recipe("Sloppy Joe");
            recipe.Ingredients.Add(new Ingredient("ingTitle"), 23);
            recipe.Ingredients.Add(new Ingredient("ingName"), 34);
            recipe.Categories.Add("Breakfast");
            recipe.Difficulty = Difficulty.Easy;
            recipe.Directions.Add("Do the first ting");
            recipe.Directions.Add("Do the next thing");
            recipe.PreparationTime = new TimeSpan(34);

            recipe.Save();

            // Several Sloppy Joe recipes build up in the shared database; the counts of 2 below
            // match the two ingredients and two directions added in this test.
            Recipe newRecipe = Recipe.GetByTitle("Sloppy Joe");
            Assert.AreEqual("Sloppy Joe", newRecipe.Title);
            Assert.AreEqual(2, newRecipe.Ingredients.Count);
            Assert.AreEqual(2, newRecipe.Directions.Count);
        }

        [Test]
        public void CookRecipeTest()
        {
            Ingredient ingredient = Ingredient.GetByLongDescription("Butter, salted");
            Ingredient ingredient2 = Ingredient.GetByLongDescription("Cheese, brick");


            ingredient.Save();
            ingredient2.Save();

            // Two stock items of 80 each, one per ingredient; the expected remainders further down
            // are worked out from these amounts.
            FoodItem foodItem = new FoodItem(80, ingredient, new DateTime(2010, 1, 1), false);
            FoodItem foodItem2 = new FoodItem(80, ingredient2, new DateTime(2010, 1, 1), false);

            foodItem.Save();
            foodItem2.Save();

            Recipe recipe = new Recipe("Sloppy Joe");
            recipe.Ingredients.Add(ingredient, 34);
            recipe.Ingredients.Add(ingredient2, 22);
            recipe.Categories.Add("Breakfast");
            recipe.Difficulty = Difficulty.Easy;
            recipe.Directions.Add("Do the first ting");
            recipe.Directions.Add("Do the next thing");
            recipe.PreparationTime = new TimeSpan(34);

            recipe.Save();

            Recipe createdRecipe = Recipe.GetByTitle("Sloppy Joe");
            Assert.AreNotEqual(null, createdRecipe, "must not be null");
            
            List<FoodItem> foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            // This count holds only if no other food items are stored in cyvatix.db3 at this
            // point.
            Assert.AreEqual(2, foodItems.Count, "there shoud only be 2 fooditems in the database");

            // Cook is given 2 and 50 here. The assertions below expect 2 × 34 = 68 to be taken
            // from the butter item and 2 × 22 = 44 from the cheese item, and the result to be
            // saved as a new food item.
            createdRecipe.Cook(2, 50).Save();
            

            Assert.AreNotEqual(null, Ingredient.GetByLongDescription("Sloppy Joe"), "there is no ingredient Sloppy Joe");
            // The cooked ingredient's carbohydrates, protein and fat are each expected to be the
            // quantity-weighted sum divided by 200. With carbohydrate values c1 and c2 that is
            // (34·c1 + 22·c2) / 200. Both sides are rounded to four places so that floating-point
            // noise in the stored doubles does not fail the check.
            Assert.AreEqual(
                Math.Round((ingredient.Carbohydrates * 34 + ingredient2.Carbohydrates * 22) / 200, 4),
                Math.Round(Ingredient.GetByLongDescription("Sloppy Joe").Carbohydrates,4),
                "add the Carbohydrates wrong");
            Assert.AreEqual(
                Math.Round((ingredient.Protein * 34 + ingredient2.Protein * 22) / 200,4),
                Math.Round(Ingredient.GetByLongDescription("Sloppy Joe").Protein,4),
                "add the Protein wrong");
            Assert.AreEqual(
                Math.Round((ingredient.Fat * 34 + ingredient2.Fat * 22) / 200, 4),
                Math.Round(Ingredient.GetByLongDescription("Sloppy Joe").Fat, 4),
                "add the Fat wrong");


            foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            // The two stock items plus the one saved from Cook.
            Assert.AreEqual(3, foodItems.Count, "there shoud be 3 fooditems in the database as we have cooked a new one");

            List<FoodItem> newFoodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            // Items are told apart by Id, and anything that is not one of the two stock items is
            // taken to be the cooked one.
            foreach (FoodItem foodItem3 in newFoodItems)
            {
                if (foodItem3.Id == foodItem.Id)
                {
                    // 80 − 2 × 34 = 12 left of the butter.
                    Assert.AreEqual(12, foodItem3.Quantity, "foodremaining dont match");
                }
                else if (foodItem3.Id == foodItem2.Id)
                {
                    // 80 − 2 × 22 = 36 left of the cheese.
                    Assert.AreEqual(36, foodItem3.Quantity, "foodremaining dont match");
                }
                else
                {
                    // 56 equals 34 + 22, the two recipe quantities.
                    Assert.AreEqual(56, foodItem3.Quantity, "new cooked fooditem dont match");
                }
            }
        }


        /// <summary>
        /// A deleted recipe is gone until it is saved again, and then comes back whole.
        /// </summary>
        [Test]
        public void DeletedRecipeIsStoredAgainBySave()
        {
            Recipe recipe = new Recipe("Toast");
            recipe.Ingredients.Add(Ingredient.GetByLongDescription("Butter, salted"), 10);
            recipe.Categories.Add("Breakfast");
            recipe.Directions.Add("Toast the bread.");
            recipe.Save();

            Recipe stored = Recipe.GetByTitle("Toast");
            // Delete removes the stored recipe, but this object still holds its ingredients,
            // categories and directions, and the Save below writes them back.
            stored.Delete();
            Assert.IsNull(Recipe.GetByTitle("Toast"));
            stored.Save();
            Recipe again = Recipe.GetByTitle("Toast");
            Assert.AreEqual(1, again.Ingredients.Count);
            // NUnit compares collections element by element, so these pass only if categories and
            // directions come back in the same order and without extra entries.
            Assert.AreEqual(new[] { "Breakfast" }, again.Categories);
            Assert.AreEqual(new[] { "Toast the bread." }, again.Directions);
        }

        /// <summary>
        /// Cooking takes the whole item when it holds just what the recipe needs.
        /// </summary>
        [Test]
        public void CookUsesUpAnItemHoldingExactlyTheQuantity()
        {
            Ingredient butter = Ingredient.GetByLongDescription("Butter, salted");
            // Expires in five days and holds exactly the 34 that the recipe asks for.
            new FoodItem(34, butter, DateTime.Today.AddDays(5), false).Save();
            Recipe recipe = new Recipe("Melted butter");
            recipe.Ingredients.Add(butter, 34);
            recipe.Save();

            // Cook(1) needs 34, which the single butter item covers in full. The assertions then
            // expect that item to drop out of ListFoodItems, leaving only the cooked item of 34.
            recipe.Cook(1).Save();

            List<FoodItem> foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            Assert.AreEqual(1, foodItems.Count);
            Assert.AreEqual("Melted butter", foodItems[0].Ingredient.LongDescription);
            Assert.AreEqual(34, foodItems[0].Quantity);
        }

        /// <summary>
        /// Cooking takes what the recipe needs from the matching items in turn, as the viewer adds
        /// them up, and leaves the rest in the last one.
        /// </summary>
        [Test]
        public void CookTakesFromMatchingItemsUntilCovered()
        {
            Ingredient butter = Ingredient.GetByLongDescription("Butter, salted");
            // Every butter item already in the shared database is consumed, so that only the two
            // items made below can supply the recipe.
            foreach (FoodItem item in FoodItem.ListFoodItems())
                if (Ingredient.Compare(item.Ingredient, butter))
                    item.Consume(null);
            // small is saved before large. The expected result uses up the 20 in small first, then
            // takes the remaining 80 from large: 230 − 80 = 150.
            FoodItem small = new FoodItem(20, butter, DateTime.Today.AddDays(5), false);
            small.Save();
            FoodItem large = new FoodItem(230, butter, DateTime.Today.AddDays(5), false);
            large.Save();
            Recipe recipe = new Recipe("Browned butter");
            recipe.Ingredients.Add(butter, 100);
            recipe.Save();

            recipe.Cook(1).Save();

            List<FoodItem> butterLeft = new List<FoodItem>(FoodItem.ListFoodItems()).FindAll(
                item => Ingredient.Compare(item.Ingredient, butter));
            Assert.AreEqual(1, butterLeft.Count);
            Assert.AreEqual(large.Id, butterLeft[0].Id);
            Assert.AreEqual(150, butterLeft[0].Quantity);
        }
     }
}
