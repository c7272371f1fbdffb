/*
 * Wraps a FoodItem as a list-only Gtk tree node, showing its ingredient description, quantity and
 * expiration date as columns 0, 1 and 2.
 */
using System;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.FoodRegistration {
  [Gtk.TreeNode (ListOnly = true)]
  public class FoodItemAdapter : Gtk.TreeNode {
    FoodItem foodItem;
    public FoodItem FoodItem {
      get => foodItem;
      private set => foodItem = value;
    }

    public FoodItemAdapter (FoodItem foodItem) {
      FoodItem = foodItem;
    }

    [Gtk.TreeNodeValue (Column = 0)]
    public String Name {
      get {
        return FoodItem.Ingredient.LongDescription;
      }
    }

    [Gtk.TreeNodeValue (Column = 1)]
    public double Quantity {
      get {
        return FoodItem.Quantity;
      }
    }

    [Gtk.TreeNodeValue (Column = 2)]
    public DateTime ExpirationDate {
      get {
        return FoodItem.ExpirationDate;
      }
    }

    /// <summary>
    /// Raises the node's Changed notification so a view can redraw after the wrapped FoodItem is
    /// modified; the getters only read the item.
    /// </summary>
    public void ReportChange () {
      OnChanged ();
    }
  }
}
