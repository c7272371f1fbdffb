using Gtk;
using Cyvatix.BusinessLogic;
using Ingredient=Cyvatix.BusinessLogic.Ingredient;
namespace Cyvatix.Activities.Inventory
{
	[CyvatixActivity("ConsumeFoodItem", true)]
	[System.ComponentModel.ToolboxItem (true)]
	public partial class ConsumeFoodItem : Gtk.Dialog
	{
		/// <summary>
		/// Asks how many grams of foodItem to consume; a null person is shown as anonymous.
		/// </summary>
		public ConsumeFoodItem (Cyvatix.BusinessLogic.FoodItem foodItem, Cyvatix.BusinessLogic.Person person)
		{
			this.Build ();
			if (person != null)
			{
				// FullName is escaped, so a name with & or < shows as typed.
				this.lbUser.Markup = "\t<b>"+GLib.Markup.EscapeText(person.FullName)+"</b>";
			}
			else
			{
				this.lbUser.Markup = "\t<b>Anomymos</b>";
			}
			
			// The starting value is 50 grams, or the whole quantity when less than 50 is left.
			if (foodItem.Quantity < 50)
				this.spingram.Value = foodItem.Quantity;
			else
				this.spingram.Value = 50;
			
			// Replacing the adjustment bounds the entry to 1..Quantity grams with steps of 50; the
			// page size is 0, so the whole quantity can be chosen.
			this.spingram.Adjustment = new Adjustment (this.spingram.Value,1,foodItem.Quantity,50,50,0);
		
		}
		
		/// <summary>
		/// Grams chosen, read after the dialog returns; Cancel leaves it at whatever was last
		/// shown.
		/// </summary>
		public double Quantity
		{
			get{return this.spingram.Value;}
		}
	}
}
