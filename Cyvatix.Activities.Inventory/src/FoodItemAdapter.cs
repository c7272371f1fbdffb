/*
 * Wraps a FoodItem as a list-only tree node whose properties supply the four column values of a
 * node view: description, quantity, expiry date and open state.
 */
using System;
using Gtk;
using Cyvatix.BusinessLogic;
namespace Cyvatix.Activities.Inventory
{
	[Gtk.TreeNode (ListOnly=true)]
	public class FoodItemAdapter : Gtk.TreeNode
	{
		/// <summary>
		/// The node columns, as the TreeNodeValue attributes below number them.
		/// </summary>
		public enum Columns
		{
			FoodTitle,
			Amount,
			ExpirationDate,
			Open
		}

		private FoodItem foodItem;
		public FoodItem FoodItem
		{
			get {return this.foodItem;}
			private set {this.foodItem = value;}
		}
		public FoodItemAdapter (FoodItem foodItem)
		{ 
			this.FoodItem = foodItem;
		}
		
		[Gtk.TreeNodeValue (Column=0)]
		public string Name
		{
			get {return this.FoodItem.Ingredient.LongDescription;}
		}
		[Gtk.TreeNodeValue (Column=1)]
		public string Quantity
		{
			// Two decimals are always shown in the current culture's format, so 12.5 renders as
			// 12.50 and 3 as 3.00.
			get {return this.FoodItem.Quantity.ToString ("0.00");}
		}
		[Gtk.TreeNodeValue (Column=2)]
		public DateTime ExpirationDate
		{
			// Unlike the other columns, this one returns a DateTime rather than text.
			get {return this.FoodItem.ExpirationDate;}
		}
		[Gtk.TreeNodeValue (Column=3)]
		public string IsOpen
		{
			get
			{
				if (this.FoodItem.IsOpen)
					return "Open";
				else
					return "Closed";
			}
		}
		
	}
}
