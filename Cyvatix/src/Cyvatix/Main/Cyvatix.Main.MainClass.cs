/*
 * Starts GTK, shows the main window and runs the event loop.
 */
namespace Cyvatix.Main
{
	internal class MainClass
	{
		public static void Main (string[] args)
		{
			Gtk.Application.Init ();
			MainWindow win = new MainWindow ();
			win.Show ();
			Gtk.Application.Run ();
		}
	}
}
