/*
 * Mutable record linking a RecipeId to a FoodDescriptionId with a double Quantity; the properties
 * are plain field wrappers and accept any value, including zero or negative quantities.
 */
namespace Cyvatix.Database {
  public class RecipeFoodMapping {
    private long _recipeFoodMappingId;
    private long _recipeId;
    private long _foodDescriptionId;
    private double _quantity;

    public long RecipeFoodMappingId { get => _recipeFoodMappingId; set => _recipeFoodMappingId = value; }
    public long RecipeId { get => _recipeId; set => _recipeId = value; }
    public long FoodDescriptionId { get => _foodDescriptionId; set => _foodDescriptionId = value; }
    public double Quantity { get => _quantity; set => _quantity = value; }
  }
}
