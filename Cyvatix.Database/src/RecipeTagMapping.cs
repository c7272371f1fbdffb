/*
 * Mutable join record pairing a RecipeId with a RecipeTagId; this class does not stop the same
 * pair from being stored twice.
 */
namespace Cyvatix.Database {
  public class RecipeTagMapping {
    private long _recipeTagMappingId;
    private long _recipeId;
    private long _recipeTagId;

    public long RecipeTagMappingId { get => _recipeTagMappingId; set => _recipeTagMappingId = value; }
    public long RecipeId { get => _recipeId; set => _recipeId = value; }
    public long RecipeTagId { get => _recipeTagId; set => _recipeTagId = value; }
  }
}
