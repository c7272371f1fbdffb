/*
 * Mutable record of one stored food item whose properties pass values straight to their backing
 * fields, with no validation and no defaults beyond each type's own.
 */
using System;

namespace Cyvatix.Database {
  public class FoodItemRow {
    private long _foodItemRowId;
    private long _foodDescriptionId;
    private double _quantity;
    private DateTime _expirationDate;
    /// <summary>
    /// Nullable, so an item with no consumption recorded keeps both ConsumedDate and ConsumedBy as
    /// null; nothing in the class keeps these two fields in step.
    /// </summary>
    private DateTime? _consumedDate;
    private long? _consumedBy;
    private bool _isOpen;
    private DateTime _registeredDate;

    public long FoodItemRowId { get => _foodItemRowId; set => _foodItemRowId = value; }
    public long FoodDescriptionId { get => _foodDescriptionId; set => _foodDescriptionId = value; }
    public double Quantity { get => _quantity; set => _quantity = value; }
    public DateTime ExpirationDate { get => _expirationDate; set => _expirationDate = value; }
    public DateTime? ConsumedDate { get => _consumedDate; set => _consumedDate = value; }
    public long? ConsumedBy { get => _consumedBy; set => _consumedBy = value; }
    public bool IsOpen { get => _isOpen; set => _isOpen = value; }
    public DateTime RegisteredDate { get => _registeredDate; set => _registeredDate = value; }
  }
}
