/*
 * Contract an activity uses to reach its host: the current user and its change event, an activity
 * stack driven by name or type, the unloading event and the main window.
 */
using System;
using Cyvatix.BusinessLogic;
namespace Cyvatix.Activities
{
	public interface IOwner
    {
		event EventHandler<PersonEventArgs> CurrentUserChanged;
		event EventHandler<ActivityUnloadedArgs> ActivityUnloading;
		
		Person CurrentUser { get; }
		IActivity PushActivity(string activity);
		T PushActivity<T>() where T:class, new();
        bool PopActivity();
        bool LoadActivity(string activity);
		void ToggleShoppingList(bool state);
		bool HomeActivity();
		
		Gtk.Window Window { get; }
		void UpdateUserList();
		
		void AddRecipe(Recipe recipe, double servings);
    }
}
