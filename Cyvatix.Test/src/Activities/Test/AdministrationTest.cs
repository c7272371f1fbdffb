/*
 * Drives the user administration screen through the main window. LogIn answers the password dialog
 * before pushing the screen, and the other helpers read the user list and the main window's user
 * chooser. The tests check that only the right password with Ok opens the screen. They also check
 * that a new user needs both names and then shows in both lists and the Users table, and that
 * deleting the chosen user clears the current user.
 */
extern alias administration;
using System.Collections.Generic;
using Gtk;
using NUnit.Framework;
using administration::Cyvatix.Activities.Administration;
using Cyvatix.Activities;

namespace Cyvatix.Test
{
  [TestFixture]
  public class AdministrationTest : GuiTest
  {
    AdministrationActivity LogIn(string password, ResponseType response)
    {
      Answer<LoginDialog>(d => { Field<Entry>(d, "passwordEntry").Text = password; d.Respond(response); });
      window.PushActivity("User administration");
      // Null when the dialog was refused or the password was wrong, because the screen is then not
      // on top.
      return Top<AdministrationActivity>();
    }

    List<string> UserNames(AdministrationActivity admin)
    {
      return Nodes<PersonAdapter>(admin, "userList").ConvertAll(node => node.UserName);
    }

    List<string> ChooserNames()
    {
      List<string> names = new List<string>();
      foreach (object[] row in (ListStore)Field<ComboBox>(window, "userCombobox").Model)
        names.Add((string)row[0]);
      return names;
    }

    [Test]
    public void LogsInWithTheRightPasswordOnly()
    {
      Assert.IsNull(LogIn("wrong", ResponseType.Ok));
      Assert.IsInstanceOf<Home>(Top<IActivity>());
      Assert.IsNull(LogIn("<admin-password>", ResponseType.Cancel));
      Assert.IsNotNull(LogIn("<admin-password>", ResponseType.Ok));
    }

    [Test]
    public void CreatesAUserOnceBothNamesAreGiven()
    {
      AdministrationActivity admin = LogIn("<admin-password>", ResponseType.Ok);
      Button save = Field<Button>(admin, "SaveNewUserButton");
      Field<Button>(admin, "CreateNewUser").Click();
      // Another screen on top and gone again hides the form; the button opens it again.
      window.PushActivity("Cookbook");
      Answer<LoginDialog>(d => { Field<Entry>(d, "passwordEntry").Text = "<admin-password>"; d.Respond(ResponseType.Ok); });
      // Coming back to the administration screen asks for the password again, which is why the
      // reply is set up before the pop.
      window.PopActivity();
      Assert.IsFalse(Field<Table>(admin, "CreatePersonTable").Visible);
      Assert.IsTrue(Field<Button>(admin, "CreateNewUser").Sensitive);
      Field<Button>(admin, "CreateNewUser").Click();
      Field<Entry>(admin, "FullNameEntry").Text = "Anna Kitchen";
      Assert.IsFalse(save.Sensitive);
      Field<Entry>(admin, "UserNameEntry").Text = "anna";
      Assert.IsTrue(save.Sensitive);
      save.Click();

      Assert.Contains("anna", UserNames(admin));
      Assert.Contains("Anna Kitchen", ChooserNames());
      Assert.AreEqual(1, Count("Users", "UserName = @0 AND FullName = @1", "anna", "Anna Kitchen"));
    }

    [Test]
    public void DeletesTheSelectedUser()
    {
      // The user is chosen first so that deleting it can be seen to clear CurrentUser.
      ChooseUser("testuser");
      AdministrationActivity admin = LogIn("<admin-password>", ResponseType.Ok);
      Select(Field<NodeView>(admin, "UserView"), UserNames(admin).IndexOf("testuser"));
      Field<Button>(admin, "DeleteUserButton").Click();

      Assert.IsFalse(UserNames(admin).Contains("testuser"));
      Assert.IsFalse(ChooserNames().Contains("Test User"));
      Assert.IsNull(window.CurrentUser);
      Assert.AreEqual(0, Count("Users", "UserName = @0", "testuser"));
    }
  }
}
