/*
 * Hosts activities, which are plugin-defined screens, in the main window and acts as their owner.
 * Plugins found at startup map activity names to constructors. Activities then live on a stack:
 * the top one's widget is shown in the content box and its name is selected in the activity
 * combobox. Loading, pushing and popping all go through CloseActivity, InitializeActivity and
 * SetActivity. Any ActivityUnloading subscriber can veto a close by clearing Unload, which stops
 * the load or the window close and shows the top activity again. The shopping list is a separate
 * activity kept outside the stack, in the side panel, for the life of the window.
 */
using Cyvatix.Activities;
using Cyvatix.Activities.ShoppingList;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Gtk;

namespace Cyvatix.Main
{
	public partial class MainWindow : Gtk.Window, Cyvatix.Activities.IOwner
	{
		// Activities
		private List<string> mainActivities;
		/// <summary>
		/// Maps each activity name to its public parameterless constructor; only LoadPlugins fills
		/// it.
		/// </summary>
		private Dictionary<string, ConstructorInfo> plugins;
		private Dictionary<string, Gdk.Pixbuf> pluginIcons;
		/// <summary>
		/// The top entry is on screen; lower entries were covered by PushActivity and come back
		/// when the top is popped.
		/// </summary>
		private Stack<IActivity> activities;
		private Gtk.Widget currentView;
		// Activities combobox
		private Gtk.ListStore activityStore;
		/// <summary>
		/// Set while code changes the activity combobox, so its Changed handler does not treat that
		/// as a user choice.
		/// </summary>
		private bool ignoreComboBoxChanges;
		// Users combobox
		private Gtk.ListStore userStore;
		// ShoppingList
		private IActivity shoppingList;
		/// <summary>
		/// True means the panel is currently collapsed; ShowHideShoppingList reads the flag, then
		/// flips it.
		/// </summary>
		private bool shoppingListCollapsed;

		public MainWindow() : base(Gtk.WindowType.Toplevel)
		{
			activities = new Stack<IActivity>();
			currentView = null;
			ignoreComboBoxChanges = false;
			shoppingListCollapsed = false;

			// Order matters here. Build creates the widgets every later step uses, the plugin
			// table must exist before the shopping list and Home activity are created, and the
			// database is opened before users are listed.
			Build();
			LoadPlugins();
			
			Cyvatix.BusinessLogic.Settings.Instance.OpenSqliteDatabase("cyvatix.db3");

			// Attached before the user list is filled, so a selection made while filling it also
			// raises CurrentUserChanged.
			userCombobox.Changed +=  new EventHandler(userCombobox_Changed);
			activityCombobox.Changed += new EventHandler(activityCombobox_Changed);
			PopulateUserCombobox();

			// Throws KeyNotFoundException if no plugin registered the name "Shopping list".
			LoadShoppingList();

			// By default, it should be the Home activity
			HomeActivity();
		}

		// IOwner events
		public event EventHandler<Cyvatix.Activities.PersonEventArgs> CurrentUserChanged;
		public event EventHandler<Cyvatix.Activities.ActivityUnloadedArgs> ActivityUnloading;

		//Events
		protected virtual void OnHomeButtonClicked(object sender, System.EventArgs e)
		{
			HomeActivity();
		}

		// Implementation

