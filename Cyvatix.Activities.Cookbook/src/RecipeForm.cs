using System;
using System.Collections.Generic;
using Gtk;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Cookbook
{
	/// <summary>
	/// The recipe form that RecipeCreater and RecipeEditor share, widget for widget. The meal type
	/// is stored as one of the recipe's categories, named as the Meal it is.
	/// </summary>
	internal static class RecipeForm
	{
		/// <summary>
		/// In the order of the meal type combo box.
		/// </summary>
		internal static readonly Meal[] MealTypes = { Meal.Breakfast, Meal.Lunch, Meal.Dinner, Meal.Other };

		internal static bool IsMealType (string category)
		{
			return Array.IndexOf (MealTypes, ParseMeal (category)) >= 0;
		}

		internal static Meal ParseMeal (string category)
		{
			return Enum.IsDefined (typeof (Meal), category) ? (Meal)Enum.Parse (typeof (Meal), category) : Meal.None;
		}

		internal static string MealType (Recipe recipe)
		{
			foreach (string category in recipe.Categories)
				if (IsMealType (category))
					return category;
			return string.Empty;
		}

		/// <summary>
		/// Writes the form into the recipe: categories are separated by commas and every line of the
		/// directions is a step. The picture is kept when none was chosen.
		/// </summary>
		internal static void Read (Recipe recipe, Entry entTitle, Entry entCategories, ComboBox cbxMealtype,
		                           TextView tvDirections, ComboBox cbxDifficulty, SpinButton sbDays, SpinButton sbHours,
		                           SpinButton sbMinutes, SpinButton sbMultiplier, NodeStore ingredientStorage, byte[] picture)
		{
			recipe.Title = entTitle.Text;

			List<string> categories = new List<string> ();
			foreach (string category in entCategories.Text.Split (','))
				if (category.Trim () != string.Empty && !categories.Contains (category.Trim ()))
					categories.Add (category.Trim ());
			string mealType = MealTypes [cbxMealtype.Active].ToString ();
			if (!categories.Contains (mealType))
				categories.Add (mealType);
			recipe.Categories = categories;

			recipe.Directions = new List<string> (tvDirections.Buffer.Text.Split (new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
			recipe.Difficulty = (Difficulty)cbxDifficulty.Active;
			recipe.PreparationTime = new TimeSpan (sbDays.ValueAsInt, sbHours.ValueAsInt, sbMinutes.ValueAsInt, 0);
			recipe.Servings = sbMultiplier.Value;

			Dictionary<Ingredient, double> ingredients = new Dictionary<Ingredient, double> ();
			foreach (IngredientAdapter node in ingredientStorage)
				ingredients [node.Ingredient] = node.Quantity;
			recipe.Ingredients = ingredients;

			if (picture != null)
				recipe.Picture = picture;
		}
	}
}
