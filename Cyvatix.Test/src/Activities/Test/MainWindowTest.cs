/*
 * Tests the main window: its starting screen and activity list, the user chooser, the home
 * buttons, the shopping list panel and closing. Close calls the window's private delete handler
 * with fresh event arguments and returns its RetVal, which is true when the handler kept the
 * window open. A registration screen holding an unsaved item is used to make closing ask first.
 */
extern alias administration;
using System;
using System.Collections.Generic;
using Gtk;
using NUnit.Framework;
using administration::Cyvatix.Activities.Administration;
using Cyvatix.Activities;
using Cyvatix.Activities.FoodRegistration;
using Cyvatix.Activities.Ingredients;
using Cyvatix.Activities.ShoppingList;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Test
{
  [TestFixture]
  public class MainWindowTest : GuiTest
  {
    /// <summary>
    /// Closes the window as its close button does; true when the window stays.
    /// </summary>
    bool Close()
    {
      DeleteEventArgs close = new DeleteEventArgs();
      // The parameter types pick the handler that takes a sender and DeleteEventArgs.
      typeof(Cyvatix.Main.MainWindow).GetMethod("OnDeleteEvent", System.Reflection.BindingFlags.Instance
        | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(object), typeof(DeleteEventArgs) }, null)
        .Invoke(window, new object[] { window, close });
      return (bool)close.RetVal;
    }

    [Test]
    public void StartsOnHomeWithEveryActivityAndItsIcon()
    {
      Assert.IsInstanceOf<Home>(Top<IActivity>());
      Dictionary<string, Gdk.Pixbuf> icons = new Dictionary<string, Gdk.Pixbuf>();
      foreach (object[] row in Field<ListStore>(window, "activityStore"))
        icons.Add((string)row[0], (Gdk.Pixbuf)row[1]);
      foreach (string name in new[] { "User administration", "Cookbook", "Create recipe", "User profile",
        "Inventory", "Food registration", "Ingredients" })
        Assert.IsNotNull(icons[name], name);
    }

    [Test]
    public void ChoosingAUserChangesTheCurrentUser()
    {
      Assert.IsNull(window.CurrentUser);
      ChooseUser("testuser");
      Assert.AreEqual("testuser", window.CurrentUser.UserName);
    }

    [Test]
    public void HomeButtonsOpenTheScreensTheyName()
    {
      var screens = new Dictionary<string, string> { { "btRegisterGrocery", "Food registration" },
        { "btCookbook", "Cookbook" }, { "btInventory", "Inventory" }, { "btAddRecipe", "Create recipe" },
        { "btIngredients", "Ingredients" }, { "btUserProfile", "User profile" }, { "btAddMeal", "Cookbook" } };
      foreach (var screen in screens)
      {
        // Each button is pressed from a fresh home screen, and the screen it opens is named by its
        // CyvatixActivity attribute.
        window.HomeActivity();
        Field<Button>(Top<Home>(), screen.Key).Click();
        object[] names = Top<IActivity>().GetType().GetCustomAttributes(typeof(CyvatixActivityAttribute), false);
        Assert.AreEqual(screen.Value, ((CyvatixActivityAttribute)names[0]).Name, screen.Key);
      }
      window.HomeActivity();
      // Administration asks for the password, so the reply is set up first.
      Answer<LoginDialog>(d => { Field<Entry>(d, "passwordEntry").Text = "<admin-password>"; d.Respond(ResponseType.Ok); });
      Field<Button>(Top<Home>(), "btAdministration").Click();
      Assert.IsInstanceOf<AdministrationActivity>(Top<IActivity>());
    }

    [Test]
    public void ShoppingListPanelShowsTheChosenUsersList()
    {
      Recipe recipe = new Recipe("Brown butter");
      recipe.Ingredients.Add(Ingredient.GetByLongDescription("Butter, salted"), 50);
      recipe.Save();
      ShoppingListActivity panel = Field<ShoppingListActivity>(window, "shoppingList");
      TreeStore items = Field<TreeStore>(panel, "IngredientStore");
      window.AddRecipe(recipe, 2);
      // With no user chosen, adding a recipe leaves the list empty.
      Assert.AreEqual(0, items.IterNChildren());

      ChooseUser("testuser");
      window.AddRecipe(recipe, 2);
      window.ToggleShoppingList(true);
      Assert.IsTrue(Field<VBox>(window, "ShoppingListBox").Visible);
      // Two portions of 50 g butter give one 100 g line and one stored row.
      Assert.AreEqual(new[] { "Butter, salted 100" }, Lines(items));
      Assert.AreEqual(1, Count("ShoppingListItemRows", "Quantity = @0", 100));

      Field<Button>(window, "btnShowHideShoppingList").Click();
      Assert.IsFalse(Field<VBox>(window, "ShoppingListBox").Visible);
      Field<Button>(panel, "btClear").Click();
      Assert.AreEqual(0, items.IterNChildren());
      // Clearing empties both the panel and the stored rows.
      Assert.AreEqual(0, Count("ShoppingListItemRows", "1 = 1"));
    }

    [Test]
    public void ClosingCommitsTheDatabaseUnlessAScreenRefusesToClose()
    {
      new Person("closer", "Close Test", DateTime.Today, Gender.Female, 170, 60, 1.2).Save();
      var registration = (FoodRegistrationActivity)window.PushActivity("Food registration");
      Answer<IngredientSelector>(d => Pick(d, "Milk", 0));
      Field<Button>(registration, "AddButton").Click();

      Answer<SaveDialog>(d => d.Respond(ResponseType.Cancel));
      // Cancel in the save prompt keeps both the window and the registration screen.
      Assert.IsTrue(Close());
      Assert.AreSame(registration, Top<IActivity>());

      Answer<SaveDialog>(d => d.Respond(ResponseType.No));
      // No closes without saving the item, and the user saved earlier is then found in Users.
      Close();
      Assert.AreEqual(1, Rows("Users", "UserName = @0", "closer"));
    }
  }
}
