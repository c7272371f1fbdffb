/*
 * Lets the user pick people and a percentage eaten for each. The constructor fills the left list
 * from Person.ListUsers. The add and remove buttons copy entries into and out of the right list,
 * and GetUsers turns the right list into a person-to-percentage map. OK is enabled only while the
 * right list holds at least one entry, and the dialog serves as its own activity widget.
 */
using System;
using System.Collections.Generic;
using Cyvatix.BusinessLogic;
using Gtk;

namespace Cyvatix.Activities.Cookbook
{
	using Person = Cyvatix.BusinessLogic.Person;

	[CyvatixActivityAttribute ("Select users", true)]
	public partial class UserSelector : Gtk.Dialog, IActivity
	{

		//Model for users
		protected NodeStore userStorage = new NodeStore (typeof(PersonAdapter));
	
		//model for users with added food-item consumer
		protected NodeStore userSelectedStorage = new NodeStore (typeof(PersonAdapter));
		
		//reference for users		
		private Dictionary<Person, double> users;

		/// <summary>
		/// These static delegates are created once and shared by every instance; each one casts the
		/// node to PersonAdapter and writes one text value into the cell.
		/// </summary>
		private static NodeCellDataFunc selectedNameFunc = new NodeCellDataFunc (setSelectedNamelv);
		private static NodeCellDataFunc selectedPercentageFunc = new NodeCellDataFunc (setSelectedPercentagelv);
		private static NodeCellDataFunc allNameFunc = new NodeCellDataFunc (setAllNamelv);

		public UserSelector ()
		{
			this.Build ();
			nvUsers.NodeStore = userStorage;
			nvSelectedUsers.NodeStore = userSelectedStorage;
			nvUsers.AppendColumn ("Users", new CellRendererText (), allNameFunc);
			nvSelectedUsers.AppendColumn ("Selected users", new CellRendererText (), selectedNameFunc);
			nvSelectedUsers.AppendColumn ("Eaten (%)", new CellRendererText (), selectedPercentageFunc);
			foreach (Person person in Person.ListUsers ())
				userStorage.AddNode (new PersonAdapter (person));
			// The chosen list starts empty, so this call leaves OK disabled until a first person
			// is added.
			checkSelectedPeople ();
		}

		/// <summary>
		/// Each chosen person with the share entered for them.
		/// </summary>
		public Dictionary<Person, double> GetUsers ()
		{
			// A fresh map is built on each call. If one person was added twice, say at 20 and then
			// at 50, the indexer overwrites the value, and the entry enumerated last decides what
			// is kept.
			users = new Dictionary<Person, double> ();
			foreach (PersonAdapter node in userSelectedStorage)
				users [node.Person] = node.PercentageEaten;
			return users;
		}

		private void checkSelectedPeople ()
		{
			buttonOk.Sensitive = false;
			
			// MoveNext is true only when the store has at least one node, so this tests for an
			// empty store without counting.
			if (userSelectedStorage.GetEnumerator ().MoveNext ()) {
				buttonOk.Sensitive = true;
			}
		}

		protected virtual void OnAddUserClick (object sender, System.EventArgs e)
		{
			if (nvUsers.NodeSelection.SelectedNode != null) {
				PersonAdapter pnode = ((PersonAdapter)nvUsers.NodeSelection.SelectedNode);
				// Each click adds an entry of its own, with the share entered for it.
				userSelectedStorage.AddNode (new PersonAdapter (pnode.Person, sbPercentageEaten.Value));
				checkSelectedPeople ();
			}
		}

		protected virtual void OnBtnRemoveUserClicked (object sender, System.EventArgs e)
		{
			if (nvSelectedUsers.NodeSelection.SelectedNode != null) {
				// Only the highlighted row is removed; other entries for the same person stay in
				// the list.
				userSelectedStorage.RemoveNode ((PersonAdapter)nvSelectedUsers.NodeSelection.SelectedNode);
				checkSelectedPeople ();
			}
		}

		private static void setSelectedNamelv (TreeViewColumn tree_colum, CellRenderer cell, ITreeNode node)
		{
			PersonAdapter pnode = (PersonAdapter)node;
			CellRendererText text = (CellRendererText)cell;
			text.Text = pnode.Name;
		}

		private static void setAllNamelv (TreeViewColumn tree_colum, CellRenderer cell, ITreeNode node)
		{
			PersonAdapter pnode = (PersonAdapter)node;
			CellRendererText text = (CellRendererText)cell;
			text.Text = pnode.Name;
		}

		private static void setSelectedPercentagelv (TreeViewColumn tree_colum, CellRenderer cell, ITreeNode node)
		{
			PersonAdapter pnode = (PersonAdapter)node;
			CellRendererText text = (CellRendererText)cell;
			// This uses default double formatting, so 25 shows as "25", and a fractional value
			// uses the current culture's decimal separator.
			text.Text = pnode.PercentageEaten.ToString ();
		}


		#region IActivity implementation

		public void Register (IOwner owner)
		{
		}

		public void Unregister ()
		{
		}

		/// <summary>
		/// The widget for the activity.
		/// </summary>
		public Widget Widget {
			get {
				return this;
			}
		}

		#endregion
	
	}
}
