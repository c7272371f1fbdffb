using System;
using System.Linq;
using NUnit.Framework;


namespace Cyvatix.BusinessLogic.Test
{
    /// <summary>
    /// Uses the shared cyvatix.db3, so people saved by one test remain visible to later ones.
    /// </summary>
    [TestFixture]
    public class PersonTest : LogicTest
    {
        [Test]
        public void CreatePersonTest()
        {
            // The arguments are user name, full name, birth date, gender, height, weight and
            // activity factor, matching the properties edited in EditPersonTest.
            Person perPerson = new Person("Per", "Postmand Per", new DateTime(1947, 05, 02), Gender.Male, 180, 70, 1.5);
            perPerson.Save();

            Person heidiPerson = new Person("Heidi", "Frejdi Heidi", new DateTime(1968, 02, 21), Gender.Female, 173, 58, 4.7);
            heidiPerson.Save();

            Person janusPerson = new Person("Janus", "Jetjager Janus", new DateTime(1978, 11, 21), Gender.Male, 190, 89, 2.1);
            janusPerson.Save();
        }

        /// <summary>
        /// Tests that a created user is loadable 
        /// </summary>
        [Test]
        public void LoadCreatedPersonTest()
        {
            // Creates the people first so the loop below has someone to find.
            this.CreatePersonTest();

            foreach (Person p in Person.ListUsers())
            {
                if (p.UserName == "Per")
                    Assert.AreEqual(p.BirthDate, new DateTime(1947, 5, 2));
            }

        }
        /// <summary>
        /// Tests that a person is loadable and has right paramters - Used specific
        /// person from the database
        /// </summary>
        [Test]
        public void LoadPersonTest()
        {
            // Relies on a user named testsen already present in the database file; with no match
            // the test passes without asserting.
            foreach (Person p in Person.ListUsers())
            {
                //Testbrugeren er indsat i mockup data filen - 1 jan måned - 9 dagen - år 1988
                if (p.UserName == "testsen")
                { 
                    Assert.AreEqual(p.FullName, "Tobias Eksempel Testsen");
                    Assert.AreEqual(p.BirthDate, new DateTime(1988,1,9));
                }
            }
        }
        /// <summary>
        /// Delete on specific Person and ensures its not present when enum through
        /// the list of people and asserts it is not present in the list
        /// </summary>
        [Test]
        public void DeletePersonTest() 
        {
            // Because the file is shared, earlier runs may have left several Heidis; only the last
            // one found is deleted.
            this.CreatePersonTest();

            Person deleteHeidi = null;

            foreach (Person p in Person.ListUsers())
            {
                if (p.FullName == "Frejdi Heidi")
                {
                    deleteHeidi = p;
                }
            }

            // Throws a NullReferenceException if no person with this full name exists.
            deleteHeidi.Delete();

            foreach (Person p in Person.ListUsers())
            {
                if (p.FullName == "Frejdi Heidi")
                {
                    // Any remaining Heidi, including one left by an earlier run, fails the test.
                    Assert.Fail();
                }
                if (p.UserName == "Per")
                {
                    Assert.AreEqual(p.UserName, "Per");
                }
                if (p.UserName == "Janus")
                    Assert.AreEqual(p.UserName, "Janus");
            }
        }

        [Test]
        public void EditPersonTest()
        {  
            //Creates all the people in the list
            this.CreatePersonTest();

            //Gets person with the the correct name and change the parmeter values
            //Which has to be changed and saves the change in the database.
            foreach (Person p in Person.ListUsers())
            {
                // Every Postmand Per in the shared file is edited, not only the one created above.
                if (p.FullName == "Postmand Per")
                {
                    // 52 years and a few days before today.
                    p.BirthDate = DateTime.Today.AddYears(-52).AddDays(-10);
                    p.Gender = Gender.Female;
                    p.Height = 230;
                    p.Weight = 80;
                    p.ActivityFactor = 9;
                    p.Save();
                }
            }
            //Gets the person and asserts it has been changed.
            foreach (Person p in Person.ListUsers())
            {
                if (p.UserName == "Per")
                {
                    // The birth date is set relative to today, so the age stays 52.
                    Assert.AreEqual(52,p.Age, "Expected 52 years");
                    Assert.AreEqual(Gender.Female, p.Gender,  "Expected female");
                    Assert.AreEqual(230, p.Height, "Expected 230");
                    Assert.AreEqual(80, p.Weight, "Expected 80 kilo");
                    Assert.AreEqual(9, p.ActivityFactor, "Expected 9");
                    // BMR and METS are computed from the edited birth date, gender, height, weight
                    // and activity factor; changing any of them changes these expected values.
                    Assert.AreEqual(1816, p.BMR , "Expected 1816");
                    // The message says the value is floored, so a fractional result is rounded
                    // down before comparing.
                    Assert.AreEqual(90, p.METS, "Expected 90 from flooring");
                }
            }

        }

        /// <summary>
        /// A period includes what was eaten at its very start.
        /// </summary>
        [Test]
        public void ConsumedFoodItemsOfAPeriodIncludeItsStart()
        {
            Person per = new Person("Per", "Postmand Per", new DateTime(1947, 05, 02), Gender.Male, 180, 70, 1.5);
            new FoodItem(50, Ingredient.GetByLongDescription("Butter, salted"), DateTime.Today, true, DateTime.Today, per).Save();
            Assert.AreEqual(1, per.GetConsumedFoodItems(DateTime.Today, DateTime.Today.AddDays(1)).Count());
            Assert.AreEqual(0, per.GetConsumedFoodItems(DateTime.Today.AddDays(-1), DateTime.Today).Count());
        }
   }
}
