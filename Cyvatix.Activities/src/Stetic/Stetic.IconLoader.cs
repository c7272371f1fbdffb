/*
 * Gets an icon by name for a widget. It tries the widget's stock icons first, then the default
 * icon theme at sz pixels, then the gtk-missing-image icon, and finally draws its own.
 */
using System;

namespace Stetic {
	internal class IconLoader
	{
		
		
		public IconLoader()
		{
		}
		
		public static Gdk.Pixbuf LoadIcon (Gtk.Widget widget, string name, Gtk.IconSize size, int sz)
		{
			Gdk.Pixbuf image = widget.RenderIcon (name, size, null);
			if (image != null)
				return image;

			try {
				return Gtk.IconTheme.Default.LoadIcon (name, sz, 0);
			} catch {
				// Try to show a "broken image" icon
				if (name != "gtk-missing-image")
					return LoadIcon (widget, "gtk-missing-image", size, sz);
				
				// Draw a dummy icon
				Gdk.Pixmap pm = new Gdk.Pixmap (Gdk.Screen.Default.RootWindow, sz, sz);
				// Reached only when gtk-missing-image itself failed, so the recursion ends here.
				Gdk.GC gc = new Gdk.GC (pm);
				gc.RgbFgColor = new Gdk.Color (255, 255, 255);
				pm.DrawRectangle (gc, true, 0, 0, sz, sz);
				gc.RgbFgColor = new Gdk.Color (0, 0, 0);
				pm.DrawRectangle (gc, false, 0, 0, sz - 1, sz - 1);
				gc.SetLineAttributes (3, Gdk.LineStyle.Solid, Gdk.CapStyle.Round, Gdk.JoinStyle.Round);
				gc.RgbFgColor = new Gdk.Color (255, 0, 0);
				// The two lines form a red X. With sz = 16, one line runs from (4,4) to (11,11)
				// and the other from (11,4) to (4,11).
				pm.DrawLine (gc, sz / 4, sz / 4, sz - 1 - sz / 4, sz - 1 - sz / 4);
				pm.DrawLine (gc, sz - 1 - sz / 4, sz / 4, sz / 4, sz - 1 - sz / 4);
				return Gdk.Pixbuf.FromDrawable (pm, pm.Colormap, 0, 0, 0, 0, sz, sz);
			}
		}
	}
}
