using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Threading;
using Gtk;
using NUnit.Framework;
using Cyvatix.BusinessLogic;
using Cyvatix.BusinessLogic.Test;
using Cyvatix.Activities;
using Cyvatix.Main;

namespace Cyvatix.Test
{
  /// <summary>
  /// Starts the main window as the program does, on a copy of cyvatix.db3 in a folder of its own,
  /// and works its screens the way a user would: typing, clicking and answering dialogs.
  /// </summary>
  public abstract class GuiTest : LogicTest
  {
    static bool initialized;
    string previousDirectory;
    protected MainWindow window;

    [SetUp]
    public void StartMainWindow()
    {
      if (!initialized)
        Application.Init();
      initialized = true;
      previousDirectory = Environment.CurrentDirectory;
      string directory = Path.Combine(Path.GetTempPath(), "cyvatix-" + Guid.NewGuid());
      Directory.CreateDirectory(directory);
      File.Copy("cyvatix.db3", Path.Combine(directory, "cyvatix.db3"));
      Environment.CurrentDirectory = directory;
      window = new MainWindow();
    }

    [TearDown]
    public void CloseMainWindow()
    {
      window.Destroy();
      Environment.CurrentDirectory = previousDirectory;
    }

    /// <summary>
    /// A private field of a screen, such as one of its widgets.
    /// </summary>
    protected static T Field<T>(object owner, string name)
    {
      for (Type type = owner.GetType(); type != null; type = type.BaseType)
      {
        FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (field != null)
          return (T)field.GetValue(owner);
      }
      throw new MissingFieldException(owner.GetType().Name, name);
    }

    /// <summary>
    /// The screen on top, when it is a T.
    /// </summary>
    protected T Top<T>() where T : class
    {
      return Field<Stack<IActivity>>(window, "activities").Peek() as T;
    }

    /// <summary>
    /// Answers the next dialog of type T that the program runs.
    /// </summary>
    protected static void Answer<T>(Action<T> answer) where T : Dialog
    {
      GLib.Timeout.Add(20, delegate
      {
        foreach (Window toplevel in Window.ListToplevels())
        {
          T dialog = toplevel as T;
          if (dialog != null && dialog.Visible)
          {
            answer(dialog);
            return false;
          }
        }
        return true;
      });
    }

    /// <summary>
    /// Puts the cursor on a row, as a click does.
    /// </summary>
    protected static void Select(TreeView view, int row)
    {
      view.SetCursor(new TreePath(new int[] { row }), null, false);
    }

    /// <summary>
    /// Selects the row of a combo box or a list whose first column holds this text.
    /// </summary>
    protected static void Choose(ComboBox combo, string text)
    {
      TreeIter iter;
      for (bool valid = combo.Model.GetIterFirst(out iter); valid; valid = combo.Model.IterNext(ref iter))
        if (text.Equals(combo.Model.GetValue(iter, 0)))
          combo.SetActiveIter(iter);
    }

    /// <summary>
    /// Chooses a file with a file chooser button, as its dialog does when the file is opened.
    /// </summary>
    protected static void ChooseFile(FileChooserButton chooser, string file)
    {
      chooser.SetFilename(file);
      WaitFor(() => chooser.Filename == file);
      GLib.Signal.Emit(chooser, "file-set");
    }

    protected void ChooseUser(string userName)
    {
      ComboBox users = Field<ComboBox>(window, "userCombobox");
      TreeIter iter;
      for (bool valid = users.Model.GetIterFirst(out iter); valid; valid = users.Model.IterNext(ref iter))
        if (((Person)users.Model.GetValue(iter, 1)).UserName == userName)
          users.SetActiveIter(iter);
    }

    protected static Person User(string userName)
    {
      foreach (Person person in Person.ListUsers())
        if (person.UserName == userName)
          return person;
      return null;
    }

    /// <summary>
    /// Picks the first ingredient that the search finds in the open ingredient selector.
    /// </summary>
    protected static void Pick(Cyvatix.Activities.Ingredients.IngredientSelector selector, string search, double quantity)
    {
      var list = Field<Cyvatix.Activities.Ingredients.IngredientsActivity>(selector, "ingredientsActivity");
      Field<Entry>(list, "SearchEntry").Text = search;
      Select(Field<NodeView>(list, "ingredientsView"), 0);
      Field<SpinButton>(selector, "sbQuantity").Value = quantity;
      Field<Button>(selector, "buttonOk").Click();
    }

    /// <summary>
    /// Lets the main loop run until the condition holds, as when a scan arrives.
    /// </summary>
    protected static void WaitFor(Func<bool> condition)
    {
      for (int i = 0; i < 500 && !condition(); i++)
      {
        while (Application.EventsPending())
          Application.RunIteration();
        Thread.Sleep(10);
      }
      Assert.IsTrue(condition());
    }

    /// <summary>
    /// Commits, then counts the rows of a table that meet the condition, as another program reading
    /// the file would see them.
    /// </summary>
    protected static long Count(string table, string condition, params object[] values)
    {
      Cyvatix.BusinessLogic.Settings.Instance.Save();
      return Rows(table, condition, values);
    }

    /// <summary>
    /// Counts the committed rows of a table that meet the condition.
    /// </summary>
    protected static long Rows(string table, string condition, params object[] values)
    {
      using (SQLiteConnection connection = new SQLiteConnection("data source=cyvatix.db3"))
      {
        connection.Open();
        using (SQLiteCommand command = connection.CreateCommand())
        {
          command.CommandText = "SELECT count(*) FROM " + table + " WHERE " + condition;
          for (int i = 0; i < values.Length; i++)
            command.Parameters.AddWithValue("@" + i, values[i]);
          return (long)command.ExecuteScalar();
        }
      }
    }

    /// <summary>
    /// The rows of a list, their first two columns a line.
    /// </summary>
    protected static List<string> Lines(TreeModel model)
    {
      List<string> lines = new List<string>();
      TreeIter iter;
      for (bool valid = model.GetIterFirst(out iter); valid; valid = model.IterNext(ref iter))
        lines.Add(model.GetValue(iter, 0) + " " + model.GetValue(iter, 1));
      return lines;
    }

    protected static List<T> Nodes<T>(object owner, string store)
    {
      List<T> nodes = new List<T>();
      foreach (T node in Field<NodeStore>(owner, store))
        nodes.Add(node);
      return nodes;
    }
  }
}
