/*
 * Checks that two NutritionDefinition rows can be added through the shared repository and listed
 * back with their tag names intact.
 */
using NUnit.Framework;


namespace Cyvatix.Database.Test
{
    [TestFixture]
    public class NutritionDefinitionTest : DatabaseTest
    {
        private NutritionDefinition nutri;
        private NutritionDefinition nutri2;

        /// <summary>
        /// Not marked as an NUnit setup method, so each test must call it itself, as SaveLoadTest
        /// does.
        /// </summary>
        public void setuptest()
        {
            nutri = new NutritionDefinition { Description = "lala", TagName = "myname", Unit = "kg" };
            nutri2 = new NutritionDefinition { Description = "lala2", TagName = "myname2", Unit = "kg2" };
        }

        [Test]
        public void SaveLoadTest()
        {
            setuptest();

            this.repository.Add(nutri);
            Assert.AreNotEqual(0, nutri.NutritionDefinitionId);

            this.repository.Add(nutri2);
            Assert.AreNotEqual(0, nutri2.NutritionDefinitionId);

            // Any row whose Description is not lala2 must carry myname, so the table is expected
            // to hold only these two rows.
            foreach(NutritionDefinition _nutri in this.repository.All<NutritionDefinition>())
            {
                if(_nutri.Description == "lala2")
                {
                    Assert.AreEqual("myname2", _nutri.TagName);
                }
                else
                {
                    Assert.AreEqual("myname", _nutri.TagName);
                }
            }
        }
    }

}
