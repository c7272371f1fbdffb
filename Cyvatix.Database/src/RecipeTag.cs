/*
 * Data row stored in table RecipeTags, carrying a RecipeRowId and title.
 */
namespace Cyvatix.Database {
	public class RecipeTag {
		public long RecipeTagId { get; set; }
		public long RecipeRowId { get; set; }
		public string Title { get; set; }
	}
}
