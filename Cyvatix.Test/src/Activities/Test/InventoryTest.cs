/*
 * Tests the inventory screen and food registration against items saved straight to storage. Stock
 * saves an unopened item of the given grams, expiring the given number of days from today, and
 * Stored lists every item as description and quantity. The tests cover listing order and format;
 * consuming, editing and deleting by the selected row; registering by hand with an unsaved-changes
 * prompt; and registering by bar code through a named pipe opened as the scanner's video device.
 * Dialog replies are set up with Answer before the click that opens the dialog.
 */
extern alias inventory;
using System;
using System.Collections.Generic;
using System.IO;
using Gtk;
using NUnit.Framework;
using Cyvatix.Activities.FoodRegistration;
using Cyvatix.Activities.Ingredients;
using inventory::Cyvatix.Activities.Inventory;
using Cyvatix.BusinessLogic;
using FoodItemAdapter = inventory::Cyvatix.Activities.Inventory.FoodItemAdapter;

namespace Cyvatix.Test
{
  [TestFixture]
  public class InventoryTest : GuiTest
  {
    static FoodItem Stock(string food, double grams, int days)
    {
      FoodItem item = new FoodItem(grams, Ingredient.GetByLongDescription(food), DateTime.Today.AddDays(days), false);
      item.Save();
      return item;
    }

    static List<string> Stored()
    {
      List<string> items = new List<string>();
      foreach (FoodItem item in FoodItem.ListFoodItems())
        items.Add(item.Ingredient.LongDescription + " " + item.Quantity);
      return items;
    }

    [Test]
    public void ListsUnconsumedItemsEarliestExpiryFirst()
    {
      Stock("Cheese, brick", 200, 9);
      Stock("Butter, salted", 250, 3);
      // The consumed egg must not be listed.
      Stock("Egg, whole, raw, fresh", 60, 1).Consume(User("testuser"));
      var inventory = (InventoryActivity)window.PushActivity("Inventory");

      List<FoodItemAdapter> listed = Nodes<FoodItemAdapter>(inventory, "storage");
      Assert.AreEqual(new[] { "Butter, salted", "Cheese, brick" }, listed.ConvertAll(item => item.Name));
      // Quantities are listed with two decimals, and unopened items as Closed.
      Assert.AreEqual("250.00", listed[0].Quantity);
      Assert.AreEqual(DateTime.Today.AddDays(3), listed[0].ExpirationDate);
      Assert.AreEqual("Closed", listed[0].IsOpen);
    }

    [Test]
    public void ConsumesEditsAndDeletesItems()
    {
      // Consumed items are recorded for the chosen user, so one is chosen first.
      ChooseUser("testuser");
      Stock("Butter, salted", 250, 3);
      Stock("Cheese, brick", 200, 9);
      var inventory = (InventoryActivity)window.PushActivity("Inventory");
      NodeView items = Field<NodeView>(inventory, "foodItemView");

      // Row 0 is the butter, which expires first.
      Select(items, 0);
      Answer<ConsumeFoodItem>(d => { Field<SpinButton>(d, "spingram").Value = 100; Field<Button>(d, "buttonOk").Click(); });
      Field<Button>(inventory, "ConsumeBnt").Click();
      Assert.AreEqual(new[] { "Butter, salted 150", "Cheese, brick 200" }, Stored());

      Select(items, 0);
      Answer<ConsumeFoodItem>(d => { Field<SpinButton>(d, "spingram").Value = 150; Field<Button>(d, "buttonOk").Click(); });
      Field<Button>(inventory, "ConsumeBnt").Click();
      // Consuming the last 150 g removes the item, while each consumption is kept, giving two
      // records for the user.
      Assert.AreEqual(new[] { "Cheese, brick 200" }, Stored());
      Assert.AreEqual(2, new List<FoodItem>(User("testuser").GetConsumedFoodItems()).Count);

      // The butter is gone, so row 0 is now the cheese.
      Select(items, 0);
      Answer<EditFoodItemDialog>(d => { Field<SpinButton>(d, "spinAmount").Value = 180; Field<Button>(d, "buttonOk").Click(); });
      Field<Button>(inventory, "Editbnt").Click();
      Assert.AreEqual(new[] { "Cheese, brick 180" }, Stored());

      Select(items, 0);
      Answer<DeleteDialog>(d => Field<Button>(d, "buttonOk").Click());
      Field<Button>(inventory, "Deletebnt").Click();
      Assert.IsEmpty(Stored());
    }

    [Test]
    public void RegistersGroceriesByHandAndAsksBeforeLeavingThemUnsaved()
    {
      var inventory = (InventoryActivity)window.PushActivity("Inventory");
      Field<Button>(inventory, "RegisterBtn").Click();
      var registration = Top<FoodRegistrationActivity>();
      // The selector is answered with no quantity; the quantity is set on the registration screen
      // afterwards.
      Answer<IngredientSelector>(d => Pick(d, "Milk, whole", 0));
      Field<Button>(registration, "AddButton").Click();
      Field<SpinButton>(registration, "QuantitySpinbutton").Value = 1000;
      Field<Button>(registration, "DuplicateButton").Click();
      Field<Button>(registration, "DuplicateButton").Click();
      // Two duplicates make three rows of 1000 g milk, and the remove leaves two.
      Field<Button>(registration, "RemoveButton").Click();
      Field<Button>(registration, "SaveButton").Click();
      // Saving returns to the inventory, which then lists both items.
      Assert.AreSame(inventory, Top<InventoryActivity>());
      Assert.AreEqual(2, Nodes<FoodItemAdapter>(inventory, "storage").Count);

      Field<Button>(inventory, "RegisterBtn").Click();
      registration = Top<FoodRegistrationActivity>();
      Answer<IngredientSelector>(d => Pick(d, "Egg, whole, raw, fresh", 0));
      Field<Button>(registration, "AddButton").Click();
      Answer<SaveDialog>(d => d.Respond(ResponseType.Apply));
      // Cancelling with an unsaved item asks first; Apply saves it and returns to the inventory.
      Field<Button>(registration, "CancelButton").Click();
      Assert.AreSame(inventory, Top<InventoryActivity>());
      // The egg was added without a quantity, yet it is stored with 100 g.
      Assert.AreEqual(new[] { "Milk, whole, 3.25% milkfat, with added vitamin D 1000",
        "Milk, whole, 3.25% milkfat, with added vitamin D 1000", "Egg, whole, raw, fresh 100" }, Stored());
    }

