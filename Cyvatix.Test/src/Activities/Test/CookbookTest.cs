/*
 * Tests the cookbook screens against recipes and stock saved straight through the business
 * objects. Shortbread saves a recipe of 200 g butter and 300 g flour, Stock saves an unopened item
 * expiring in four days, and Search and View push the cookbook, run a search and open the first
 * hit. The tests then read widgets and list nodes by field name to check search filters, the
 * recipe viewer, rating for the chosen user, consuming and storing cooked food, the shopping list,
 * and creating, editing and deleting recipes. Stored gives each stored item as description and
 * quantity, in the order the consume tests compare.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Gtk;
using NUnit.Framework;
using Cyvatix.Activities.Cookbook;
using Cyvatix.Activities.Ingredients;
using Cyvatix.Activities.ShoppingList;
using Cyvatix.BusinessLogic;
using ConfirmDialog = Cyvatix.Activities.Person.ConfirmDialog;
using IngredientAdapter = Cyvatix.Activities.Cookbook.IngredientAdapter;

namespace Cyvatix.Test
{
  [TestFixture]
  public class CookbookTest : GuiTest
  {
    const string Flour = "Wheat flour, white, all-purpose, enriched, bleached";

    static Recipe Shortbread(string title, byte[] picture = null)
    {
      Recipe recipe = new Recipe(title);
      if (picture != null)
        recipe.Picture = picture;
      recipe.Categories.Add("Baking");
      recipe.Categories.Add("Dinner");
      recipe.Ingredients.Add(Ingredient.GetByLongDescription("Butter, salted"), 200);
      recipe.Ingredients.Add(Ingredient.GetByLongDescription(Flour), 300);
      recipe.Directions.Add("Rub the butter into the flour.");
      recipe.Difficulty = Difficulty.Easy;
      recipe.PreparationTime = TimeSpan.FromHours(1);
      recipe.Save();
      return recipe;
    }

    static void Stock(string food, double grams)
    {
      new FoodItem(grams, Ingredient.GetByLongDescription(food), DateTime.Today.AddDays(4), false).Save();
    }

    static List<string> Stored()
    {
      List<string> items = new List<string>();
      foreach (FoodItem item in FoodItem.ListFoodItems())
        items.Add(item.Ingredient.LongDescription + " " + item.Quantity);
      return items;
    }

    CookbookActivity Search(string words, params string[] boxes)
    {
      var cookbook = (CookbookActivity)window.PushActivity("Cookbook");
      Field<Entry>(cookbook, "entSearchRecipes").Text = words;
      // Each name is a check button field, such as cbDinner or cbRating, ticked before the search
      // runs.
      foreach (string box in boxes)
        Field<CheckButton>(cookbook, box).Active = true;
      Field<Button>(cookbook, "btnSearch").Click();
      return cookbook;
    }

    RecipeViewer View(string title)
    {
      CookbookActivity cookbook = Search(title);
      // Opens the first row, so the title should match one recipe only.
      Select(Field<NodeView>(cookbook, "nvRecipes"), 0);
      return Field<RecipeViewer>(cookbook, "recipeViewer");
    }

    [Test]
    public void SearchesByWordsMealTypeAndRating()
    {
      Shortbread("Shortbread");
      Recipe oat = Shortbread("Oat bread");
      oat.Rate(User("testuser"), 5);
      oat.Save();

      // Both recipes match the word and the Dinner box; the expected order puts the rated one
      // first, with its score of 5 shown.
      CookbookActivity cookbook = Search("bread", "cbDinner", "cbRating");
      List<RecipeAdapter> found = Nodes<RecipeAdapter>(cookbook, "recipeStorage");
      Assert.AreEqual(new[] { "Oat bread", "Shortbread" }, found.ConvertAll(recipe => recipe.Title));
      Assert.AreEqual("Dinner", found[0].Type);
      Assert.AreEqual(5, found[0].Rating);

      cookbook = Search("bread", "cbBreakfast");
      // No match still gives one row, whose title is the no-result message.
      Assert.AreEqual("No recipes found", Nodes<RecipeAdapter>(cookbook, "recipeStorage")[0].Title);
    }

    [Test]
    public void ViewsARecipeWithWhatIsInStock()
    {
      Shortbread("Shortbread", new Gdk.Pixbuf(Gdk.Colorspace.Rgb, false, 8, 20, 10).SaveToBuffer("png"));
      Stock("Butter, salted", 500);
      RecipeViewer viewer = View("Shortbread");

      Assert.AreEqual("Shortbread", Field<Label>(viewer, "lbTitle").Text);
      Assert.AreEqual("Easy", Field<Label>(viewer, "lbDifficulty").Text);
      Assert.AreEqual("01:00:00", Field<Label>(viewer, "lbTime").Text);
      Assert.AreEqual("Rub the butter into the flour.", Field<TextView>(viewer, "tvViewRecipe").Buffer.Text);
      List<IngredientAdapter> rows = Nodes<IngredientAdapter>(viewer, "ingredientStorage");
      // Butter has 500 g stocked against 200 g needed, flour has none, and the store button stays
      // insensitive.
      Assert.AreEqual("500 g in stock", rows[0].Storage);
      Assert.AreEqual("expires " + DateTime.Today.AddDays(4).ToShortDateString(), rows[0].Expiration);
      Assert.AreEqual("0 g in stock", rows[1].Storage);
      Assert.IsFalse(Field<Button>(viewer, "btnStore").Sensitive);

      SpinButton servings = Field<SpinButton>(viewer, "sbMultiplier");
      // A number typed and left with Tab: the value follows the text after it is inserted.
      servings.Text = "2";
      servings.Update();
      Assert.AreEqual(400, Nodes<IngredientAdapter>(viewer, "ingredientStorage")[0].Quantity);

      Button picture = Field<Button>(viewer, "imgRecipe");
      Assert.IsTrue(picture.Visible);
      Gtk.Window big = Field<Gtk.Window>(viewer, "bigVersionWindow");
      List<string> warnings = new List<string>();
      // GTK warnings logged during the clicks below are collected so the test can require that
      // there are none.
      uint handler = GLib.Log.SetLogHandler("Gtk", GLib.LogLevelFlags.Warning, (domain, level, message) => warnings.Add(message));
      picture.Click();
      // The 20-pixel-wide test picture is shown 500 pixels wide in the big window.
      Assert.AreEqual(500, Field<Image>(viewer, "imgRecipeBigVersion").Pixbuf.Width);
      // Closed and clicked again, the picture shows again in the same window.
      Assert.IsTrue(big.ProcessEvent(Gdk.EventHelper.New(Gdk.EventType.Delete)));
      Assert.IsFalse(big.Visible);
      picture.Click();
      picture.Click();
      // The handler is removed before the asserts, so a failing assert does not leave it in place
      // for later tests.
      GLib.Log.RemoveLogHandler("Gtk", handler);
      Assert.IsTrue(big.Visible);
      Assert.IsEmpty(warnings);
    }

    [Test]
    public void RatesForTheChosenUser()
    {
      Recipe recipe = Shortbread("Shortbread");
      recipe.Rate(User("testuser"), 2);
      recipe.Save();
      new Person("anna", "Anna Kitchen", DateTime.Today, Gender.Female, 170, 60, 1.2).Save();
      window.UpdateUserList();
      RecipeViewer viewer = View("Shortbread");
      // With no user chosen, the star buttons are insensitive.
      Assert.IsFalse(Field<Button>(viewer, "btnStar4").Sensitive);

      ChooseUser("anna");
      Field<Button>(viewer, "btnStar4").Click();
      // The two scores, 2 from testuser and 4 from the new user, average to (2 + 4) / 2 = 3.
      Assert.AreEqual("3.00", Field<Label>(viewer, "lbAverageRating").Text);
      Assert.AreEqual(3, Recipe.GetByTitle("Shortbread").AverageRating);
      // Only the new user's rating has score 4, so rating adds a row for that user.
      Assert.AreEqual(1, Count("Ratings", "Score = @0", 4));
    }

    [Test]
    public void ConsumesWithSharesAndStoresCookedFood()
    {
      Shortbread("Shortbread");
      Stock("Butter, salted", 500);
      Stock(Flour, 1000);
      RecipeViewer viewer = View("Shortbread");

      Answer<UserSelector>(d =>
      {
        Select(Field<NodeView>(d, "nvUsers"), 0);
        Field<SpinButton>(d, "sbPercentageEaten").Value = 25;
        Field<Button>(d, "btnAddUser").Click();
        Field<Button>(d, "buttonOk").Click();
      });
      Field<Button>(viewer, "btnConsume").Click();
      // Consuming takes 200 g butter and 300 g flour from stock. Of the 500 g made, 25 percent
      // (125 g) goes to the chosen user and 375 g is stored as Shortbread.
      Assert.AreEqual(new[] { "Butter, salted 300", Flour + " 700", "Shortbread 375" }, Stored());
      Assert.AreEqual(125, new List<FoodItem>(User("testuser").GetConsumedFoodItems())[0].Quantity);

      Answer<ConfirmDialog>(d => d.Respond(ResponseType.Ok));
      Field<Button>(viewer, "btnStore").Click();
      // Storing takes the ingredients again, 300 − 200 = 100 g butter and 700 − 300 = 400 g flour,
      // and stores all 500 g as a new item.
      Assert.AreEqual(new[] { "Butter, salted 100", Flour + " 400", "Shortbread 375", "Shortbread 500" }, Stored());
    }

    [Test]
    public void AddsItsIngredientsToTheShoppingList()
    {
      Shortbread("Shortbread");
      // The shopping list belongs to a user, so one is chosen before adding.
      ChooseUser("testuser");
      RecipeViewer viewer = View("Shortbread");
      Field<SpinButton>(viewer, "sbMultiplier").Value = 2;
      Field<Button>(viewer, "btnAdd2ShoppingList").Click();

      Assert.IsTrue(Field<VBox>(window, "ShoppingListBox").Visible);
      // Twice the recipe gives 2 × 200 g butter and 2 × 300 g flour.
      Assert.AreEqual(new[] { "Butter, salted 400", Flour + " 600" },
        Lines(Field<TreeStore>(Field<ShoppingListActivity>(window, "shoppingList"), "IngredientStore")));
    }

    [Test]
    public void CreatesARecipeButNotUnderATitleInUse()
    {
      var creater = (RecipeCreater)window.PushActivity("Create recipe");
      Button save = Field<Button>(creater, "btnSave");
      // The title is the name of an existing ingredient, which the first save below refuses.
      Field<Entry>(creater, "entTitle").Text = "Butter, salted";
      Field<Entry>(creater, "entCategories").Text = "Sauce, Quick";
      Field<TextView>(creater, "tvDirections").Buffer.Text = "Melt the butter.\nBrown it.";
      Field<ComboBox>(creater, "cbxMealtype").Active = 0;
      Field<SpinButton>(creater, "sbMinutes").Value = 10;
      // Save stays insensitive until the recipe has an ingredient.
      Assert.IsFalse(save.Sensitive);
      Answer<IngredientSelector>(d => Pick(d, "Butter, salted", 100));
      Field<Button>(creater, "btnAddIngredient").Click();
      Assert.IsTrue(save.Sensitive);
      string notes = Path.GetFullPath("notes.txt"), picture = Path.GetFullPath("picture.png");
      File.WriteAllText(notes, "Not a picture");
      new Gdk.Pixbuf(Gdk.Colorspace.Rgb, false, 8, 20, 10).Save(picture, "png");
      ChooseFile(Field<FileChooserButton>(creater, "fcbPicture"), notes);
      // A file that is not an image leaves no preview.
      Assert.IsNull(Field<Image>(creater, "imgRecipe").Pixbuf);
      ChooseFile(Field<FileChooserButton>(creater, "fcbPicture"), picture);
      // The 20-pixel-wide picture is previewed 100 pixels wide.
      Assert.AreEqual(100, Field<Image>(creater, "imgRecipe").Pixbuf.Width);

      Answer<ConfirmDialog>(d => d.Respond(ResponseType.Ok));
      // With the ingredient's name as title, the confirm dialog is answered Ok, yet nothing is
      // saved and the creator stays on top.
      save.Click();
      Assert.IsNull(Recipe.GetByTitle("Butter, salted"));
      Assert.AreSame(creater, Top<RecipeCreater>());

      Field<Entry>(creater, "entTitle").Text = "Brown butter";
      save.Click();
      Recipe created = Recipe.GetByTitle("Brown butter");
      // Categories are split at each comma and space, and the meal type at index 0 is added as
      // Breakfast.
      Assert.AreEqual(new[] { "Sauce", "Quick", "Breakfast" }, created.Categories);
      // Each line of the directions becomes one direction.
      Assert.AreEqual(new[] { "Melt the butter.", "Brown it." }, created.Directions);
      Assert.AreEqual(TimeSpan.FromMinutes(10), created.PreparationTime);
      Assert.AreEqual(File.ReadAllBytes(picture), created.Picture);
      foreach (var ingredient in created.Ingredients)
        Assert.AreEqual("Butter, salted 100", ingredient.Key.LongDescription + " " + ingredient.Value);
      Assert.IsNull(Top<RecipeCreater>());
    }

    [Test]
    public void EditsSavesAsNewAndDeletesARecipe()
    {
      Shortbread("Shortbread");
      RecipeViewer viewer = View("Shortbread");
      Field<Button>(viewer, "btnEditRecipe").Click();
      RecipeEditor editor = Top<RecipeEditor>();
      // The meal-type category Dinner goes to the combo box, and only Baking stays in the category
      // entry.
      Assert.AreEqual("Baking", Field<Entry>(editor, "entCategories").Text);
      Assert.AreEqual("Dinner", Field<ComboBox>(editor, "cbxMealtype").ActiveText);
      Field<Entry>(editor, "entTitle").Text = "Shortbread, light";
      Field<Button>(editor, "btnNewSave").Click();
      // Save as new keeps the original recipe and turns the viewer to the copy.
      Assert.IsNotNull(Recipe.GetByTitle("Shortbread"));
      Assert.AreEqual("Shortbread, light", Field<Label>(viewer, "lbTitle").Text);

      Field<Button>(viewer, "btnEditRecipe").Click();
      editor = Top<RecipeEditor>();
      // The combo rows follow the Difficulty enum, so its value is the index.
      Field<ComboBox>(editor, "cbxDifficulty").Active = (int)Difficulty.Hard;
      string picture = Path.GetFullPath("picture.png");
      new Gdk.Pixbuf(Gdk.Colorspace.Rgb, false, 8, 20, 10).Save(picture, "png");
      ChooseFile(Field<FileChooserButton>(editor, "fcbPicture"), picture);
      // Plain save updates the recipe in place under its new title.
      Field<Button>(editor, "btnSave").Click();
      Assert.AreEqual(Difficulty.Hard, Recipe.GetByTitle("Shortbread, light").Difficulty);
      Assert.AreEqual(File.ReadAllBytes(picture), Recipe.GetByTitle("Shortbread, light").Picture);

      Answer<ConfirmDialog>(d => d.Respond(ResponseType.Ok));
      Field<Button>(viewer, "btnDeleteRecipe").Click();
      Assert.IsNull(Recipe.GetByTitle("Shortbread, light"));
      Assert.AreEqual(1, Count("RecipeRows", "1 = 1"));
    }
  }
}
