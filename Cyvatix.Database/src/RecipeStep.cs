/*
 * Mutable record of one recipe step: RecipeId ties it to a recipe and SortOrder gives its
 * position; nothing here keeps orders unique or Directions non-null.
 */
namespace Cyvatix.Database {
  public class RecipeStep {
    private long _recipeStepId;
    private long _recipeId;
    private string _directions;
    private long _sortOrder;

    public long RecipeStepId { get => _recipeStepId; set => _recipeStepId = value; }
    public long RecipeId { get => _recipeId; set => _recipeId = value; }
    public string Directions { get => _directions; set => _directions = value; }
    public long SortOrder { get => _sortOrder; set => _sortOrder = value; }
  }
}
