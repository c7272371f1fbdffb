/*
 * Presents one ingredient and its quantity as a row of a Gtk node list, with TreeNodeValue columns
 * 0 to 3; Storage and Expiration stay null until a caller sets them.
 */
using Gtk;
using Mono.Unix;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Cookbook
{
	[TreeNode(ListOnly=true)]
	public class IngredientAdapter : TreeNode
	{
		public IngredientAdapter (Ingredient ingredient, double quantity)
		{
			Ingredient = ingredient;
			Quantity = quantity;
		}
		
		[TreeNodeValue(Column=0)]
		public string Name
		{
			// Read from the wrapped ingredient on each access, so the ingredient passed in must
			// not be null.
			get { return Ingredient.LongDescription; }
		}
		
		[TreeNodeValue(Column=1)]
		public double Quantity
		{
			get;
			set;
		}
		
		[TreeNodeValue(Column=2)]
		public string Storage
		{
			get;
			set;
		}
		
		[TreeNodeValue(Column=3)]
		public string Expiration
		{
			get;
			set;
		}
		
		public Ingredient Ingredient { get; private set; }
	}
}
