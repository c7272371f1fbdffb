using System;
using NUnit.Framework;
using System.Collections.Generic;

namespace Cyvatix.BusinessLogic.Test
{

    /// <summary>
    /// Shares the cyvatix.db3 file with other logic tests; nothing here deletes it, so saved rows
    /// persist between tests.
    /// </summary>
    [TestFixture]
    public class IngredientTest : LogicTest
    {

        /// <summary>
        /// This test adds one ingredient named 'Parmesan Cheese' to the data base.
        /// </summary>
        [Test]
        public void CreateIngredientTest()
        {
            // Each run adds another row with this name, since the database file is reused rather
            // than recreated.
            Ingredient ingredient = new Ingredient("Parmesan Cheese");  //		PARMESAN CHEESE

            ingredient.Save();

            Ingredient unnamed = new Ingredient();
            unnamed.LongDescription = "Pecorino";
            unnamed.Save();
            Assert.IsNotNull(Ingredient.GetByLongDescription("Pecorino"));
        }

        /// <summary>
        /// Changed nutrients reach the stored totals, and a deleted ingredient takes its nutrients
        /// along, read or not, so a later ingredient under its id starts without them.
        /// </summary>
        [Test]
        public void SavesAndDeletesNutrients()
        {
            Ingredient colby = Ingredient.GetByLongDescription("Cheese, colby");
            colby.Nutrients[Nutrient.Protein] = 30;
            colby.Save();
            Assert.AreEqual(30, Ingredient.GetByLongDescription("Cheese, colby").Protein);

            Ingredient rye = new Ingredient("Rye bread");
            rye.Nutrients[Nutrient.Protein] = 8.5;
            rye.Save();
            Ingredient.GetByLongDescription("Rye bread").Delete();
            Ingredient oat = new Ingredient("Oat bread");
            oat.Save();
            Assert.AreEqual(0, Ingredient.GetByLongDescription("Oat bread").Nutrients.Count);
        }

        [Test]
        public void SearchTest()
        {
            List<Ingredient> dairy = new List<Ingredient>(
                Ingredient.ListByCategory("Dairy and Egg Products"));
            // The count depends on the contents of the reference data in cyvatix.db3; changing
            // that data changes this number.
            Assert.AreEqual(236, dairy.Count);

            // Filtering by category plus description should narrow the result to a single entry.
            List<Ingredient> colby = new List<Ingredient>(
                Ingredient.ListByCategory("Dairy and Egg Products", "Cheese, colby"));
            Assert.AreEqual(1, colby.Count);

            // A misspelled description must return an empty list, not throw.
            List<Ingredient> kolby = new List<Ingredient>(
                Ingredient.ListByCategory("Dairy and Egg Products", "Cheese, kolby"));
            Assert.IsEmpty(kolby);

            IList<Nutrient> nutritionList = new List<Nutrient>(
                Nutrient.ListNutritionDefinitions());
            // Only adds to the in-memory dictionary of colby[0]; nothing is saved, so the next
            // assertions check object state only.
            colby[0].Nutrients.Add(nutritionList[0], 23);

            Assert.AreEqual(true, colby[0].Nutrients.ContainsKey(nutritionList[0]));
            Assert.AreEqual(true, colby[0].Nutrients.Contains(
                new KeyValuePair<Nutrient, double>(nutritionList[0], 23)));
            // dairy[0] is a different ingredient object, so the nutrient added to colby[0] must not
            // appear on it.
            Assert.AreEqual(false, dairy[0].Nutrients.Contains(
                new KeyValuePair<Nutrient, double>(nutritionList[0], 23)));

        }
    }
}
