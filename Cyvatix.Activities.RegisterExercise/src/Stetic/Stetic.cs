using System;
using System.Resources;
using Gtk;
using Gdk;

namespace Stetic
{
	internal class Gui
	{
		static bool initialized;

		/// <summary>
		/// Only sets a flag; every call after the first has no effect.
		/// </summary>
		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
			}
		}
	}
	

	/// <summary>
	/// This class has a utility method to load icons.
	/// </summary>
	internal class IconLoader
	{
		// Loads an icon from the stock icons of the widget. If not available there,
		// it loads the icon from the default theme.
		// If it is not available there either, it returns the 'missing image' stock icon,
		// which is included in Gtk itself.

		public static Pixbuf LoadIcon (Widget widget, string name, Gtk.IconSize size, int sz)
		{
			// The widget's stock icons are tried first, at the requested Gtk.IconSize.
			Pixbuf ip = widget.RenderIcon (name, size, null);
			if (ip != null) return ip;

			try {
				// Try the default icon theme
				return Gtk.IconTheme.Default.LoadIcon (name, sz, 0);
			} catch (Exception)
			{
				// The name check stops the recursion: if the missing-image icon cannot be loaded
				// either, a replacement is drawn below instead of retrying.
				if (name != "gtk-missing-image")
					return LoadIcon (widget, "gtk-missing-image", size, sz);
				// Everything failed, it means that we tried to load the missing icon image and failed
				// Create a dummy icon
				Pixmap pm = new Pixmap (Gdk.Screen.Default.RootWindow, sz, sz);
				// The drawn icon is a white square with a black outline and a red cross. For sz 16
				// the lines run from (4,4) to (11,11) and from (11,4) to (4,11).
				Gdk.GC gc = new Gdk.GC (pm); 
				gc.RgbFgColor = new Color (255, 255, 255);
				pm.DrawRectangle (gc, true, 0, 0, sz, sz);
				gc.RgbFgColor = new Color (0, 0, 0);
				// The outline uses sz - 1 so it stays inside the sz by sz pixmap.
				pm.DrawRectangle (gc, false, 0, 0, sz - 1, sz - 1);
				gc.SetLineAttributes (3, LineStyle.Solid, CapStyle.Round, JoinStyle.Round);
				gc.RgbFgColor = new Color (255, 0, 0);
				pm.DrawLine (gc, sz/4, sz/4, (sz-1) - sz/4, (sz-1) - sz/4);
				pm.DrawLine (gc, (sz-1) - sz/4, sz/4, sz/4, (sz-1) - sz/4);
				return Pixbuf.FromDrawable (pm, pm.Colormap, 0, 0, 0, 0, sz, sz);
			}
		}
	}
}

namespace Stetic
{
	/// <summary>
	/// This class has some utility methods to work with action groups
	/// </summary>
	internal class ActionGroups
	{
		/// <summary>
		/// Looks the group up by the type's full name.
		/// </summary>
		public static Gtk.ActionGroup GetActionGroup (Type type)
		{
			return GetActionGroup (type.FullName);
		}

		public static Gtk.ActionGroup GetActionGroup (string name)
		{
			return null;
		}	
	}
}
