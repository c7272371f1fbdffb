/*
 * Entry point that does nothing: Main returns at once.
 */
using Gtk;
using Cyvatix.Activities;

namespace Cyvatix.Activities
{
	class MainClass
	{
		public static void Main (string[] args)
		{
		}
	}
}
