/*
 * Data row that Repository stores in table BarCodeRows; Add fills BarCodeRowId with the
 * database-assigned id.
 */
using System;

namespace Cyvatix.Database {
	public class BarCodeRow {		
		public long BarCodeRowId { get; set; }
		public string Identifier { get; set; }
		public long FoodDescriptionId { get; set; }
		public int Type { get; set; }
		public string ProductName { get; set; }
		public double? Quantity { get; set; }
	}	
}
