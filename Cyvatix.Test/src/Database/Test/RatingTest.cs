/*
 * Stores one Rating in a fresh test.db and reads it back by the RatingId that Add set, checking
 * that score, recipe and user survive the round trip. 3.00f is exactly representable, so the float
 * comparison is exact.
 */
using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  [TestFixture]
  public class RatingTest : DatabaseTest
  {
    [Test]
    public void SaveLoadTest()
    {
      Rating rating = new Rating();

      rating.Score = 3.00f;
      rating.RecipeId = 5;
      rating.UserId = 22;
      repository.Add<Rating>(rating);

      Assert.AreNotEqual(0, rating.RatingId, "Test that rating has been given a database ID");

      Rating r = repository.SingleWhere<Rating>("RatingId = @0 ", rating.RatingId);
      Assert.AreEqual(3.00f, r.Score, "Test that data match");
      Assert.AreEqual(5, r.RecipeId, "Test that data match");
      Assert.AreEqual(22, r.UserId, "Test that data match");
    }
  }
}
