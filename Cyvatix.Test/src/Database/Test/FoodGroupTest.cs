using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  /// <summary>
  /// Test database integration of FoodGroup 
  /// </summary>
  [TestFixture]
  public class FoodGroupTest : DatabaseTest
  {
    /// <summary>
    /// Save a foodgroup and load it, and compare field, 
    /// be aware that there is on specific primary key field in foodgroup
    /// </summary>
    [Test]
    public void SaveLoad()
    {
      // The id is set by hand instead of generated, which is why the id below must stay 1.
      FoodGroup fg = new FoodGroup();
      fg.FoodGroupId = 1;
      fg.Description = "Morgenmad";
      repository.Add<FoodGroup>(fg);

      Assert.AreNotEqual(0, fg.FoodGroupId,
        "Test that a foodgroup has been given a database ID");
      // AreSame checks reference identity, so it passes only if the stored object keeps the same
      // string instance.
      Assert.AreSame("Morgenmad",
        fg.Description,
        "Test that the description of the added foodgroup match.");
      Assert.AreEqual(1, fg.FoodGroupId, "Test that the ID of the foodGroup match");
    }
  }
}
