/*
 * Mutable shopping-list entry for a user and a food description with a double Quantity; every
 * value is stored without checks.
 */
namespace Cyvatix.Database {
  public class ShoppingListItemRow {
    private long _shoppingListItemRowId;
    /// <summary>
    /// Nullable, so an entry need not reference a recipe row; it stays null unless it is set.
    /// </summary>
    private long? _recipeRowId;
    private long _foodDescriptionId;
    private long _userId;
    private double _quantity;

    public long ShoppingListItemRowId { get => _shoppingListItemRowId; set => _shoppingListItemRowId = value; }
    public long? RecipeRowId { get => _recipeRowId; set => _recipeRowId = value; }
    public long FoodDescriptionId { get => _foodDescriptionId; set => _foodDescriptionId = value; }
    public long UserId { get => _userId; set => _userId = value; }
    public double Quantity { get => _quantity; set => _quantity = value; }
  }
}
