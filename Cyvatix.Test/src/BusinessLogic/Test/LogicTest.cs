using System;
using System.Linq;
using System.Reflection;
using NUnit.Framework;

namespace Cyvatix.BusinessLogic.Test
{
  /// <summary>
  /// Open the database file and initialize all static members from LogicLib assembly,
  /// on setup of each test, then dispose the singleton on teardown.
  /// </summary>
  public abstract class LogicTest
  {
    /// <summary>
    /// Setup and teardown run around every test in derived fixtures, so each test sees freshly run
    /// static constructors and a newly opened database.
    /// </summary>
    [SetUp()]
    public void SetCreateTestDatabase()
    {
      // Initialize all static members, this will run through all class defined in this
      // assembly and execute their static constructors, ensuring that every thing is
      // initialized, as this will most likely not happens else
      foreach (Type type in typeof(Settings).Assembly.GetTypes())
      {
        // Static fields only initialised to null get no static constructor, so they are reset here
        foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
          if (!field.IsLiteral && !field.IsInitOnly && !field.FieldType.IsValueType)
            field.SetValue(null, null);
        if(type.TypeInitializer != null)
          type.TypeInitializer.Invoke(null, new object[]{});
      }

      // Open a sqlite database with the name cyvatix.db3, create if it doesn't exists
      Settings.Instance.OpenSqliteDatabase("cyvatix.db3", true);
    }

    /// <summary>
    /// Disposing the singleton here means the next setup must reopen the database before any test
    /// touches it.
    /// </summary>
    [TearDown()]
    public void DeleteTestDatabase()
    {
      // Disconnect from database and ensure that the file is completely closed (think of wal and journal)
      Settings.Instance.Dispose();
    }
  }
}
