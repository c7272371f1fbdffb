/*
 * Wraps one stored food quantity's database row and tracks unsaved changes in a modified flag.
 * Ingredient and consuming person are loaded lazily from the row's ids. Save stores them first,
 * copies their ids into the row, then adds or updates it through Settings.Repo. Consuming part of
 * an item splits off a new item that is marked consumed and saved on its own. ListFoodItems
 * streams unconsumed rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
	public class FoodItem
	{
		FoodItemRow row;
		/// <summary>
		/// Setters raise it; Save skips Update for an unchanged stored row and clears it.
		/// </summary>
		bool modified = true;
		/// <summary>
		/// A null cache means load from the row's id on first access.
		/// </summary>
		Ingredient ingredient = null;
		Person consumedBy = null;
		public FoodItem(double quantity, Ingredient ingredient, DateTime expirationDate, bool isOpen)
		{
			row = new FoodItemRow();
			row.Quantity = quantity;
			this.ingredient = ingredient;
			row.ExpirationDate = expirationDate;
			row.IsOpen = isOpen;
			row.ConsumedDate = null;
			row.ConsumedBy = null;
			row.RegisteredDate = DateTime.Now;
			modified = true;
		}
		public FoodItem(double quantity, Ingredient ingredient, DateTime expirationDate, bool isOpen,
			DateTime consumedDate, Person consumedBy)
		{
			row = new FoodItemRow();
			row.Quantity = quantity;
			this.ingredient = ingredient;
			row.ExpirationDate = expirationDate;
			row.IsOpen = isOpen;
			row.ConsumedDate = consumedDate;
			this.consumedBy = consumedBy;
			row.RegisteredDate = DateTime.Now;
			modified = true;
		}
		/// <summary>
		/// Wraps an existing row as unchanged, so Save issues no Update until a setter runs.
		/// </summary>
		internal FoodItem(FoodItemRow row)
		{
			this.row = row;
			modified = false;
		}
		public long Id
		{
			get
			{
				return row.FoodItemRowId;  
			}
		}
		public double Quantity
		{
			get
			{
				return row.Quantity; 
			}
			set
			{
				modified = true;
				row.Quantity = value; 
			}
		}
		public Ingredient Ingredient
		{
			get
			{
				if (ingredient == null)
				{
					ingredient = new Ingredient(row.FoodDescriptionId);
				}
				return ingredient; 
			}
			set
			{
				ingredient = value; 
			}
		}
		public DateTime ExpirationDate
		{
			get
			{
				return row.ExpirationDate; 
			}
			set 
			{
				modified = true;
				row.ExpirationDate = value;
			}
		}
		public DateTime RegisteredDate
		{
			get
			{
				return row.RegisteredDate; 
			}
			set 
			{
				modified = true;
				row.RegisteredDate = value;
			}
		}
		public bool IsOpen
		{
			get
			{
				return row.IsOpen; 
			}
		}
		/// <summary>
		/// Throws unless consumed, so check IsConsumed first.
		/// </summary>
		public DateTime ConsumedDate
		{
			get
			{
				if (!row.ConsumedDate.HasValue)
					throw new Exception("This FoodItem is not consumed");
				return row.ConsumedDate.Value; 
			}
		}
		public Person ConsumedBy
		{
			get
			{
				if (consumedBy == null)
				{
					if (!row.ConsumedBy.HasValue)
						return null;
					consumedBy = Person.GetById(row.ConsumedBy.Value);
				}
				return consumedBy; 
			}
		}
		public bool IsConsumed
		{
			get
			{
				// The consumed date marks it, with or without a person, as ListFoodItems reads it.
				return row.ConsumedDate.HasValue;
			}
		}
		public void Consume(Person person)
		{
			Consume(person, Quantity);
		}
		/// <summary>
		/// Example: an item of 500 consuming 200 is split, leaving 300 here, and a new item of 200
		/// is marked consumed and saved. Any quantity of 500 or more marks this whole item consumed
		/// instead.
		/// </summary>
		public void Consume(Person person, double quantity)
		{
			modified = true;
			if (quantity < Quantity)
			{
				FoodItem registeredFoodItem = Split(quantity);
				if (person != null)
					registeredFoodItem.row.ConsumedBy = person.Id;
				registeredFoodItem.row.ConsumedDate = DateTime.Now;
				registeredFoodItem.OpenFoodItem();
				registeredFoodItem.Save();
			}
			else
			{
				if (person != null)
					row.ConsumedBy = person.Id;
				row.ConsumedDate = DateTime.Now;
			}
			OpenFoodItem();
			Save();
		}
		public void OpenFoodItem()
		{
			if (!IsOpen)
			{
				modified = true;
				row.IsOpen = true;
				// Opening only shortens expiration: with 30 days left and 3 days allowed after
				// opening, it becomes now plus 3 days.
				if (DateTime.Now + Ingredient.ExpirationAfterOpening < ExpirationDate)
				{
					ExpirationDate = DateTime.Now + Ingredient.ExpirationAfterOpening;
				}
			}
		}
		public void CloseFoodItem()
		{
			if (IsOpen)
			{
				modified = true;
				row.IsOpen = false;
				// Closing resets expiration to registration plus shelf life, whatever it was
				// before.
				ExpirationDate =  row.RegisteredDate + Ingredient.ShelfLife;
			}
		}
		/// <summary>
		/// Only a quantity strictly below the current one is accepted.
		/// </summary>
		public FoodItem Split(double quantity)
		{
			if (quantity == Quantity)
			{
				throw new Exception("Quantity in FoodItem equals quantity for split");
			}
			else if (quantity < Quantity)
			{
				// A consumed item is refused before its quantity is reduced or it is opened.
				if (IsConsumed)
					throw new Exception("Cannot split consumed FoodItem");
				Quantity -= quantity;
				modified = true;
				OpenFoodItem();
				// Built after opening, so the new unsaved item inherits the open state and
				// shortened expiration, but it gets a fresh registered date.
				return new FoodItem(quantity, Ingredient, ExpirationDate, IsOpen);
			}
			else
			{
				throw new Exception("split more than we have");
			}
		}
		public void Save()
		{
			// Related objects are saved first so that their ids exist before they are copied into
			// the row.
			if (consumedBy != null)
			{
				consumedBy.Save();
				if (row.ConsumedBy != consumedBy.Id)
				{
					modified = true;
					row.ConsumedBy = consumedBy.Id;
				}
			}
			if (ingredient != null)
			{
				ingredient.Save();
				if (row.FoodDescriptionId != ingredient.Id)
				{
					modified = true;
					row.FoodDescriptionId = ingredient.Id;
				}
			}
			// An id of zero means the row was never stored, so it is added and committed.
			if (row.FoodItemRowId == 0)
			{
				Settings.Repo.Add(row);
				Settings.Repo.Commit();
			}
			else if (modified)
				Settings.Repo.Update(row);
			modified = false;
		}
		public void Delete()
		{
			// A row that was never stored has nothing to delete.
			if (row.FoodItemRowId != 0)
				Settings.Repo.Delete(row);
			modified = true;
		}
		public static IEnumerable<FoodItem> ListFoodItems()
		{
			// Both columns must be null, so an item that has only a consumed date is excluded.
			foreach (FoodItemRow row in Settings.Repo.Where<FoodItemRow>("ConsumedBy is NULL AND ConsumedDate is NULL"))
			{
				yield return new FoodItem(row);
			}
		}
	}
}
