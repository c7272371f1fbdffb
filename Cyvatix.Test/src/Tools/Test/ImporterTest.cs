/*
 * Reads recipe files in the MealMaster and RecipeML formats into Recipe objects and compares
 * title, servings, categories, directions and ingredient amounts. Both readers are used through
 * the RecipeImporter base type. Broken input is reported through RaiseImportEvent with a code for
 * each parse failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;
using Cyvatix.BusinessLogic;
using Cyvatix.BusinessLogic.Test;

namespace Cyvatix.Tools.Test
{
  [TestFixture]
  public class ImporterTest : LogicTest
  {
    /// <summary>
    /// Turns each ingredient entry into "amount description", for example 300 and the flour's long
    /// description giving "300 Wheat flour, ...". This lets the ingredients be compared as one
    /// ordered list of strings.
    /// </summary>
    static List<string> Ingredients(Recipe recipe)
    {
      List<string> ingredients = new List<string>();
      foreach (var ingredient in recipe.Ingredients)
        ingredients.Add(ingredient.Value + " " + ingredient.Key.LongDescription);
      return ingredients;
    }

    [Test]
    public void MealMasterFileGivesItsRecipe()
    {
      Recipe recipe = new MealMasterFormat().ReadData(File.OpenRead("data/shortbread.mmf"));
      Assert.AreEqual("Shortbread", recipe.Title);
      Assert.AreEqual(24, recipe.Servings);
      Assert.AreEqual(new[] { "Cookies", "Main dish" }, recipe.Categories);
      Assert.AreEqual(new[] { "Rub the butter into the flour and sugar until it holds together.",
        "Bake at 175 C for 15 minutes." }, recipe.Directions);
      Assert.AreEqual(new[] { "300 Wheat flour, white, all-purpose, enriched, bleached", "200 Butter, salted",
        "1.5 Icing sugar" }, Ingredients(recipe));
      foreach (Ingredient ingredient in recipe.Ingredients.Keys)
        if (ingredient.LongDescription == "Butter, salted")
          Assert.AreEqual(81.11, ingredient.Fat, "the stored ingredient is used");
    }

    [Test]
    public void RecipeMLFileGivesItsRecipe()
    {
      Recipe recipe = new RecipeMLImporter().ReadData(File.OpenRead("data/pancakes.xml"));
      Assert.AreEqual("Pancakes", recipe.Title);
      Assert.AreEqual(4, recipe.Servings);
      Assert.AreEqual(new[] { "Breakfast", "Sweet" }, recipe.Categories);
      Assert.AreEqual(new[] { "Whisk the milk into the flour.", "Fry thin pancakes." }, recipe.Directions);
      Assert.AreEqual(new[] { "1.5 Milk, whole, 3.25% milkfat, with added vitamin D", "0.5 Pancake flour" }, Ingredients(recipe));
    }

    [Test]
    public void ParseErrorsRaiseTheImportEvent()
    {
      // One list collects the events of both importers, so the final assertion checks their order
      // across the two files.
      List<RecipeImporterEventArgs.EventCode> events = new List<RecipeImporterEventArgs.EventCode>();
      string file = Path.GetTempFileName();

      // "some" cannot be read as servings and "1/x" cannot be read as a quantity, giving one error
      // of each kind.
      File.WriteAllLines(file, new[] { "-----", "      Title: Toast", "      Yield: some", "    1/x    Bread", "-----" });
      RecipeImporter importer = new MealMasterFormat();
      importer.RaiseImportEvent += (sender, e) => events.Add(e.EvCode);
      // The MealMaster reader still returns a recipe with its title despite both errors.
      Assert.AreEqual("Toast", importer.ReadData(File.OpenRead(file)).Title);

      // The same temporary file is overwritten with RecipeML whose yield is empty and whose
      // quantity is "one".
      File.WriteAllText(file, "<recipeml><recipe><head><title>Toast</title><yield></yield></head><ingredients>"
        + "<ing><amt><qty>one</qty></amt><item>Bread</item></ing></ingredients></recipe></recipeml>");
      importer = new RecipeMLImporter();
      importer.RaiseImportEvent += (sender, e) => events.Add(e.EvCode);
      // Unlike MealMaster, this reader returns null for the file, yet it has raised its events
      // first.
      Assert.IsNull(importer.ReadData(File.OpenRead(file)));

      // Expects each importer to report the servings error before the quantity error.
      Assert.AreEqual(new[] { RecipeImporterEventArgs.EventCode.ServingsParseError, RecipeImporterEventArgs.EventCode.QuantityParseError,
        RecipeImporterEventArgs.EventCode.ServingsParseError, RecipeImporterEventArgs.EventCode.QuantityParseError }, events);
    }
  }
}
