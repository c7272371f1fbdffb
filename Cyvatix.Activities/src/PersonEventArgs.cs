namespace Cyvatix.Activities
{
	using System;
	using Cyvatix.BusinessLogic;
	
	/// <summary>
	/// Person-specific event args.
	/// </summary>
	public class PersonEventArgs : EventArgs
	{
		/// <value>
		/// Originating Person.
		/// </value>
		public Person Person{ get; private set; }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PersonEventArgs"/> class.
		/// </summary>
		/// <param name='person'>
		/// Person.
		/// </param>
		public PersonEventArgs(Person person)
		{
			// Stored as given; a null person is not rejected here.
			Person = person;
		}
	}
}
