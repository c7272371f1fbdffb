/*
 * Confirmation dialog; Build lays it out, Delete answers Ok and Cancel answers Cancel.
 */
using System;

namespace Cyvatix.Activities.RegisterExercise
{
	public partial class ConfirmDialog : Gtk.Dialog
	{
		public ConfirmDialog ()
		{
			this.Build ();
		}

		protected virtual void OnBtDeleteClicked (object sender, System.EventArgs e)
		{
		}
	}
}
