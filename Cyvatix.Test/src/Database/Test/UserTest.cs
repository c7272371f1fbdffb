using System;
using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  /// <summary>
  /// Database.UserTest, test database integration for users
  /// </summary>
  [TestFixture]
  public class UserTest : DatabaseTest
  {
    /// <summary>
    /// Testing structural integrity of the user table,
    /// by creating an empty database, and initializing the table
    /// using repostory.CreateTable.
    /// </summary>
    [Test]
    public void CreateTable()
    {
      // Runs against the empty file made in setup, so it checks the table definition alone.
      this.repository.CreateTable<User>();
    }

    /// <summary>
    /// See that user can be saved in database
    /// </summary>
    [Test]
    public void Save()
    {
      // Each test starts from a deleted database, so the first added user is expected to get id 1.
      User user = new User();
      user.BirthDate = new DateTime(1988, 1, 9);
      user.DietId = null;
      user.UserName = "Testsen";
      user.FullName = "Tobias Eksempel Testsen";
      user.Gender = 1;
      user.Height = 1.79;
      user.Weight = 78.0f;
      this.repository.Add<User>(user);

      // Shows that Add writes the generated key back into the object.
      Assert.AreEqual(1, user.UserId);
    }

    /// <summary>
    /// Test SaveAndLoad
    /// This test add two users to the database and tests that
    /// both of them are loaded again.
    /// </summary>
    [Test]
    public void SaveAndLoad()
    {
      User user = new User();
      user.BirthDate = new DateTime(1988, 1, 9);
      user.DietId = null;
      user.UserName = "Testsen";
      user.FullName = "Tobias Eksempel Testsen";
      user.Gender = 5;
      user.Height = 1.79;
      user.Weight = 78.0f;
      // The same object is added twice after changing names; the test expects two rows, so Add
      // must insert rather than update.
      this.repository.Add<User>(user);
      user.UserName = "Kasper";
      user.FullName = "Kasper Prøvesen";
      this.repository.Add<User>(user);

      int count = 0;
      // Counts only matching names so other rows in USERS do not affect the result.
      foreach(User u in this.repository.Query<User>("SELECT * from USERS")) {
        if(u.UserName == "Kasper" || u.UserName == "Testsen")
          count++;
      }
      Assert.AreEqual(2, count);
    }
  }
}
