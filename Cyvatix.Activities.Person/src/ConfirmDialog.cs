/*
 * Wraps a Gtk dialog showing a caller's title and message. Build must run first, because the
 * message is written into label1, which Build creates.
 */
using Gtk;

namespace Cyvatix.Activities.Person
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class ConfirmDialog : Gtk.Dialog
	{
		public ConfirmDialog (string title, string content)
		{
			this.Build ();
			this.Content = content;
			this.DialogTitle = title;

		}
		
		private string Content {
			get {
				return this.label1.Text;
			}
			set {
				this.label1.Text = value;
			}
		}

		private string DialogTitle {
			set {
				this.Title = value;
			}
		}
	}
}