    [Test]
    public void RegistersByBarCode()
    {
      var registration = (FoodRegistrationActivity)window.PushActivity("Food registration");
      // A symbol that no bar code type stands for, such as a two-dimensional code, is passed over.
      typeof(FoodRegistrationActivity).GetMethod("OnScannerBarScanned", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
        .Invoke(registration, new object[] { null, new ZBar.BarScannedArgs(new ZBar.Symbol((ZBar.SymbolType)99, "QR")) });
      // A pipe left by an earlier run would make mkfifo fail, so the name is freed first.
      File.Delete("video7");
      System.Diagnostics.Process.Start("mkfifo", "video7").WaitForExit();

      Answer<IngredientSelector>(d => Pick(d, "Butter, salted", 0));
      // The scanner must open the pipe before the writer below, since opening a FIFO for writing
      // blocks until a reader has it open.
      Field<ZBar.Scanner>(registration, "scanner").Open(Path.GetFullPath("video7"));
      using (StreamWriter device = new StreamWriter("video7"))
      {
        // Without flushing, the line would sit in the writer's buffer and WaitFor would not see
        // the item.
        device.AutoFlush = true;
        // An unknown code opens the selector, whose pick is remembered with the code.
        device.WriteLine("EAN13 5701234567890");
        WaitFor(() => Nodes<Cyvatix.Activities.FoodRegistration.FoodItemAdapter>(registration, "foodList").Count == 1);
        Field<SpinButton>(registration, "QuantitySpinbutton").Value = 250;
        BarCode code = BarCode.Find("5701234567890", BarCodeType.EAN13);
        Assert.AreEqual("Butter, salted", code.Ingredient.LongDescription);
        // The quantity entered for the scanned item is stored on the code.
        Assert.AreEqual(250, code.Quantity);

        // Showing another item or removing one keeps the code's quantity; a new ingredient goes to the code.
        NodeView items = Field<NodeView>(registration, "FoodView");
        Field<Button>(registration, "DuplicateButton").Click();
        Field<SpinButton>(registration, "QuantitySpinbutton").Value = 300;
        Select(items, 0);
        Field<Button>(registration, "RemoveButton").Click();
        // The 300 set on the duplicate is what the code keeps after the remove.
        Assert.AreEqual(300, BarCode.Find("5701234567890", BarCodeType.EAN13).Quantity);
        Select(items, 0);
        Answer<IngredientSelector>(d => Pick(d, "Cheese, brick", 0));
        Field<Button>(registration, "SelectIngredientButton").Click();
        // Changing the selected item's ingredient moves the code to cheese without touching its
        // 300.
        code = BarCode.Find("5701234567890", BarCodeType.EAN13);
        Assert.AreEqual(300, code.Quantity);
        Assert.AreEqual("Cheese, brick", code.Ingredient.LongDescription);

        // Leaving and coming back opens the device again, and the next code reaches the new screen.
        Answer<SaveDialog>(d => d.Respond(ResponseType.Apply));
        // Leaving with an unsaved item asks first, and Apply saves it.
        window.PopActivity();
        registration = (FoodRegistrationActivity)window.PushActivity("Food registration");
        // The writer stays open across both screens, so the new scanner reopens the same pipe.
        Field<ZBar.Scanner>(registration, "scanner").Open(Path.GetFullPath("video7"));
        device.WriteLine("EAN13 5701234567890");
        WaitFor(() => Nodes<Cyvatix.Activities.FoodRegistration.FoodItemAdapter>(registration, "foodList").Count == 1);
        // The new item takes its quantity, 300, from the code.
        Assert.AreEqual(300, Nodes<Cyvatix.Activities.FoodRegistration.FoodItemAdapter>(registration, "foodList")[0].Quantity);
      }
    }

    [Test]
    public void ListsNoVideoAndRemembersMuteAndFlip()
    {
      var registration = (FoodRegistrationActivity)window.PushActivity("Food registration");
      Field<Button>(registration, "RefreshButton").Click();
      TreeIter first;
      Field<ListStore>(registration, "VideoSources").GetIterFirst(out first);
      // The first video source row is the No video entry.
      Assert.AreEqual("No video", Field<ListStore>(registration, "VideoSources").GetValue(first, 0));
      bool flip = Field<ToggleButton>(registration, "FlipButton").Active;
      Field<ToggleButton>(registration, "FlipButton").Click();
      Field<Button>(registration, "MuteButton").Click();
      window.PopActivity();

      registration = (FoodRegistrationActivity)window.PushActivity("Food registration");
      // The flip state and mute set on the first screen are found again on a fresh one.
      Assert.AreEqual(!flip, Field<ToggleButton>(registration, "FlipButton").Active);
      Assert.IsTrue(Field<ZBar.Scanner>(registration, "scanner").Mute);
    }
  }
}
