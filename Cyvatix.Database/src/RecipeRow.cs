/*
 * Recipe data row stored in table RecipeRows; nullable members read back as null from NULL
 * columns.
 */
namespace Cyvatix.Database {
	public class RecipeRow {
		public long RecipeRowId { get; set; }
		public string Title { get; set; }
		public double? AverageRating { get; set; }
		public int Difficulty { get; set; }
		public long? PreparationTime { get; set; }
		public long? PictureId { get; set; }
		public double Servings { get; set; }
	}
}
