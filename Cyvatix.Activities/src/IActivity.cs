using Gtk;

namespace Cyvatix.Activities
{
	/// <summary>
	/// Contract every plug-in screen implements; Register runs before the widget is shown and
	/// Unregister must leave nothing behind so a second Register starts fresh.
	/// </summary>
	public interface IActivity
	{
		/// <summary>
		/// Register the activity with the main window. This is where you should initialize the activity and
		/// do any initial data loading if needed.
		/// </summary>
		/// <param name="owner">Reference to the owner of the activity.</param>
		void Register(IOwner owner);
				
		/// <summary>
		/// Unregister the activity. This is where you should unregister event handlers, close files, dispose
		/// widgets and do a general cleanup on Activtiy exit.
		/// </summary>
		/// <remarks>The activity, once unregistered, should be completely unloaded from memory. If the activity
		/// is registered again, it should restart as if out of the box.</remarks>
		void Unregister();
				
		/// <summary>
		/// The main activity widget.
		/// </summary>
		/// <value>The activity widget.</value>
		/// <remarks>This widget is added to the main window and displayed when the activity is loaded.</remarks>
		Widget Widget{ get; }
	}
}
