/*
 * Saves one RecipeRow to a fresh test.db, loads it by the RecipeRowId that Add set, and compares
 * every column.
 */
using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  [TestFixture]
  public class RecipeRowTest : DatabaseTest
  {
    [Test]
    public void SaveLoadTest()
    {
      RecipeRow recipe = new RecipeRow();

      recipe.AverageRating = 9.8;
      recipe.Difficulty = 1;
      // PictureId is nullable; storing null checks that it comes back null and not replaced by a
      // value such as 0.
      recipe.PictureId = null;
      recipe.PreparationTime = 30;
      recipe.Servings = 60;
      recipe.Title = "Sloppy Joe";
      repository.Add<RecipeRow>(recipe);

      Assert.AreNotEqual(0, recipe.RecipeRowId, "RecipeRowId is 0");

      // @0 is bound to the id that Add set on recipe.
      RecipeRow r = this.repository.SingleWhere<RecipeRow>("RecipeRowId = @0", recipe.RecipeRowId);
      Assert.AreEqual(9.8, r.AverageRating);
      Assert.AreEqual(1, r.Difficulty);
      Assert.AreEqual(null, r.PictureId);
      Assert.AreEqual(30, r.PreparationTime);
      Assert.AreNotEqual(null, r.PreparationTime, "PreperationTime is null!");
      Assert.AreEqual(60, r.Servings);
      Assert.AreEqual("Sloppy Joe", r.Title);

    }

  }
}
