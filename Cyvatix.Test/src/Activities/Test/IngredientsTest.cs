/*
 * Tests the ingredient browser, the ingredient dialog and the selector used by recipe creation.
 * Open pushes the ingredients screen and types a search, which takes effect without any button,
 * and Names reads the listed names. Dialog replies are set up with Answer before the click that
 * opens the dialog. The expected values come from the ingredient data the tests run against.
 */
using System.Collections.Generic;
using Gtk;
using NUnit.Framework;
using Cyvatix.Activities.Cookbook;
using Cyvatix.Activities.Ingredients;
using Cyvatix.BusinessLogic;
using IngredientAdapter = Cyvatix.Activities.Ingredients.IngredientAdapter;

namespace Cyvatix.Test
{
  [TestFixture]
  public class IngredientsTest : GuiTest
  {
    IngredientsActivity Open(string search)
    {
      var ingredients = (IngredientsActivity)window.PushActivity("Ingredients");
      Field<Entry>(ingredients, "SearchEntry").Text = search;
      return ingredients;
    }

    static List<string> Names(IngredientsActivity ingredients)
    {
      return Nodes<IngredientAdapter>(ingredients, "ingredientStore").ConvertAll(node => node.Name);
    }

    [Test]
    public void BrowsesByFoodGroupAndSearchesByName()
    {
      // The unfiltered list names each ingredient once.
      CollectionAssert.AllItemsAreUnique(Names((IngredientsActivity)window.PushActivity("Ingredients")));
      Assert.IsNotNull(Field<Cyvatix.Activities.IngredientViewer>(new Cyvatix.Activities.IngredientBrowser(), "ingredientviewer1"));
      IngredientsActivity ingredients = Open("Cheese, colby");
      IngredientAdapter colby = Nodes<IngredientAdapter>(ingredients, "ingredientStore")[0];
      Assert.AreEqual(new[] { "Cheese, colby" }, Names(ingredients));
      Assert.AreEqual(23.76, colby.Protein);
      Assert.AreEqual(2.57, colby.Carbohydrates);
      Assert.AreEqual(32.11, colby.Fat);

      Choose(Field<ComboBox>(ingredients, "CategoryCombobox"), "Sweets");
      // Group and search apply together, so no sweet matches the cheese search.
      Assert.IsEmpty(Names(ingredients));
      Field<Entry>(ingredients, "SearchEntry").Text = "";
      // With the search cleared, the group alone gives its single ingredient.
      Assert.AreEqual(new[] { "Sugars, granulated" }, Names(ingredients));
    }

    [Test]
    public void CreatesAnIngredient()
    {
      IngredientsActivity ingredients = Open("");
      Answer<IngredientDialog>(d =>
      {
        Field<Entry>(d, "txtLongDescription").Text = "Rye bread";
        Field<Entry>(d, "txtManufacturer").Text = "Bakery";
        Field<SpinButton>(d, "sbShelfDays").Value = 5;
        Field<SpinButton>(d, "sbOpenDays").Value = 2;
        Choose(Field<ComboBox>(d, "cbFoodGroup"), "Baked Products");
        foreach (NutrientAdapter nutrient in Nodes<NutrientAdapter>(d, "nutrientsStore"))
          nutrient.Value = nutrient.Nutrient.TagName == "PROCNT" ? 8.5 : 0;
        Field<Button>(d, "buttonOk").Click();
      });
      Field<Button>(ingredients, "CreateIngredientButton").Click();

      Assert.Contains("Rye bread", Names(ingredients));
      Ingredient rye = Ingredient.GetByLongDescription("Rye bread");
      Assert.AreEqual("Bakery", rye.Manufacturer);
      Assert.AreEqual("Baked Products", rye.Category);
      // Shelf life and time after opening are kept as spans whose Days are the entered counts.
      Assert.AreEqual(5, rye.ShelfLife.Days);
      Assert.AreEqual(2, rye.ExpirationAfterOpening.Days);
      Assert.AreEqual(8.5, rye.Protein);
    }

    [Test]
    public void EditsAndDeletesAnIngredient()
    {
      IngredientsActivity ingredients = Open("Carrots");
      // The search leaves one row, so row 0 is the ingredient to edit.
      Select(Field<NodeView>(ingredients, "ingredientsView"), 0);
      Answer<IngredientDialog>(d =>
      {
        Field<Entry>(d, "txtLongDescription").Text = "Carrots, organic";
        Field<Button>(d, "buttonOk").Click();
      });
      Field<Button>(ingredients, "EditIngredientButton").Click();
      Assert.AreEqual(new[] { "Carrots, organic" }, Names(ingredients));
      // Renaming updates the existing row and adds no second one.
      Assert.AreEqual(1, Count("FoodDescriptions", "LongDescription = @0", "Carrots, organic"));

      Select(Field<NodeView>(ingredients, "ingredientsView"), 0);
      // Deleting goes through the edit dialog and then a message dialog answered Ok; both replies
      // are set up before the click.
      Answer<IngredientDialog>(d => Field<Button>(d, "btnDelete").Click());
      Answer<MessageDialog>(d => d.Respond(ResponseType.Ok));
      Field<Button>(ingredients, "EditIngredientButton").Click();
      Assert.IsEmpty(Names(ingredients));
      Assert.AreEqual(0, Count("FoodDescriptions", "LongDescription = @0", "Carrots, organic"));
      // The ingredient's nutrient rows go with it.
      Assert.AreEqual(0, Count("NutritionalValues", "FoodDescriptionId = @0", 11124));
    }

    [Test]
    public void SelectorHandsThePickedIngredientToItsCaller()
    {
      var creater = (RecipeCreater)window.PushActivity("Create recipe");
      Answer<IngredientSelector>(d =>
      {
        // Ok stays insensitive until an ingredient is picked.
        Assert.IsFalse(Field<Button>(d, "buttonOk").Sensitive);
        d.Respond(ResponseType.Cancel);
      });
      Field<Button>(creater, "btnAddIngredient").Click();
      // Cancel adds no row.
      Assert.IsEmpty(Nodes<Cyvatix.Activities.Cookbook.IngredientAdapter>(creater, "ingredientStorage"));

      Answer<IngredientSelector>(d => Pick(d, "Cheese, brick", 250));
      Field<Button>(creater, "btnAddIngredient").Click();
      var added = Nodes<Cyvatix.Activities.Cookbook.IngredientAdapter>(creater, "ingredientStorage");
      Assert.AreEqual("Cheese, brick", added[0].Name);
      // The picked ingredient and its 250 g come back as one row in the caller's list.
      Assert.AreEqual(250, added[0].Quantity);
    }
  }
}
