/*
 * Data row stored by Repository in table NutritionDefinitions; NutritionDefinitionId is assigned
 * on insert.
 */
namespace Cyvatix.Database {
	public class NutritionDefinition {
		public long NutritionDefinitionId { get; set; }
		public string Unit { get; set; }
		public string TagName { get; set; }
		public string Description { get; set; }
		public int SortOrder { get; set; }
	}
}
