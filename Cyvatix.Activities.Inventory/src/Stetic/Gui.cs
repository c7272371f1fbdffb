namespace Stetic {
	internal class Gui {
		private static bool initialized;

		/// <summary>
		/// Only sets the flag on the first call; iconRenderer is not used.
		/// </summary>
		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
			}
		}
	}

	internal class IconLoader {
	
		// Loads an icon from the icon theme, generating
		// a placeholder icon if it is not found.
		public static Gdk.Pixbuf LoadIcon (Gtk.Widget widget, string name, Gtk.IconSize size, int sz)
		{
			Gdk.Pixbuf pix = widget.RenderIcon (name, size, null);
			if (pix != null)
				return pix;
			// If it was not found in the style, look in the default theme
			try {
				return Gtk.IconTheme.Default.LoadIcon (name, sz, 0);
			} catch (System.Exception) {
				// This name check ends the recursion: a failed missing-image lookup draws an icon
				// instead of calling itself again.
				if (name != "gtk-missing-image") {
					return LoadIcon (widget, "gtk-missing-image", size, sz);
				}
				// If the missing icon image is not found, generate it
				Gdk.Pixmap pmap = new Gdk.Pixmap (Gdk.Screen.Default.RootWindow, sz, sz);
				Gdk.GC gc = new Gdk.GC (pmap);
				gc.RgbFgColor = new Gdk.Color (255, 255, 255);
				pmap.DrawRectangle (gc, true, 0, 0, sz, sz);
				gc.RgbFgColor = new Gdk.Color (0, 0, 0);
				pmap.DrawRectangle (gc, false, 0, 0, sz - 1, sz - 1);
				
				gc.SetLineAttributes (3, Gdk.LineStyle.Solid, Gdk.CapStyle.Round, Gdk.JoinStyle.Round);
				gc.RgbFgColor = new Gdk.Color (255, 0, 0);
				// With sz 16, the red cross runs from 4,4 to 11,11 and from 11,4 to 4,11, inside a
				// black outline on white.
				pmap.DrawLine (gc, sz / 4, sz / 4, sz - 1 - sz / 4, sz - 1 - sz / 4);
				pmap.DrawLine (gc, sz - 1 - sz / 4, sz / 4, sz / 4, sz - 1 - sz / 4);
				
				return Gdk.Pixbuf.FromDrawable (pmap, pmap.Colormap, 0, 0, 0, 0, sz, sz);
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
