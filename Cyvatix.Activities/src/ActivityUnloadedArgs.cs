namespace Cyvatix.Activities
{
	using System;
	
	/// <summary>
	/// State-management for ActivityUnloading events.
	/// Allows activity unloading events to stop the activity from loading.
	/// </summary>
	public class ActivityUnloadedArgs : EventArgs
	{
		/// <value>
		/// Should we unload the activity?
		/// </value>
		/// <remarks>When set to false, cancels the process of loading the requested activity.</remarks>
		public bool Unload{ get; set; }
		
		/// <value>
		/// Originating Activity
		/// </value>
		public IActivity Activity{ get; private set; }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ActivityUnloadedArgs"/> class.
		/// </summary>
		/// <param name='activity'>
		/// Activity.
		/// </param>
		public ActivityUnloadedArgs(IActivity activity)
		{
			// Defaults to true so unloading proceeds unless a handler explicitly sets it to false.
			Unload = true;
			Activity = activity;
		}
		
	}
}
