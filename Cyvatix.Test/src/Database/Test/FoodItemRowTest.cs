/*
 * Exercises the repository's Add, All, Where, SingleWhere, Update and Delete on FoodItemRow,
 * against the empty test.db that DatabaseTest creates again before every test. InsertTestData
 * builds three unsaved rows, which each test adds itself: food with no consumer, food2 consumed by
 * user 1 and food3 consumed by user 2. The loops tell loaded rows apart by ConsumedBy or Quantity.
 * Dates are set relative to now, and only their day of month is compared after loading.
 */
using System;
using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  [TestFixture]
  public class FoodItemRowTest : DatabaseTest
  {
    // first vars
    private FoodItemRow food;
    /// <summary>
    /// InsertTestData rebuilds these in each test; the tests keep the references so they can update
    /// or delete the rows after Add.
    /// </summary>
    private FoodItemRow food2;
    private FoodItemRow food3;

    /// <summary>
    /// Assigns new rows to all three fields, and every test calls it before adding anything.
    /// </summary>
    private void InsertTestData() {
       // first vars
       food = new FoodItemRow();
       // Both consumer fields are nullable. Leaving them null sends this row to the last branch of
       // the SaveLoadTest loop.
       food.ConsumedBy = null;
       food.ConsumedDate = null;
       food.ExpirationDate = DateTime.Now.AddDays(5);
       food.FoodDescriptionId = 5;
       food.IsOpen = false;
       food.Quantity = 7;

       // with consumdby // consumeddate and isopen
       food2 = new FoodItemRow();
       food2.ConsumedBy = 1;
       food2.ConsumedDate = DateTime.Now.AddDays(-1);
       food2.ExpirationDate = DateTime.Now.AddDays(3);
       food2.FoodDescriptionId = 9;
       food2.IsOpen = false;
       food2.Quantity = 3;

       // seconds vars
       food3 = new FoodItemRow();
       food3.ConsumedBy = 2;
       food3.ConsumedDate = DateTime.Now.AddDays(-1);
       food3.ExpirationDate = DateTime.Now.AddDays(3);
       food3.FoodDescriptionId = 4;
       food3.IsOpen = true;
       food3.Quantity = 5;
    }

    [Test]
    public void SaveLoadTest() {

      InsertTestData();
    
      repository.Add<FoodItemRow>(food);
      // Add writes the generated FoodItemRowId back into the object it is given, so zero here
      // means no key came back from the insert.
      Assert.AreNotEqual(0, food.FoodItemRowId, " check that rowId has been set");
      repository.Add<FoodItemRow>(food2);
      Assert.AreNotEqual(0, food2.FoodItemRowId, " check that rowId has been set");
      repository.Add<FoodItemRow>(food3);
      Assert.AreNotEqual(0, food3.FoodItemRowId, " check that rowId has been set");
      
      // Rows are matched by ConsumedBy: 2 is food3, 1 is food2, and anything else, including null,
      // must be food.
      foreach(FoodItemRow r in this.repository.All<FoodItemRow>()) {

        if(r.ConsumedBy == 2) {
          Assert.AreEqual(true, r.IsOpen, "check IsOpen is loaded 2");
          Assert.AreEqual(2, r.ConsumedBy, "check ConsumedBy is loaded 2");
          // Only Day is compared, because DateTime.Now is read again here and its time of day
          // differs from the stored value.
          Assert.AreEqual(DateTime.Now.AddDays(-1).Day, r.ConsumedDate.Value.Day,
          "check ConsumedDate is loaded 2");
          Assert.AreEqual(DateTime.Now.AddDays(3).Day, r.ExpirationDate.Day, 
            "check ExpirationDate is loaded 2");
          Assert.AreEqual(4, r.FoodDescriptionId, "check FoodDescriptionId is loaded 2");
          Assert.AreEqual(5, r.Quantity, "check Quantity is loaded 2");
        
        }
        else if(r.ConsumedBy == 1) {
          Assert.AreEqual(false, r.IsOpen, "check IsOpen is loaded 1");
          Assert.AreEqual(1, r.ConsumedBy, "check ConsumedBy is loaded 1");
          Assert.AreEqual(DateTime.Now.AddDays(-1).Day, r.ConsumedDate.Value.Day,
            "check ConsumedDate is loaded 1");
          Assert.AreEqual(DateTime.Now.AddDays(3).Day, r.ExpirationDate.Day,
            "chek ExpirationDate is loaded 1");
          Assert.AreEqual(9, r.FoodDescriptionId, "check FoodDescriptionId is loaded 1");
          Assert.AreEqual(3, r.Quantity, "chck Quantity is loaded 1");
        }
        else {
          // The remaining row must be food, stored with ConsumedBy and ConsumedDate both null.
          Assert.AreEqual(false, r.IsOpen, "check IsOpen is loaded null");
          Assert.AreEqual(null, r.ConsumedBy, "check ConsumedBy is loaded null");
          Assert.AreEqual(null, r.ConsumedDate, "check ConsumedDate is loaded null");
          Assert.AreEqual(DateTime.Now.AddDays(5).Day, r.ExpirationDate.Day,
            "chek ExpirationDate is loaded null");
          Assert.AreEqual(5, r.FoodDescriptionId, "check FoodDescriptionId is loaded null");
          Assert.AreEqual(7, r.Quantity, "chck Quantity is loaded null");
        }
      }
    }

    [Test]
    public void DeleteTest() {

      int count = 0;
      InsertTestData();

      repository.Add<FoodItemRow>(food);
      repository.Add<FoodItemRow>(food2);
      repository.Add<FoodItemRow>(food3);

      foreach(FoodItemRow r in this.repository.All<FoodItemRow>()) {
        count++;
      }
      Assert.AreEqual(3, count, "check number of rows");

      // food2 is the only row with quantity 3, so no row seen afterwards may have that quantity.
      repository.Delete<FoodItemRow>(food2);
      count = 0;
      foreach(FoodItemRow r in this.repository.All<FoodItemRow>()) {
        count++;
        Assert.AreNotEqual(3, r.Quantity, "check that the right one have been deleted");
      }
      Assert.AreEqual(2, count, "check number of rows");

      // food is the only row with quantity 7.
      repository.Delete<FoodItemRow>(food);
      count = 0;
      foreach(FoodItemRow r in this.repository.All<FoodItemRow>()) {
        count++;
        Assert.AreNotEqual(7, r.Quantity, "check that the right one have been deleted");
      }
      Assert.AreEqual(1, count, "check number of rows");

      // food is deleted a second time after its row is already gone. The count must stay 1, with
      // only food3, quantity 5, left.
      repository.Delete<FoodItemRow>(food);
      count = 0;
      foreach(FoodItemRow r in this.repository.All<FoodItemRow>()) {
        count++;
        Assert.AreEqual(5, r.Quantity, "check that only food3 remains");
      }
      Assert.AreEqual(1, count, "check number of rows");
    } 

    [Test]
    public void UpdateTest() {

      InsertTestData();

      repository.Add<FoodItemRow>(food);
      repository.Add<FoodItemRow>(food2);
      repository.Add<FoodItemRow>(food3);
      
      // Only food and food3 change. food2 is updated with its original values, so it must still
      // read back with quantity 3 and ConsumedBy 1.
      food.IsOpen = true;
      food.Quantity = 44;
      food3.ConsumedBy = 22;

      repository.Update<FoodItemRow>(food);
      repository.Update<FoodItemRow>(food3);
      repository.Update<FoodItemRow>(food2);

      int count = 0;
      // FoodDescriptionId 5 selects food, which must now carry the new quantity 44 and IsOpen
      // true.
      foreach(FoodItemRow r in this.repository.Where<FoodItemRow>("FoodDescriptionId = @0", 5)) {
        count++;
        Assert.AreEqual(44, r.Quantity, "seach must match");
        Assert.AreEqual(true, r.IsOpen, "isopen must match");
      }
      Assert.AreEqual(1, count, "only one row selected");

      count = 0;
      foreach(FoodItemRow r in this.repository.Where<FoodItemRow>("Quantity = @0", 3)) {
        count++;
        Assert.AreEqual(1, r.ConsumedBy, "seach must match");
      }
      Assert.AreEqual(1, count, "only one row selected");

     count = 0;
      // ConsumedBy 22 can match only food3 after its update, and food3's FoodDescriptionId is 4.
      foreach(FoodItemRow r in this.repository.Where<FoodItemRow>("ConsumedBy = @0", 22)) {
        count++;
        Assert.AreEqual(4, r.FoodDescriptionId, "seach must match");
      } 
      Assert.AreEqual(1, count, "only one row selected"); 
    }

    [Test]
    public void WereTest() {

      InsertTestData();

      // food3 is not added in this test.
      repository.Add<FoodItemRow>(food);
      repository.Add<FoodItemRow>(food2);
      food2.Quantity = 4;
      // The same food2 object is added again after Quantity changes. The test expects each Add to
      // insert another row, giving three rows with FoodDescriptionId 9 and quantities 3, 4 and 5.
      repository.Add<FoodItemRow>(food2);
      food2.Quantity = 5;
      repository.Add<FoodItemRow>(food2);

      int count = 0;
      foreach(FoodItemRow r in this.repository.Where<FoodItemRow>("FoodDescriptionId = @0", 9)) { 
        count++;
        Assert.AreEqual(1, r.ConsumedBy, "seach must match");
      }
      Assert.AreEqual(3, count, "found all 1 ");

      // The placeholders @0, @1 and so on are bound in order to the trailing arguments; this
      // selects food by description 5 and quantity 7.
      foreach(FoodItemRow r in this.repository.Where<FoodItemRow>("FoodDescriptionId = @0 AND Quantity = @1", 5, 7)) { 
        Assert.AreEqual(null, r.ConsumedBy, "seach must match");
      }

      count = 0;
      // The bool argument false is compared against IsOpen, and all three copies of food2 must
      // match.
      foreach(FoodItemRow r in this.repository.Where<FoodItemRow>("FoodDescriptionId = @0 AND IsOpen = @1 AND ConsumedBy = @2", 9, false, 1)) { 
        count++;
        Assert.AreEqual(1, r.ConsumedBy, "seach must match");
      } 
      Assert.AreEqual(3, count, "found all 2");

      // Quantity 4 exists only in the second copy of food2, so SingleWhere has exactly one row to
      // return.
      FoodItemRow f = this.repository.SingleWhere<FoodItemRow>("Quantity = @0", 4);
      Assert.AreEqual(1, f.ConsumedBy, "single seach must match");
   }

  }
} 
