using Gtk;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Cookbook
{
	/// <summary>
	/// A recipe in the cookbook's list, or the unsaved "No recipes found" placeholder.
	/// </summary>
	[TreeNode(ListOnly=true)]
	public class RecipeAdapter : TreeNode
	{
		public RecipeAdapter (Recipe recipe)
		{
			Recipe = recipe;
		}

		[TreeNodeValue(Column=0)]
		public string Title
		{
			get { return Recipe.Title; }
		}

		/// <summary>
		/// The recipe's meal category, empty when it has none.
		/// </summary>
		[TreeNodeValue(Column=1)]
		public string Type
		{
			get { return RecipeForm.MealType (Recipe); }
		}

		[TreeNodeValue(Column=2)]
		public double Rating
		{
			get { return Recipe.AverageRating; }
		}

		public Recipe Recipe { get; private set; }
	}
}
