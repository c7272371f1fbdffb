/*
 * Data row for one food, stored by Repository in table FoodDescriptions, with descriptive text,
 * optional shelf-life values and optional nutrient amounts.
 */
namespace Cyvatix.Database {
	public class FoodDescription {
		public long FoodDescriptionId { get; set; }
		/// <summary>
		/// Nullable, so a NULL column reads back as null through Repository.Query.
		/// </summary>
		public long? FoodGroupId { get; set; }
		public string LongDescription { get; set; }
		public string ShortDescription { get; set; }
		public string CommercialName { get; set; }
		public string Manufacturer { get; set; }
		// Guarantee:
		public long? ShelfLife { get; set; }
		// Instructions:
		public long? ExpirationAfterOpening { get; set; }

		// Nutrient values
		public double? Protein { get; set; }
		public double? Carbohydrates { get; set; }
		public double? Fat { get; set; }
	}
}
