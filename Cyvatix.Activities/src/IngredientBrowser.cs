/*
 * After Build creates the widgets, TestView gives tvIngredients a one-column string TreeStore,
 * binds a text renderer to column 0, and appends five sample top-level rows.
 */
using Gtk;
using Mono.Unix;

namespace Cyvatix.Activities
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class IngredientBrowser : Gtk.Bin
	{
		private TreeStore ingredientStore;
		public IngredientBrowser()
		{
			this.Build();
			this.TestView();
		}

		private void TestView()
		{
			ingredientStore = new TreeStore(typeof(string));
			tvIngredients.Model = ingredientStore;
			tvIngredients.AppendColumn("Ingredients", new CellRendererText(), "text", 0);

			ingredientStore.AppendValues("Carrots");
			ingredientStore.AppendValues("Chopped tomatos");
			ingredientStore.AppendValues("Liver paste");
			ingredientStore.AppendValues("Pork loin");
			ingredientStore.AppendValues("Skimmed milk");
		}
	}
}
