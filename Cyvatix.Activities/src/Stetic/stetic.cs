/*
 * Initialize only sets a one-time flag and ignores its widget argument; the by-type action-group
 * lookup defers to the by-name one, which always returns null.
 */
namespace Stetic {
	internal class Gui {
		static bool initialized;
		
		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
			}
		}
	}
	
	internal class ActionGroups {
		public static Gtk.ActionGroup GetActionGroup (System.Type type)
		{
			return GetActionGroup (type.FullName);
		}
		
		public static Gtk.ActionGroup GetActionGroup (string name)
		{
			return null;
		}
	}
}
