namespace Cyvatix.Activities.Cookbook
{
	using System;
	using Cyvatix.BusinessLogic;

	/// <summary>
	/// Recipe-specific event args.
	/// </summary>
	public class RecipeEventArgs : EventArgs
	{
		/// <value>
		/// Originating Recipe.
		/// </value>
		public Recipe Recipe{ get; private set; }

		public RecipeEventArgs(Recipe recipe)
		{
			Recipe = recipe;
		}
	}
}
