using Gtk;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Cookbook
{
	using Person = Cyvatix.BusinessLogic.Person;

	/// <summary>
	/// Adapter for a person with percentage eaten attribute.
	/// </summary>
	[TreeNode (ListOnly = true)]
	public class PersonAdapter : TreeNode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyvatix.Activities.Cookbook.PersonAdapter"/> class.
		/// </summary>
		/// <param name='person'>
		/// PersonNode.
		/// </param>
		public PersonAdapter (Person person, double percentageEaten)
		{
			Person = person;
			PercentageEaten = percentageEaten;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Cyvatix.Activities.Cookbook.PersonAdapter"/> class.
		/// </summary>
		public PersonAdapter (Person person)
		{
			// PercentageEaten keeps its default of zero until a value is assigned, which
			// OnAddUserClick does when the node is moved to the selected list.
			Person = person;
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		[TreeNodeValue (Column = 0)]
		public string Name {
			get {
				// Person is never checked for null here, so a node built with a null person throws
				// when the view reads this column.
				return Person.FullName;
			}
		}
		
		/// <summary>
		/// Gets the name of the user.
		/// </summary>
		/// <value>
		/// The name of the user.
		/// </value>
		[TreeNodeValue (Column = 2)]
		public string UserName {
			get {
				return Person.UserName;
			}
		}
		
		/// <summary>
		/// How much the person has eaten.
		/// </summary>
		/// <value>
		/// The percentage eaten.
		/// </value>
		[TreeNodeValue (Column = 1)]
		public double PercentageEaten { get; set; }
		
		/// <summary>
		/// The setter is private, so the person is fixed at construction; only the percentage can
		/// change afterwards.
		/// </summary>
		public Person Person {get;private set;}
	}
}
