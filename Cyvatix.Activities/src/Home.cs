/*
 * Top-level menu activity. Build creates the buttons, the constructor wires each one to push a
 * named activity onto the owner, and Register and Unregister set and clear that owner. The
 * handlers read the owner field only when clicked, so Register must run before any click.
 */
using Gtk;

namespace Cyvatix.Activities
{
	[System.ComponentModel.ToolboxItem(true)]
	[CyvatixActivity("Home")]
	public partial class Home : Gtk.Bin, IActivity
	{
		private IOwner owner;

		public Home()
		{
			this.Build();
			// Each button opens the screen its label names; Add meal opens the Cookbook, where a
			// recipe is eaten.
			btRegisterGrocery.Clicked += delegate { owner.PushActivity("Food registration"); };
			btCookbook.Clicked += delegate { owner.PushActivity("Cookbook"); };
			btInventory.Clicked += delegate { owner.PushActivity("Inventory"); };
			btAddRecipe.Clicked += delegate { owner.PushActivity("Create recipe"); };
			btIngredients.Clicked += delegate { owner.PushActivity("Ingredients"); };
			btAdministration.Clicked += delegate { owner.PushActivity("User administration"); };
			btUserProfile.Clicked += delegate { owner.PushActivity("User profile"); };
			btAddMeal.Clicked += delegate { owner.PushActivity("Cookbook"); };
		}

		public void Register(IOwner owner)
		{
			this.owner = owner;
		}

		public void Unregister()
		{
			owner = null;
		}

		public Widget Widget
		{
			// The Bin is its own widget, so it returns itself.
			get { return this; }
		}
	}
}
