/*
 * Drives the user profile screen through its GUI and checks both the labels and lists shown and
 * the rows left in storage. Each test opens the profile for a chosen user, queues an answer for
 * the dialog that a button is about to open, then clicks that button and asserts on the result.
 * Because Answer is always called before the click, the dialog's inputs and its closing button are
 * handled while the click is still running. The last test works on a sports chooser built on its
 * own, without a profile.
 */
using System;
using Gtk;
using NUnit.Framework;
using Cyvatix.Activities.Person;
using Cyvatix.Activities.RegisterExercise;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Test
{
  [TestFixture]
  public class ProfileTest : GuiTest
  {
    /// <summary>
    /// Chooses the user first and only then pushes the activity, so the viewer is created for that
    /// user; a null name leaves no user chosen.
    /// </summary>
    PersonViewer Open(string userName)
    {
      ChooseUser(userName);
      return (PersonViewer)window.PushActivity("User profile");
    }

    [Test]
    public void ShowsTheChosenUserOrAnonymous()
    {
      // With no user chosen, the name label falls back to the anonymous text. Choosing a user
      // afterwards must refresh the already open viewer without reopening it.
      PersonViewer profile = Open(null);
      Assert.AreEqual("Anonymous", Field<Label>(profile, "lbUserName").Text);
      ChooseUser("testuser");
      Assert.AreEqual("Test User", Field<Label>(profile, "lbFullName").Text);
      Assert.AreEqual("testuser", Field<Label>(profile, "lbUserName").Text);
      Assert.AreEqual("180 cm.", Field<Label>(profile, "lbHeight").Text);
      Assert.AreEqual("75 kg.", Field<Label>(profile, "lbWeight").Text);
    }

    [Test]
    public void EditsTheProfile()
    {
      PersonViewer profile = Open("testuser");
      // The dialog handler changes three fields and saves through the Save stock button in the
      // action area. The button is found by its label rather than through a field.
      Answer<PersonEditorDialog>(d =>
      {
        Field<Entry>(d, "fullNameEntry").Text = "Tess User";
        Field<SpinButton>(d, "weightSpinbutton").Value = 68;
        Field<ComboBox>(d, "genderCombobox").Active = (int)Gender.Female;
        ((Button)Array.Find(d.ActionArea.Children, b => ((Button)b).Label == Stock.Save)).Click();
      });
      Field<Button>(profile, "btEditUserProfile").Click();

      Assert.AreEqual("Tess User", Field<Label>(profile, "lbFullName").Text);
      Assert.AreEqual("68 kg.", Field<Label>(profile, "lbWeight").Text);
      // The new full name must also reach the main window's user combo box, not only the profile.
      Assert.AreEqual("Tess User", Field<ComboBox>(window, "userCombobox").ActiveText);
      // Expects Gender.Female, which the combo box was set to by casting, to be stored as 1.
      Assert.AreEqual(1, Count("Users", "FullName = @0 AND Weight = @1 AND Gender = @2", "Tess User", 68, 1));
    }

    [Test]
    public void RegistersAnExerciseOnceASportIsChosen()
    {
      // Puts one sport in storage so that row 0 of the sports chooser has something to select.
      new SportsActivity("Swimming", 8).Save();
      PersonViewer profile = Open("testuser");
      Answer<RegisterExerciseDialog>(d =>
      {
        // Save starts insensitive and must stay so until both a user and a sport are set. Setting
        // the user combo box's Active to -1 clears the user between the checks.
        Button save = Field<Button>(d, "btSaveExercise");
        Assert.IsFalse(save.Sensitive);
        Field<ComboBox>(window, "userCombobox").Active = -1;
        ChooseUser("testuser");
        Assert.IsFalse(save.Sensitive, "a user without a sport");
        Field<ComboBox>(window, "userCombobox").Active = -1;
        // Selects the first sport while no user is chosen, to show that a sport alone is not
        // enough.
        Select(Field<NodeView>(Field<ChooseSportsActivity>(d, "sportsChooser"), "nvSportsActivity"), 0);
        Assert.IsFalse(save.Sensitive, "a sport without a user");
        // With both now set, a duration of 1 h 30 min is entered before saving.
        ChooseUser("testuser");
        Field<SpinButton>(d, "spbtHours").Value = 1;
        Field<SpinButton>(d, "spbtMinutes").Value = 30;
        save.Click();
      });
      Field<Button>(profile, "btRegisterEx").Click();

      ExerciseAdapter listed = Nodes<ExerciseAdapter>(profile, "exerciseList")[0];
      Assert.AreEqual("Swimming", listed.Name);
      Assert.AreEqual(new TimeSpan(1, 30, 0), listed.Duration);
      // The duration is stored as ticks, so the query compares with the Ticks of 1:30:00.
      Assert.AreEqual(1, Count("ExerciseRows", "Duration = @0", new TimeSpan(1, 30, 0).Ticks));
    }

    [Test]
    public void EditsAndDeletesAnExerciseAfterConfirming()
    {
      // A duration over a day, 26:30, checks that the hours are not wrapped at 24. Only the
      // minutes are edited afterwards, so the expected value is 26:45.
      new Exercise(new SportsActivity("Rowing", 7), new TimeSpan(26, 30, 0), User("testuser"), DateTime.Today).Save();
      PersonViewer profile = Open("testuser");
      NodeView exercises = Field<NodeView>(profile, "ExerciseView");
      Select(exercises, 0);
      Answer<ExerciseEditorDialog>(d =>
      {
        Field<SpinButton>(d, "spbtMinutes").Value = 45;
        Field<Button>(d, "buttonOK").Click();
      });
      Field<Button>(profile, "btEditEx").Click();
      Assert.AreEqual(new TimeSpan(26, 45, 0), Nodes<ExerciseAdapter>(profile, "exerciseList")[0].Duration);

      Select(exercises, 0);
      // Cancelling the confirmation must leave the row in storage. The same row is selected again
      // before each delete.
      Answer<Cyvatix.Activities.RegisterExercise.ConfirmDialog>(d => d.Respond(ResponseType.Cancel));
      Field<Button>(profile, "btDeleteEx").Click();
      Assert.AreEqual(1, Count("ExerciseRows", "Duration = @0", new TimeSpan(26, 45, 0).Ticks));

      Select(exercises, 0);
      // Confirming with Ok removes the exercise from both the profile's list and storage.
      Answer<Cyvatix.Activities.RegisterExercise.ConfirmDialog>(d => d.Respond(ResponseType.Ok));
      Field<Button>(profile, "btDeleteEx").Click();
      Assert.IsEmpty(Nodes<ExerciseAdapter>(profile, "exerciseList"));
      Assert.AreEqual(0, Count("ExerciseRows", "1 = 1"));
    }

    [Test]
    public void CreatesEditsAndDeletesSportsActivities()
    {
      ChooseSportsActivity sports = new ChooseSportsActivity();
      Answer<CreateSportsActivityDialog>(d =>
      {
        Field<Entry>(d, "entName").Text = "Cycling";
        Field<SpinButton>(d, "spbtMET").Value = 6;
        Field<Button>(d, "buttonOk").Click();
      });
      Field<Button>(sports, "btCreateSportsActivity").Click();
      // The new sport is stored with the name and MET value typed into the dialog.
      Assert.AreEqual(1, Count("SportsActivityRows", "Name = @0 AND METS = @1", "Cycling", 6));

      Select(Field<NodeView>(sports, "nvSportsActivity"), 0);
      Answer<CreateSportsActivityDialog>(d =>
      {
        Field<Entry>(d, "entName").Text = "Cycling, fast";
        Field<Button>(d, "buttonOk").Click();
      });
      Field<Button>(sports, "btEditSportsActivity").Click();
      // After the edit, the chooser's current SportsActivity carries the new name, and storage
      // holds it under that name.
      Assert.AreEqual("Cycling, fast", sports.SportsActivity.Name);
      Assert.AreEqual(1, Count("SportsActivityRows", "Name = @0", "Cycling, fast"));

      // No Select comes before this delete; it acts on the sport chosen for the edit.
      Answer<Cyvatix.Activities.RegisterExercise.ConfirmDialog>(d => d.Respond(ResponseType.Ok));
      Field<Button>(sports, "btDeleteSportsActivity").Click();
      Assert.AreEqual(0, Count("SportsActivityRows", "1 = 1"));
    }
  }
}
