/*
 * Mutable record pairing a FoodDescriptionId with a NutritionDefinitionId and a double Value; the
 * properties only wrap their fields, so nothing here makes that pair unique.
 */
namespace Cyvatix.Database {
  public class NutritionalValue {
    private long _nutritionalValueId;
    private long _foodDescriptionId;
    private long _nutritionDefinitionId;
    private double _value;

    public long NutritionalValueId { get => _nutritionalValueId; set => _nutritionalValueId = value; }
    public long FoodDescriptionId { get => _foodDescriptionId; set => _foodDescriptionId = value; }
    public long NutritionDefinitionId { get => _nutritionDefinitionId; set => _nutritionDefinitionId = value; }
    public double Value { get => _value; set => _value = value; }
  }
}
