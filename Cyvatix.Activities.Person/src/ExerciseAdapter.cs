using System;
using Gtk;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Person
{
	/// <summary>
	/// An exercise in the profile's list: the sport's name in column 0; the duration and the date
	/// are formatted by the view.
	/// </summary>
	[TreeNode (ListOnly = true)]
	public class ExerciseAdapter : TreeNode
	{
		public ExerciseAdapter (Exercise exercise)
		{
			Exercise = exercise;
		}

		/// <summary>
		/// Empty when the sport no longer exists.
		/// </summary>
		[TreeNodeValue (Column = 0)]
		public string Name {
			get { return Exercise.Activity == null ? string.Empty : Exercise.Activity.Name; }
		}

		public TimeSpan Duration {
			get { return Exercise.Duration; }
		}

		public DateTime PerformedDate {
			get { return Exercise.PerformedDate; }
		}

		public Exercise Exercise { get; private set; }
	}
}
