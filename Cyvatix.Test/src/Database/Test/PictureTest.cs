using System;
using NUnit.Framework;

namespace Cyvatix.Database.Test
{
  /// <summary>
  /// Database.PictureTest, test basic database functionality for pictures,
  /// be aware that there is 5mb testVector for stress testing save/load,
  /// for picture.
  /// </summary>
  [TestFixture]
  public class PictureTest : DatabaseTest
  {
    /// <summary>
    /// The 5mb random vector is filled once for the fixture, this slows testing down, but
    /// merely exposes index out of bounds, if we extended beyond the array.
    /// </summary>
    static readonly byte[] smallTestVector = new byte[] { 0x2D, 0x4E, 0x5C, 0x00, 0x01, 0x02, 0x22 };
    /// <summary>
    /// 5 MiB is 5 * 1024 * 1024 = 5,242,880 bytes, shared by all tests in the fixture.
    /// </summary>
    static readonly byte[] stressTestVector = new byte[5 * 1024 * 1024];

    /// <summary>
    /// Runs once per fixture, so every test here sees the same random bytes.
    /// </summary>
    [NUnit.Framework.TestFixtureSetUp()]
    public void LoadStressTestVector()
    {
      // The seed comes from the clock, so each run uses different data and a failure may not
      // repeat.
      Random rand = new Random(unchecked((int)(System.DateTime.Now.Ticks % int.MaxValue)));
      rand.NextBytes(stressTestVector);
    }

    /// <summary>
    /// Testing structural integrity of the picture table,
    /// by creating an empty database, and initializing the table
    /// using repostory.CreateTable.
    /// </summary>
    [Test]
    public void CreateTable()
    {
      this.repository.CreateTable<Picture>();
    }

    /// <summary>
    /// Save a picture in the database
    /// </summary>
    [Test]
    public void Save()
    {
      Picture picture = new Picture();
      picture.Image = smallTestVector;
      repository.Add<Picture>(picture);
    }

    /// <summary>
    /// Save and load a picture
    /// </summary>
    [Test]
    public void SaveLoad()
    {
      Picture picture = new Picture();
      picture.Image = smallTestVector;
      repository.Add<Picture>(picture);

      Picture p = null;
      foreach (Picture i in repository.All<Picture>())
      {
        // Setup deletes the database, so a second row here means Add inserted more than one.
        if (p != null)
          Assert.Fail("Database contained more that one item, after running Save()");
        p = i;
      }
      // Checking length first keeps the loop below from indexing past the end of a shorter loaded
      // array.
      Assert.AreEqual(smallTestVector.Length, p.Image.Length, "Byte array lenght mismatch");
      for (int i = 0; i < smallTestVector.Length; i++)
        Assert.AreEqual((int)smallTestVector[i], (int)p.Image[i], "Byte array mismatch");
    }

    /// <summary>
    /// Exactly the same as SaveLoad but with 5MB random vector, this is not a fast test.
    /// </summary>
    [Test]
    public void StressTest()
    {
      Picture picture = new Picture();
      picture.Image = stressTestVector;
      repository.Add<Picture>(picture);

      Picture p = null;
      foreach (Picture i in repository.All<Picture>())
      {
        if (p != null)
          Assert.Fail("Database contained more that one item, after running Save()");
        p = i;
      }
      Assert.AreEqual(stressTestVector.Length, p.Image.Length, "Byte array lenght mismatch");
      // Compares every byte one assertion at a time, which is why this test is slow.
      for (int i = 0; i < stressTestVector.Length; i++)
        Assert.AreEqual((int)stressTestVector[i], (int)p.Image[i], "Byte array mismatch");
    }
  }
}
