/*
 * Builds the widget tree, then fills the exercise list from a two-column string store holding two
 * fixed rows.
 */
using System;
using Gtk;

namespace Cyvatix.Activities {
	[System.ComponentModel.ToolboxItem(true)]
	public partial class UserViewer : Gtk.Bin {
		private Gtk.TreeStore exerciseStore;
		public UserViewer ()
		{
			this.Build();
			TestView();
		}
		
		private void TestView()
		{
			// Column 0 holds the activity and column 1 the duration; AppendColumn binds each
			// renderer's text to those indexes.
			exerciseStore = new Gtk.TreeStore(new System.Type[]
			   { typeof(string), typeof(string) });
			tvExercises.Model = exerciseStore;
			tvExercises.AppendColumn("Sports activity", new Gtk.CellRendererText(), "text", 0);
			tvExercises.AppendColumn("Duration", new Gtk.CellRendererText(), "text", 1);
			exerciseStore.AppendValues("Swimming", "90 minutes");
			exerciseStore.AppendValues("Eating hotdogs", "120 minutes");
		}
	}
}
