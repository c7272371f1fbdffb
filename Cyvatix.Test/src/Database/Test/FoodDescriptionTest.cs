/*
 * Database round trip for FoodDescription. The test fills every field, adds the record through the
 * repository inherited from DatabaseTest, then reads it back by its generated key and compares
 * each value. The two durations are stored as TimeSpan tick counts and rebuilt into TimeSpans on
 * load, so each component can be checked separately.
 */
using NUnit.Framework;

namespace Cyvatix.Database.Test
{
    [TestFixture]
    public class FoodDescriptionTest : DatabaseTest
    {
        [Test]
        public void SaveloadTest()
        {
            //Setup
            FoodDescription desc = new FoodDescription();
            desc.CommercialName = "ymer";
            // TimeSpan(days, hours, minutes, seconds, milliseconds) gives 10 days, 20 hours, 30
            // minutes, 0 seconds and 40 milliseconds, kept as a tick count.
            desc.ExpirationAfterOpening = new System.TimeSpan(10,20,30,0,40).Ticks;
            desc.FoodGroupId = 44;
            desc.LongDescription = "ymer2";
            desc.Manufacturer = "arla";
            // 4 days, 3 hours, 2 minutes and 1 second, also kept as ticks.
            desc.ShelfLife = new System.TimeSpan(4,3,2,1).Ticks;
            desc.ShortDescription = "short ymer";

            //Act
            repository.Add(desc);

            //Assert
            Assert.AreNotEqual(0,desc.FoodDescriptionId,"food have been given a database Id");

            // The key is passed as the @0 parameter rather than written into the condition text.
            var _desc = this.repository.SingleWhere<FoodDescription>("FoodDescriptionId = @0",desc.FoodDescriptionId);
            // .Value requires the stored duration to come back non-null; a null would throw here.
            System.TimeSpan _expirationAfterOpening = new System.TimeSpan(_desc.ExpirationAfterOpening.Value);
            Assert.AreEqual(10,_expirationAfterOpening.Days,"test that time stamp match");
            Assert.AreEqual(20,_expirationAfterOpening.Hours,"test that time stamp match");
            Assert.AreEqual(30,_expirationAfterOpening.Minutes,"test that time stamp match");
            Assert.AreEqual(40,_expirationAfterOpening.Milliseconds,"test that time stamp match");

            System.TimeSpan _shelflive = new System.TimeSpan(_desc.ShelfLife.Value);
            Assert.AreEqual(4,_shelflive.Days,"test that time stamp match");
            Assert.AreEqual(3,_shelflive.Hours,"test that time stamp match");
            Assert.AreEqual(2,_shelflive.Minutes,"test that time stamp match");
            Assert.AreEqual(1,_shelflive.Seconds,"test that time stamp match");
            Assert.AreEqual(44,_desc.FoodGroupId);
            Assert.AreEqual("ymer",_desc.CommercialName);
            Assert.AreEqual("ymer2",_desc.LongDescription);
            Assert.AreEqual("arla",_desc.Manufacturer);
            Assert.AreEqual("short ymer",_desc.ShortDescription);
        }
    }
}
