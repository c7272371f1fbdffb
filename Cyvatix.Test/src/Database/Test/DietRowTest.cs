using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  [TestFixture]
  public class DietRowTest : DatabaseTest
  {
    /// <summary>
    /// The key is written back on Add, so a saved diet is updated rather than stored again.
    /// </summary>
    [Test]
    public void AddedDietIsUpdatedInPlace()
    {
      DietRow diet = new DietRow();
      diet.Title = "Default Diet";
      repository.Add(diet);
      Assert.AreNotEqual(0, diet.DietRowId);

      diet.CalorieFactor = -0.2;
      Assert.IsTrue(repository.Update(diet));
      Assert.AreEqual(-0.2, repository.SingleWhere<DietRow>("DietRowId = @0", diet.DietRowId).CalorieFactor);
    }
  }
}