		// Plugin loading
		private void LoadPlugins()
		{
			// A plugin assembly must carry AssemblyCyvatixPluginAttribute; each of its types
			// with CyvatixActivityAttribute is registered under that attribute's Name. Types
			// without a public parameterless constructor are stored with a null constructor.
			plugins = new Dictionary<string, ConstructorInfo>();
			mainActivities = new List<string>();
			pluginIcons = new Dictionary<string, Gdk.Pixbuf>();
			List<string> directories = new List<string>();
			// Only the folder of the running assembly is searched.
			directories.Add(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
			foreach (string dir in directories)
			{
				foreach (string file in Directory.GetFiles(dir, "*.dll"))
				{
					try
					{
						Assembly asm = Assembly.LoadFile(file);
						foreach (object assemblyAttribute in asm.GetCustomAttributes(false)) // CyvatixPlugin?
						{
							if (assemblyAttribute is AssemblyCyvatixPluginAttribute)
							{
								foreach (Type t in asm.GetTypes())
								{
									foreach (object typeAttribute in t.GetCustomAttributes(false))
									{
										if (typeAttribute is CyvatixActivityAttribute)
										{
											CyvatixActivityAttribute activityDefinition = (CyvatixActivityAttribute)typeAttribute;
											// A repeated name makes Add throw; the catch below
											// then skips the rest of that file but keeps the
											// entries already added.
											plugins.Add(activityDefinition.Name, t.GetConstructor(new Type[] {}));
											pluginIcons.Add(activityDefinition.Name, activityDefinition.GetIcon(asm));
											// Sub-activities can still be loaded by name but are
											// left out of the activity combobox list.
											if (!activityDefinition.IsSubActivity)
												mainActivities.Add(activityDefinition.Name);
										}
									}
								}
							}
						} // !CyvatixPlugin?
					}
					catch (Exception e)
					{
						Console.WriteLine("Exception while trying to look for plugins in: " + file + "\n\t" + e.Message);
					}
				}
			}
			// At least one main activity is needed to fill the activity combobox.
			if (mainActivities.Count == 0)
				throw new Exception("No main activities found!");
		}

		/// <summary>
		/// Returns the first CyvatixActivityAttribute name, or "Unknown" when the type has none.
		/// </summary>
		private string ActivityName(IActivity activity)
		{
			foreach (System.Object o in activity.GetType().GetCustomAttributes(false))
			{
				if (o is CyvatixActivityAttribute)
				{
					CyvatixActivityAttribute activityAttribute = (CyvatixActivityAttribute)o;
					return (activityAttribute.Name);
				}
			}
			return ("Unknown");
		}

		// Activity
		private void SetActivity()
		{
			// Detaches the old view without destroying it, since it may belong to an activity
			// still lower on the stack.
			if (currentView != null)
			{
				contentbox.Remove(currentView);
				currentView.Hide();
			}
			IActivity activity = activities.Peek(); // We should have verified that it exists before!
			currentView = activity.Widget;

			// Update combobox
			UpdateActivitiesComboBox();

			// This is the same widget just stored as currentView, so CloseActivity can tell
			// whether the closing activity is the one on screen.
			contentbox.Add(activity.Widget);
			activity.Widget.ShowAll();
		}

		private void InitializeActivity(string activity)
		{
			// Checked so an unknown name gives this message instead of a KeyNotFoundException.
			if (!HasActivity(activity))
				throw new Exception("Couldn't initialize activity: " + activity);

			// Only creates, registers and pushes the activity; nothing is shown until the caller
			// runs SetActivity.
			IActivity newActivity = (IActivity)plugins[activity].Invoke(new object[] {});
			newActivity.Register(this);
			// Add activity to our stack
			activities.Push(newActivity);
		}

		private bool HasActivity(string activity)
		{
			return (plugins.ContainsKey(activity));
		}

		private bool CloseActivity()
		{
			if (activities.Count == 0)
				throw new Exception("Can't close activity when there's is no activity to close!");

			// Subscribers receive the top activity and may set Unload to false; in that case
			// nothing is popped and false is returned.
			if (ActivityUnloading != null)
			{
				IActivity top = activities.Peek();
				Cyvatix.Activities.ActivityUnloadedArgs args = new Cyvatix.Activities.ActivityUnloadedArgs(top);
				ActivityUnloading(this, args);
				if (!args.Unload)
					return (false);
			}

			IActivity activity = activities.Pop();
			// Only the view on screen sits in the content box, and it is taken out before the
			// widget is destroyed.
			if (currentView != null && currentView == activity.Widget)
			{
				contentbox.Remove(currentView);
				currentView = null;
			}
			// Unregister runs while the activity's widget still exists; Destroy follows.
			activity.Unregister();
			activity.Widget.Destroy();
			return (true);
		}

		private void UpdateActivitiesComboBox()
		{
			IActivity current = activities.Peek();
			// Clearing and refilling the store and the SetActiveIter call all raise Changed; the
			// flag makes activityCombobox_Changed ignore them until it is reset below.
			ignoreComboBoxChanges = true;
			string currentName = ActivityName(current);

			// On the first call only, NewText's text cell is replaced by an icon cell reading
			// column 1 and a text cell reading column 0.
			if (activityStore == null)
			{
				activityStore = new Gtk.ListStore(typeof(string), typeof(Gdk.Pixbuf));
				activityCombobox.Model = activityStore;
				activityCombobox.Clear();

                CellRendererPixbuf iconCell = new CellRendererPixbuf();
                CellRendererText nameCell = new CellRendererText();
                activityCombobox.PackStart(iconCell, false);
                activityCombobox.PackStart(nameCell, true);

                activityCombobox.AddAttribute(iconCell, "pixbuf", 1);
                activityCombobox.AddAttribute(nameCell, "text", 0);
			}
			else
				activityStore.Clear();

			TreeIter? currentIter = null;
			foreach (string name in mainActivities)
			{
				TreeIter iter = activityStore.AppendValues(name, pluginIcons[name]);
				if (name == currentName)
					currentIter = iter;
			}

			// The current activity is not among the main activities, so it is appended as an extra
			// row. Example: main activities A and B with sub-activity C on top gives rows A, B, C,
			// with C selected and with an icon only if C registered one.
			if (!currentIter.HasValue)
			{
				Gdk.Pixbuf icon = null;
				// Add current activity to the list ;)
				if (pluginIcons.ContainsKey(currentName))
					icon = pluginIcons[currentName];
				currentIter = activityStore.AppendValues(currentName, icon);
			}

			activityCombobox.SetActiveIter(currentIter.Value);
			ignoreComboBoxChanges = false;

			activityCombobox.QueueResize();
		}

		// Events
		private void activityCombobox_Changed(object sender, EventArgs e)
		{
			// If selection didn't change through code
			if (!ignoreComboBoxChanges)
			{
				TreeIter iter;
				activityCombobox.GetActiveIter (out iter);
				// Column 0 holds the activity name, the same key that is used in plugins.
				string name = (string)activityCombobox.Model.GetValue (iter, 0);
				// On refusal, whether from an unknown name or a vetoed close, the combobox is
				// reset to whatever activity is now on top.
				if (!LoadActivity(name))
					UpdateActivitiesComboBox();
			}
		}

		private void userCombobox_Changed(object sender, EventArgs e)
		{
			// CurrentUser may be null here when no row is active.
			if (CurrentUserChanged != null)
				CurrentUserChanged(this, new Cyvatix.Activities.PersonEventArgs(CurrentUser));
		}

		// Hooked to MainWindow
		private void OnDeleteEvent(object sender, DeleteEventArgs a)
		{
			// Pops every activity. The first veto shows the refusing activity again and leaves the
			// stack as it stands.
			bool done = true;
			// Unload
			while (activities.Count != 0)
			{
				if (!CloseActivity())
				{
					// Display activity again
					SetActivity();
					done = false;
					break;
				}
			}
			if (done)
			{
				// The shopping list is not on the stack, so it is unregistered and destroyed here;
				// the settings object is then disposed before the main loop stops.
				shoppingList.Unregister();
				shoppingList.Widget.Destroy();
				Cyvatix.BusinessLogic.Settings.Instance.Dispose();
				Application.Quit();
			}
			// The window stays while a screen refuses to close; otherwise the program has quit.
			a.RetVal = true;
		}

        /// <summary>
        /// Forwards to the side panel. This needs the plugin registered as "Shopping list" to be a
        /// ShoppingListActivity, because the as-cast yields null for any other type.
        /// </summary>
        public void AddRecipe(Cyvatix.BusinessLogic.Recipe recipe, double servings)
        {
            (shoppingList as Cyvatix.Activities.ShoppingList.ShoppingListActivity).AddRecipe(recipe, servings);
        }

        public void UpdateUserList()
        {
            PopulateUserCombobox();
        }

		/// <summary>
		/// Column 0 holds the full name that the combobox shows, column 1 the Person. The chosen
		/// user stays chosen when the list is filled again.
		/// </summary>
		private void PopulateUserCombobox()
		{
			// Read before the store is cleared so the same user can be selected again after the
			// refill.
			Cyvatix.BusinessLogic.Person current = CurrentUser;
			if (userStore == null)
			{
				userStore = new Gtk.ListStore(typeof(string), typeof(Cyvatix.BusinessLogic.Person));
				userCombobox.Model = userStore;
			}
			else
				userStore.Clear();

			foreach (Cyvatix.BusinessLogic.Person person in Cyvatix.BusinessLogic.Person.ListUsers())
			{
				TreeIter iter = userStore.AppendValues(person.FullName, person);
				// Compared with ==. If the old user is no longer listed, no row is active and
				// CurrentUser returns null.
				if (person == current)
					userCombobox.SetActiveIter(iter);
			}
		}

		// IOwner members
		public IActivity PushActivity(string activity)
		{
			// Unlike LoadActivity, this keeps the existing stack and places the new activity on
			// top; an unknown name returns null.
			if (!HasActivity(activity))
				return (null);

			InitializeActivity(activity);
			SetActivity();
			return (activities.Peek());
		}

		public T PushActivity<T>() where T : class, new()
		{
			string name = null;
			// Uses the last CyvatixActivityAttribute on T. The cast throws if the type
			// registered under that name is not T.
			foreach (object o in typeof(T).GetCustomAttributes(false))
			{
				if (o is CyvatixActivityAttribute)
					name = ((CyvatixActivityAttribute)o).Name;
			}
			if (name == null)
				return (null);
			return ((T)PushActivity(name));
		}

		public bool LoadActivity(string activity)
		{
			if (!HasActivity(activity))
				return (false);

			// Unload all the activities
			while (activities.Count != 0)
			{
				if (!CloseActivity())
				{
					// Display activity again
					SetActivity();
					return (false);
				}
			}

			InitializeActivity(activity);
			SetActivity();
			return (true);
		}

		public bool PopActivity()
		{
			// A vetoed close returns false with nothing changed. Popping the last activity brings
			// up a fresh Home, so the content area never stays empty.
			if (CloseActivity())
			{
				if (activities.Count == 0)
					InitializeActivity("Home");
				SetActivity();
				return (true);
			}
			return (false);
		}

		public bool HomeActivity()
		{
			return (LoadActivity("Home"));
		}

		public Cyvatix.BusinessLogic.Person CurrentUser
		{
			get
			{
				TreeIter iter;
				// Returns null when no row is active, for example after the chosen user drops out
				// of the refreshed list.
				if (!userCombobox.GetActiveIter(out iter))
					return (null);
				return ((Cyvatix.BusinessLogic.Person)userCombobox.Model.GetValue(iter, 1));
			}
		}

		public Gtk.Window Window
		{
			get { return (this); }
		}

		// Shopping list
		private void LoadShoppingList()
		{
			// Created straight from its constructor rather than pushed on the stack, so loading
			// and popping activities never closes it.
			shoppingList = (IActivity)plugins["Shopping list"].Invoke(new object[] {});
			shoppingList.Register(this);
			ShoppingListBox.Add(shoppingList.Widget);
			shoppingList.Widget.Show();
			// The flag starts false, so this first call collapses the panel and sets the flag to
			// true.
			ShowHideShoppingList();
		}

		public void ToggleShoppingList(bool state)
		{
			// The flag is the state before the toggle: true expands the panel and false collapses
			// it.
			shoppingListCollapsed = state;
			ShowHideShoppingList();
		}

		protected virtual void OnBtnShowHideShoppingListClicked(object sender, System.EventArgs e)
		{
			ShowHideShoppingList();
		}

		private void ShowHideShoppingList()
		{
			// Removed first because the label is re-attached in a different cell, and a widget can
			// have only one parent.
			ShoppingListHandleTable.Remove(ShoppingListLabel);
			if (shoppingListCollapsed)
			{
				// Expanded layout: the label reads horizontally beside the arrow and the list is
				// shown.
				ShoppingListLabel.Angle = 0;
				ShoppingListHandleTable.Attach(ShoppingListLabel, 1, 2, 0, 1);
				ShoppingListBox.Show();
				ShoppingListArrow.ArrowType = Gtk.ArrowType.Down;
			}
			else
			{
				// Collapsed layout: the label is turned to run vertically under the arrow in the
				// narrow column, and the list is hidden.
				ShoppingListLabel.Angle = 270;
				ShoppingListHandleTable.Attach(ShoppingListLabel, 0, 1, 1, 2);
				ShoppingListBox.Hide();
				ShoppingListArrow.ArrowType = Gtk.ArrowType.Left;
			}
			shoppingListCollapsed = !shoppingListCollapsed;
		}
	}
}
