using Gtk;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Administration
{
	/// <summary>
	/// A user in the administration list: the full name in column 0, the user name in column 1.
	/// </summary>
	[TreeNode (ListOnly = true)]
	public class PersonAdapter : TreeNode
	{
		public PersonAdapter (Person person)
		{
			Person = person;
		}

		[TreeNodeValue (Column = 0)]
		public string Name {
			get { return Person.FullName; }
		}

		[TreeNodeValue (Column = 1)]
		public string UserName {
			get { return Person.UserName; }
		}

		public Person Person { get; private set; }
	}
}
