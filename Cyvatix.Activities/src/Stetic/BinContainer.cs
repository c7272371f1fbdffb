namespace Stetic
{
	/// <summary>
	/// A designer-built Gtk.Bin does not size or place its one child by itself; this does it for
	/// the bin it is attached to, and hands a UI manager's accelerators to the window the child
	/// ends up in. Shared by every GUI assembly.
	/// </summary>
	internal class BinContainer
	{
		private Gtk.Widget child;
		private Gtk.UIManager uiManager;

		public static BinContainer Attach (Gtk.Bin bin)
		{
			BinContainer container = new BinContainer ();
			bin.SizeRequested += container.OnSizeRequested;
			bin.SizeAllocated += container.OnSizeAllocated;
			bin.Added += container.OnAdded;
			return container;
		}

		public void SetUiManager (Gtk.UIManager uiManager)
		{
			this.uiManager = uiManager;
			child.Realized += OnRealized;
		}

		private void OnSizeRequested (object sender, Gtk.SizeRequestedArgs args)
		{
			if (child != null)
				args.Requisition = child.SizeRequest ();
		}

		private void OnSizeAllocated (object sender, Gtk.SizeAllocatedArgs args)
		{
			if (child != null)
				child.Allocation = args.Allocation;
		}

		private void OnAdded (object sender, Gtk.AddedArgs args)
		{
			child = args.Widget;
		}

		private void OnRealized (object sender, System.EventArgs args)
		{
			Gtk.Window window = child.Toplevel as Gtk.Window;
			if (uiManager != null && window != null) {
				window.AddAccelGroup (uiManager.AccelGroup);
				uiManager = null;
			}
		}
	}
}
