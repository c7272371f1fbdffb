using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  [TestFixture]
  public class RepositoryTest : DatabaseTest
  {
    public class AlarmRow
    {
      public long AlarmRowId { get; set; }
      public DayOfWeek Day { get; set; }
    }

    [Test]
    public void StoresAnEnumAsAnInteger()
    {
      repository.CreateTable<AlarmRow>();
      repository.Add(new AlarmRow { Day = DayOfWeek.Friday });
      Assert.AreEqual(DayOfWeek.Friday, repository.SingleWhere<AlarmRow>("1 = 1").Day);
    }

    /// <summary>
    /// A table created since the last commit is gone after a rollback, and made again when needed.
    /// </summary>
    [Test]
    public void RollbackForgetsTheTablesItUndid()
    {
      repository.Commit();
      repository.Add(new FoodGroup { Description = "Dairy" });
      repository.Rollback();
      repository.Add(new FoodGroup { Description = "Sweets" });
      Assert.AreEqual(1, new List<FoodGroup>(repository.All<FoodGroup>()).Count);
    }
  }
}
