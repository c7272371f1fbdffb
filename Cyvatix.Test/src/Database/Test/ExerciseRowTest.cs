/*
 * Round-trips one ExerciseRow through a fresh test.db: Add must set a nonzero ExerciseRowId, and
 * SingleWhere, with @0 bound to that id, must return the same duration, activity and user.
 */
using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  [TestFixture]
  public class ExerciseRowTest : DatabaseTest
  {
    [Test]
    public void SaveLoadTest()
    {
      ExerciseRow exercise = new ExerciseRow();

      exercise.Duration = 200;
      exercise.SportsActivityId = 2;
      exercise.UserId = 1;

      repository.Add<ExerciseRow>(exercise);

      Assert.AreNotEqual(0, exercise.ExerciseRowId, "ExerciseRowId is 0");

      ExerciseRow e = this.repository.SingleWhere<ExerciseRow>("ExerciseRowID = @0", exercise.ExerciseRowId);

      Assert.AreEqual(200, e.Duration);
      Assert.AreEqual(2, e.SportsActivityId);
      Assert.AreEqual(1, e.UserId);
    }
  }
}
