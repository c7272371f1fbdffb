/*
 * Data row Repository keeps in table FoodGroups, keyed by database-assigned FoodGroupId.
 */
namespace Cyvatix.Database {
	public class FoodGroup {
		public long FoodGroupId { get; set; }
		public string Description { get; set; }
	}
}
