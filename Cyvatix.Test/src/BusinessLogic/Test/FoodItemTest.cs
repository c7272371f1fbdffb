/*
 * NUnit tests for FoodItem's lifecycle against storage. Each test builds an Ingredient and a
 * FoodItem and calls Save, then checks Id assignment, reloading through FoodItem.ListFoodItems,
 * and what Consume, Split, Delete and OpenFoodItem/CloseFoodItem do. Consumption tests find the
 * Person named testuser through Person.ListUsers and read consumed items back with
 * GetConsumedFoodItems. Exact counts such as 1 or 0 after listing assume the store holds no food
 * items when each test begins. Every expiration date is built from the same raw tick count, so
 * loaded dates are compared against an identical new DateTime(11155).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

namespace Cyvatix.BusinessLogic.Test
{
    [TestFixture]
    public class FoodItemTest : LogicTest
    {
        [Test]
        public void CreateFoodItemTest()
        {
            // The DateTime(long) constructor takes ticks, so this date is about 1.1 milliseconds
            // after the start of year 1.
            FoodItem a = new FoodItem(4,new Ingredient("milk"), new DateTime(11155), false);
            a.Save();
            // A nonzero Id is the only evidence checked that Save stored the item.
            Assert.AreNotEqual(0, a.Id, "Fooditem have been given a ID");
        }

        [Test]
        public void LoadCreatedFoodItemTest()
        {
            FoodItem a = new FoodItem(4, new Ingredient("milk"), new DateTime(11155), false);
            a.Save();
            Assert.AreNotEqual(0, a.Id, "Fooditem have been given a ID");

            // Only items whose ingredient is named milk are inspected; if none is listed, the loop
            // asserts nothing and only the count below would catch it.
            foreach (FoodItem foodItem in FoodItem.ListFoodItems())
            {
                if (foodItem.Ingredient.CommercialName == "milk")
                {
                    Assert.AreEqual(new DateTime(11155), foodItem.ExpirationDate, "fooditem loaded");
                    Assert.AreEqual(false, foodItem.IsOpen, "fooditem isopen loaded");
                }
            }

            List<FoodItem> _foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            // Exactly one item is expected, so a food item left from another test would make this
            // fail.
            Assert.AreEqual(1, _foodItems.Count, "foodcount in database match");
        }

        [Test]
        public void ConsumeFoodItemTest()
        {
            Ingredient ing = new Ingredient("milk");
            // Durations are set here, but this test asserts no date derived from them; after
            // consumption only the open and consumed state is checked.
            ing.ExpirationAfterOpening = new TimeSpan(1, 0, 0, 0);
            ing.ShelfLife = new TimeSpan(3, 0, 0, 0);
            FoodItem a = new FoodItem(4,ing, new DateTime(11155), false);
            a.Save();

            Assert.AreEqual(false, a.IsOpen, "isopen new saved");

            List<FoodItem> _foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            Assert.AreEqual(1, _foodItems.Count, "foodItem in database count");


            foreach (FoodItem foodItem in FoodItem.ListFoodItems())
            {
                if (foodItem.Ingredient.CommercialName == "milk")
                {
                    Assert.AreEqual(new DateTime(11155), foodItem.ExpirationDate, "fooditem loaded");
                    // Before consumption, a stored item has no consumer and is neither consumed
                    // nor open.
                    Assert.AreEqual(null, foodItem.ConsumedBy, "name match");
                    Assert.AreEqual(false, foodItem.IsConsumed, "is consummed");
                    Assert.AreEqual(false, foodItem.IsOpen, "isopen");
                }
            }

            // Consume runs only for the user named testuser; with no such user the item stays
            // stored and the zero count at the end fails.
            foreach (Person user in Person.ListUsers())
            {
                if (user.UserName == "testuser")
                {
                    // Consume with no amount is expected to open the item and use it up whole.
                    a.Consume(user);
                    Assert.AreEqual(true, a.IsOpen, "isopen after consumed");
                }
            }

            // Saving after Consume persists the consumer and the consumed date that are read back
            // below.
            a.Save();
            Assert.AreEqual(true, a.IsOpen, "isopen after saved");
            Assert.AreNotEqual(0, a.Id, "Fooditem have been given a ID");

            foreach (Person user in Person.ListUsers())
            {
                if (user.UserName == "testuser")
                {
                    foreach (FoodItem foodItem in user.GetConsumedFoodItems())
                    {
                        if (foodItem.Ingredient.CommercialName == "milk")
                        {
                            Assert.AreEqual(new DateTime(11155), foodItem.ExpirationDate, "fooditem loaded");
                            Assert.AreEqual("testuser", foodItem.ConsumedBy.UserName, "name match");
                            Assert.AreEqual(true, foodItem.IsConsumed, "is consummed");
                            Assert.AreEqual(true, foodItem.IsOpen, "isopen");
                            // Only the day of month is compared, so a run that crosses midnight
                            // between Consume and this check would fail.
                            Assert.AreEqual(DateTime.Now.Day, foodItem.ConsumedDate.Day, "consummeddate match");
                        }
                    }
                }
            }

            // A fully consumed item no longer appears in ListFoodItems.
            _foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            Assert.AreEqual(0, _foodItems.Count, "foodItem in database count");
        }

        [Test]
        public void ConsumePartialFoodItemTest()
        {
            Ingredient ing = new Ingredient("milk");
            ing.ExpirationAfterOpening = new TimeSpan(1, 0, 0, 0);
            ing.ShelfLife = new TimeSpan(3, 0, 0, 0);
            FoodItem a = new FoodItem(4, ing, new DateTime(11155), false);
            a.Save();

            Assert.AreEqual(false, a.IsOpen, "isopen new saved");

            List<FoodItem> _foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            Assert.AreEqual(1, _foodItems.Count, "foodItem in database count");

            foreach (Person user in Person.ListUsers())
            {
                if (user.UserName == "testuser")
                {
                    // Consuming 1 of 4 is expected to split the item: a part of quantity 1 goes to
                    // the user and a part of 3 stays listed.
                    a.Consume(user, 1);
                    Assert.AreEqual(true, a.IsOpen, "isopen after consumed");
                }
            }

            a.Save();

            // check consummed
            foreach (Person user in Person.ListUsers())
            {
                if (user.UserName == "testuser")
                {
                    foreach (FoodItem foodItem in user.GetConsumedFoodItems())
                    {
                        if (foodItem.Ingredient.CommercialName == "milk")
                        {
                            Assert.AreEqual(new DateTime(11155), foodItem.ExpirationDate, "fooditem loaded");
                            Assert.AreEqual("testuser", foodItem.ConsumedBy.UserName, "name match");
                            Assert.AreEqual(true, foodItem.IsConsumed, "is consummed");
                            Assert.AreEqual(true, foodItem.IsOpen, "isopen");
                            // The consumed part read back must hold exactly the 1 that was
                            // consumed.
                            Assert.AreEqual(1.0, foodItem.Quantity, "quantity dont match");
                            Assert.AreEqual(DateTime.Now.Day, foodItem.ConsumedDate.Day, "consummeddate match");
                        }
                    }
                }
            }

            // check if leftover is in fridge
            _foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            // The remainder is still listed, so the count stays at 1.
            Assert.AreEqual(1, _foodItems.Count, "remaining foodItem in database count");

            foreach (FoodItem foodItem in FoodItem.ListFoodItems())
            {
                if (foodItem.Ingredient.CommercialName == "milk")
                {
                    Assert.AreEqual(new DateTime(11155), foodItem.ExpirationDate, "remaining fooditem not loaded");
                    Assert.AreEqual(null, foodItem.ConsumedBy, " remaining fooditem name dont match");
                    Assert.AreEqual(false, foodItem.IsConsumed, "remaining fooditem is consummed");
                    // The remainder is expected closed even though the consumed part is open.
                    Assert.AreEqual(false, foodItem.IsOpen, "remaining fooditem is open");
                    Assert.AreEqual(3.0, foodItem.Quantity, "remaining fooditem quantity dont match");
                }
            }
        }

        [Test]
        public void SplitFoodItemTest()
        {
            Ingredient ing = new Ingredient("milk");
            ing.ExpirationAfterOpening = new TimeSpan(1, 0, 0, 0);
            ing.ShelfLife = new TimeSpan(3, 0, 0, 0);
            // Quantity 10 split by 2 should leave 8 in a and 2 in the returned item b.
            FoodItem a = new FoodItem(10, ing, new DateTime(11155), false);
            a.Save();


            // Split returns the new item holding the split-off amount, and it shares a's
            // ingredient.
            FoodItem b = a.Split(2);
            Assert.AreEqual(2, b.Quantity,"Quantity of newfood not 2");
            Assert.AreEqual(8, a.Quantity,"Quantity of food not 8");

            // Both parts are expected to be open after Split.
            Assert.AreEqual(true, b.IsOpen, "newfood not open");
            Assert.AreEqual(true, a.IsOpen, "food not open");

            Assert.AreEqual(ing.LongDescription,b.Ingredient.LongDescription,"Ingredient for newfood is wrong");
            // Compares the whole-day count of the one-day TimeSpan, which is 1, with the day of
            // month of a's expiration date.
            Assert.AreEqual(new TimeSpan(1,0,0,0).Days,a.ExpirationDate.Day,"ExpirationDate of food not 1 day");

        }

        [Test]
        public void SplitFoodItemExceptionTest()
        {
            Ingredient ing = new Ingredient("milk");
            ing.ExpirationAfterOpening = new TimeSpan(1, 0, 0, 0);
            ing.ShelfLife = new TimeSpan(3, 0, 0, 0);
            FoodItem a = new FoodItem(10, ing, new DateTime(11155), false);
            a.Save();

            FoodItem b;
             try{
                // Splitting off the full quantity of 10 must throw rather than leave an empty
                // item.
                b = a.Split(10);
                Assert.Fail("Split does not throw exception on equals");
             }
             catch (Exception e)
             {
                 // Assert.Fail also throws an exception that this catch receives; its message
                 // differs from the expected one, so this AreEqual still reports the failure.
                 Assert.AreEqual("Quantity in FoodItem equals quantity for split",e.Message,"Split does not throw exception on equals");
             }
             try{
                // 14 exceeds the 10 held and must be rejected with its own message.
                b = a.Split(14);
                Assert.Fail("Split does not throw exception on more than we have");
             }
             catch (Exception e)
             {
                 Assert.AreEqual("split more than we have",e.Message,"Split does not throw exception on more than we have");
             }
            foreach (Person user in Person.ListUsers())
            {
                if (user.UserName == "testuser")
                {
                    // Consume with no amount uses up all 10.
                    a.Consume(user);
                }
            }

            try{
                // 8 is below the quantity held, so only the consumed state can make this throw.
                b = a.Split(8);
                Assert.Fail("Split does not throw exception when splitting consumed FoodItem");
            }
            catch (Exception e)
            {
                Assert.AreEqual("Cannot split consumed FoodItem",e.Message,"Split does not throw exception when splitting consumed FoodItem");
            }
        }
        /// <summary>
        /// Eaten by no one in particular, an item is consumed all the same.
        /// </summary>
        [Test]
        public void ConsumedWithoutAPersonIsConsumed()
        {
            FoodItem a = new FoodItem(10, new Ingredient("milk"), new DateTime(11155), false);
            a.Save();
            // A null person is accepted; the item still counts as consumed and drops out of the
            // listing.
            a.Consume(null);
            Assert.IsTrue(a.IsConsumed);
            Assert.IsEmpty(new List<FoodItem>(FoodItem.ListFoodItems()));
        }

        [Test]
        public void FoodItemDeleteTest()
        {
            Ingredient ing = new Ingredient("milk");
            ing.ExpirationAfterOpening = new TimeSpan(1, 0, 0, 0);
            ing.ShelfLife = new TimeSpan(3, 0, 0, 0);
            FoodItem a = new FoodItem(10,ing, new DateTime(11155), false);
            a.Save();
            // Quantity 98 marks b, so the survivor of the deletion can be told apart from a.
            FoodItem b = new FoodItem(98,ing,new DateTime(11155), false);
            b.Save();

            //save 
            List<FoodItem> _foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            Assert.AreEqual(2, _foodItems.Count, "foodcount in database does not match");

            //Act
            a.Delete();
            //assert 
            _foodItems = new List<FoodItem>(FoodItem.ListFoodItems());
            Assert.AreEqual(1, _foodItems.Count, "foodcount in database does not match after deletion");

            foreach (FoodItem foodItem in _foodItems)
            {
                // Each remaining item must be b, recognised by its quantity of 98.
                Assert.AreEqual(98,foodItem.Quantity,"Deleted wrong FoodItem");
            }

            //test nothing happens when deleting deleted FoodItem
            a.Delete();
            // The repeated Delete just above, on an item already deleted, is expected to change
            // nothing.
            _foodItems = new List<FoodItem>(FoodItem.ListFoodItems());

            Assert.AreEqual(1, _foodItems.Count, "foodcount in database does not match after second deletion");

            foreach (FoodItem foodItem in _foodItems)
            {
                Assert.AreEqual(98,foodItem.Quantity,"Deleted wrong FoodItem after second deletion");
            }

        }

        [Test]
        public void OpenCloseFoodItemDeleteTest()
        {
            Ingredient ing = new Ingredient("milk");
            ing.ExpirationAfterOpening = new TimeSpan(1, 0, 0, 0);
            ing.ShelfLife = new TimeSpan(3, 0, 0, 0);
            FoodItem a = new FoodItem(10, ing, new DateTime(11155), false);
            a.Save();

            // Opening and then closing is expected to reset the expiration to now plus the
            // three-day ShelfLife.
            a.OpenFoodItem();
            a.CloseFoodItem();
            // Only the day of month is compared, so the check depends on the run not crossing
            // midnight.
            Assert.AreEqual((DateTime.Now + new TimeSpan(3,0,0,0)).Day,a.ExpirationDate.Day,"shelflife dont match");
        }
    }
}
