/*
 * Wraps a FoodDescription row from Settings.Repo as an ingredient, with its descriptive fields and
 * a lazily loaded dictionary of nutrient amounts that tracks pending edits. Property setters set
 * the modified flag. Save writes the row first and then flushes the nested NutritionDictionary
 * against row.FoodDescriptionId, so a new ingredient's values are stored under the id its row has
 * after Add. The dictionary keeps three maps keyed by nutrient definition id: values as stored,
 * values added or changed, and values removed. Static members list and look up ingredients and
 * cache the food group table that maps Category names to ids.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
	/// <summary>
	/// The Ingredient class.
	/// Handles database interaction for ingredients.
	/// </summary>
	public class Ingredient
	{
		#region Fields
		/// <summary>
		/// Backing row for every property; a FoodDescriptionId of 0 marks an ingredient that is not
		/// stored.
		/// </summary>
		private FoodDescription row;

		#region Nutrition
		/// <summary>
		/// Exposes nutrient amounts keyed by Nutrient while holding NutritionalValue rows keyed by
		/// definition id. The methods move an id from one map to another instead of copying it, so
		/// lookups and Count can treat cachedValues and changedValues as disjoint.
		/// </summary>
		private class NutritionDictionary : IDictionary<Nutrient, double>
		{
			/// <summary>
			/// Live read-only view of the owner's keys, cached ids first and then changed ids, each
			/// rebuilt as a Nutrient; every mutator throws NotSupportedException.
			/// </summary>
			class NutritionDefinitionCollection : ICollection<Nutrient>
			{
				private NutritionDictionary owner;

				public NutritionDefinitionCollection(NutritionDictionary owner)
				{
					this.owner = owner;
				}

				#region ICollection<Nutrient> Members

				public IEnumerator<Nutrient> GetEnumerator()
				{
					foreach (long nutritionDefinitionId in owner.cachedValues.Keys)
					{
						yield return Nutrient.CreateNutritionDefinition(nutritionDefinitionId);
					}

					foreach (long nutritionDefinitionId in owner.changedValues.Keys)
					{
						yield return Nutrient.CreateNutritionDefinition(nutritionDefinitionId);
					}
				}

				System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
				{
					return this.GetEnumerator();
				}

				public void Add(Nutrient item)
				{
					throw new NotSupportedException("This is a read-only collection, modify the NutritionDictionary instead!");
				}

				public void Clear()
				{
					throw new NotSupportedException("This is a read-only collection, modify the NutritionDictionary instead!");
				}

				public bool Contains(Nutrient item)
				{
					return owner.ContainsKey(item);
				}

				public void CopyTo(Nutrient[] array, int arrayIndex)
				{
					// Only a negative index is checked; an array too short for Count items fails
					// with IndexOutOfRangeException on the write.
					if (arrayIndex < 0)
						throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex cannot be less than 0");

					foreach (Nutrient n in this)
						array[arrayIndex++] = n;
				}

				public bool Remove(Nutrient item)
				{
					throw new NotSupportedException("This is a read-only collection, modify the NutritionDictionary instead!");
				}

				public int Count
				{
					get { return owner.Count; }
				}

				public bool IsReadOnly
				{
					get { return true; }
				}
				#endregion
			}
			/// <summary>
			/// Live read-only view of the amounts, yielded in the same order as the key view.
			/// </summary>
			class NutritionValueCollection : ICollection<double>
			{
				private NutritionDictionary owner;

				public NutritionValueCollection(NutritionDictionary owner)
				{
					this.owner = owner;
				}
				#region ICollection<double> Members

				public IEnumerator<double> GetEnumerator()
				{
					foreach (NutritionalValue value in owner.cachedValues.Values)
					{
						yield return value.Value;
					}

					foreach (NutritionalValue value in owner.changedValues.Values)
					{
						yield return value.Value;
					}
				}

				System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
				{
					return this.GetEnumerator();
				}

				public void Add(double item)
				{
					throw new NotSupportedException("This is a read-only collection, modify the NutritionDictionary instead!");
				}

				public void Clear()
				{
					throw new NotSupportedException("This is a read-only collection, modify the NutritionDictionary instead!");
				}

				/// <summary>
				/// Linear scan using exact double equality.
				/// </summary>
				public bool Contains(double item)
				{
					foreach (double d in this)
						if (d == item)
							return true;

					return false;
				}

				public void CopyTo(double[] array, int arrayIndex)
				{
					if (arrayIndex < 0)
						throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex cannot be less than 0");

					foreach (double d in this)
						array[arrayIndex++] = d;
				}

				public bool Remove(double item)
				{
					throw new NotSupportedException("This is a read-only collection, modify the NutritionDictionary instead!");
				}

				public int Count
				{
					get { return owner.Count; }
				}

				public bool IsReadOnly
				{
					get { return true; }
				}
				#endregion
			}

			/// <summary>
			/// Values that match the stored state, loaded by the constructor or moved here by Save.
			/// </summary>
			private Dictionary<long, NutritionalValue> cachedValues = new Dictionary<long, NutritionalValue>();
			/// <summary>
			/// New or edited values waiting for Save; new ones still have FoodDescriptionId and
			/// NutritionalValueId 0.
			/// </summary>
			private Dictionary<long, NutritionalValue> changedValues = new Dictionary<long, NutritionalValue>();
			/// <summary>
			/// Removed values that already had a NutritionalValueId, kept so Save can delete their
			/// rows; they no longer count as keys.
			/// </summary>
			private Dictionary<long, NutritionalValue> deletedValues = new Dictionary<long, NutritionalValue>();

			/// <summary>
			/// An id of 0 means an unsaved ingredient, so nothing is loaded and the dictionary
			/// starts empty.
			/// </summary>
			public NutritionDictionary(long foodDescriptionId)
			{
				if (foodDescriptionId != 0)
				{
					IEnumerable<NutritionalValue> values = Settings.Repo.Where<NutritionalValue>("FoodDescriptionId = " + foodDescriptionId);

					foreach (NutritionalValue nutritionalValue in values)
						cachedValues.Add(nutritionalValue.NutritionDefinitionId, nutritionalValue);
				}
			}

			/// <summary>
			/// Cached values carrying another FoodDescriptionId are added again under this id.
			/// Changed values that are already stored for this ingredient are updated; all others
			/// take the id and are added. Every flushed value then moves into cachedValues, and
			/// removed values stored for this ingredient are deleted.
			/// </summary>
			public void Save(long foodDescriptionId)
			{
				foreach (NutritionalValue value in cachedValues.Values)
				{
					if (value.FoodDescriptionId != foodDescriptionId)
					{
						Debug.Fail("This NutritionDictionary was created for another Ingredient!");
						// Outside debug builds execution continues here, attaching the value to
						// this ingredient as a new row.
						value.FoodDescriptionId = foodDescriptionId;
						Settings.Repo.Add<NutritionalValue>(value);
					}
				}

				foreach (NutritionalValue value in changedValues.Values)
				{
					if (value.NutritionalValueId != 0 && value.FoodDescriptionId == foodDescriptionId)
					{
						Settings.Repo.Update<NutritionalValue>(value);
					}
					else
					{
						Debug.Assert(value.FoodDescriptionId == 0, "This NutritionDictionary was created for another Ingredient!");
						value.FoodDescriptionId = foodDescriptionId;
						Settings.Repo.Add<NutritionalValue>(value);
					}

					// The saved value now counts as unchanged; Add throws if the id were already
					// cached.
					cachedValues.Add(value.NutritionDefinitionId, value);
				}

				// Cleared after the loop, because changedValues cannot be modified while it is
				// being enumerated.
				changedValues.Clear();

				foreach (NutritionalValue value in deletedValues.Values)
				{
					if (value.NutritionalValueId != 0 && value.FoodDescriptionId == foodDescriptionId)
						Settings.Repo.Delete<NutritionalValue>(value);
					else
						Debug.Assert(value.FoodDescriptionId == foodDescriptionId, "This NutritionDictionary was created for another Ingredient!");
				}

				deletedValues.Clear();
			}

			/// <summary>
			/// Deletes every stored value of this ingredient and resets FoodDescriptionId to 0 on
			/// cached and changed values, so a later Save would insert them again. Cached values
			/// are moved into changedValues already zeroed, so the second loop deletes only the
			/// changed values that still carry the id.
			/// </summary>
			public void Delete(long foodDescriptionId)
			{
				foreach (NutritionalValue value in cachedValues.Values)
				{
					if (value.FoodDescriptionId == foodDescriptionId)
					{
						Settings.Repo.Delete<NutritionalValue>(value);
						value.FoodDescriptionId = 0;
					}
					else
						Debug.Assert(value.FoodDescriptionId == 0, "This NutritionDictionary was created for another Ingredient!");

					changedValues.Add(value.NutritionDefinitionId, value);
				}

				cachedValues.Clear();

				foreach (NutritionalValue value in changedValues.Values)
				{
					if (value.FoodDescriptionId == foodDescriptionId)
					{
						Settings.Repo.Delete<NutritionalValue>(value);
						value.FoodDescriptionId = 0;
					}
					else
						Debug.Assert(value.FoodDescriptionId == 0, "This NutritionDictionary was created for another Ingredient!");
				}

				foreach (NutritionalValue value in deletedValues.Values)
				{
					if (value.FoodDescriptionId == foodDescriptionId)
						Settings.Repo.Delete<NutritionalValue>(value);
					else
						Debug.Assert(value.FoodDescriptionId == 0, "This NutritionDictionary was created for another Ingredient!");
				}

				deletedValues.Clear();
			}

			/// <summary>
			/// Example: a loaded value for id 203 holding 10.0 set to 12.5 is edited and moved to
			/// changedValues, so Save issues an Update. Setting it again edits it in place. A
			/// removed id is brought back into changedValues, so Save updates it instead of
			/// deleting it. An unknown id gets a new NutritionalValue, which Save adds.
			/// </summary>
			private void SetValue(long defId, double amount)
			{
				NutritionalValue value = null;
				if (cachedValues.TryGetValue(defId, out value))
				{
					value.Value = amount;
					changedValues.Add(defId, value);
					cachedValues.Remove(defId);
				}
				else if (changedValues.TryGetValue(defId, out value))
				{
					value.Value = amount;
				}
				else if (deletedValues.TryGetValue(defId, out value))
				{
					value.Value = amount;
					changedValues.Add(defId, value);
					deletedValues.Remove(defId);
				}
				else
				{
					value = new NutritionalValue();
					value.FoodDescriptionId = 0;
					value.NutritionDefinitionId = defId;
					value.Value = amount;
					changedValues.Add(defId, value);
				}
			}

			#region IDictionary<Nutrient,double> Members

			/// <summary>
			/// Unlike Dictionary.Add, an existing key is overwritten rather than rejected.
			/// </summary>
			public void Add(Nutrient key, double value)
			{
				SetValue(key.Id, value);
			}

			/// <summary>
			/// Removed ids in deletedValues are not reported as present.
			/// </summary>
			public bool ContainsKey(Nutrient key)
			{
				return cachedValues.ContainsKey(key.Id) || changedValues.ContainsKey(key.Id);
			}

			/// <summary>
			/// Only values with a stored NutritionalValueId are queued for deletion; unsaved ones
			/// are simply dropped. Returns false when the key is absent.
			/// </summary>
			public bool Remove(Nutrient key)
			{
				NutritionalValue value = null;

				if (cachedValues.TryGetValue(key.Id, out value))
				{
					if (value.NutritionalValueId != 0)
						deletedValues.Add(key.Id, value);

					cachedValues.Remove(key.Id);
					return true;
				}
				if (changedValues.TryGetValue(key.Id, out value))
				{
					if (value.NutritionalValueId != 0)
						deletedValues.Add(key.Id, value);

					changedValues.Remove(key.Id);
					return true;
				}

				return false;
			}

			public bool TryGetValue(Nutrient key, out double value)
			{
				return TryGetValue(key.Id, out value);
			}

			/// <summary>
			/// Yields 0 and false when the id is absent or removed.
			/// </summary>
			public bool TryGetValue(long id, out double value)
			{
				NutritionalValue result = null;
				if (cachedValues.TryGetValue(id, out result))
				{
					value = result.Value;
					return true;
				}
				if (changedValues.TryGetValue(id, out result))
				{
					value = result.Value;
					return true;
				}

				value = 0;
				return false;
			}

			/// <summary>
			/// Reading a missing key throws KeyNotFoundException naming its TagName; writing adds
			/// or overwrites through SetValue.
			/// </summary>
			public double this[Nutrient key]
			{
				get
				{
					double value = 0;
					if (TryGetValue(key, out value))
						return value;
					else
						throw new KeyNotFoundException(key.TagName + " was not found in the dictionary.");
				}
				set
				{
					SetValue(key.Id, value);
				}
			}

			/// <summary>
			/// Each call returns a new view bound to this dictionary, not a snapshot, so it shows
			/// later changes.
			/// </summary>
			public ICollection<Nutrient> Keys
			{
				get { return new NutritionDefinitionCollection(this); }
			}

			public ICollection<double> Values
			{
				get { return new NutritionValueCollection(this); }
			}
			#endregion
			#region IEnumerable<KeyValuePair<Nutrient,double>> Members

			/// <summary>
			/// Order is cached entries and then changed entries, so an edited value moves toward
			/// the end.
			/// </summary>
			public IEnumerator<KeyValuePair<Nutrient, double>> GetEnumerator()
			{
				foreach (KeyValuePair<long, NutritionalValue> pair in cachedValues)
				{
					yield return new KeyValuePair<Nutrient, double>(Nutrient.CreateNutritionDefinition(pair.Key), pair.Value.Value);
				}

				foreach (KeyValuePair<long, NutritionalValue> pair in changedValues)
				{
					yield return new KeyValuePair<Nutrient, double>(Nutrient.CreateNutritionDefinition(pair.Key), pair.Value.Value);
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}
			#endregion
			#region ICollection<KeyValuePair<Nutrient,double>> Members

			public void Add(KeyValuePair<Nutrient, double> item)
			{
				SetValue(item.Key.Id, item.Value);
			}

			/// <summary>
			/// Keys are copied into a list first because Remove alters the maps being enumerated;
			/// stored values end up in deletedValues.
			/// </summary>
			public void Clear()
			{
				List<long> keyList = new List<long>(cachedValues.Keys);
				foreach (long id in keyList)
					Remove(Nutrient.CreateNutritionDefinition(id));

				keyList = new List<long>(changedValues.Keys);
				foreach (long id in keyList)
					Remove(Nutrient.CreateNutritionDefinition(id));
			}

			public bool Contains(KeyValuePair<Nutrient, double> item)
			{
				double value;
				return TryGetValue(item.Key, out value) && value == item.Value;
			}

			public void CopyTo(KeyValuePair<Nutrient, double>[] array, int arrayIndex)
			{
				if (arrayIndex < 0)
					throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex cannot be less than 0");

				foreach (var kvp in this)
					array[arrayIndex++] = kvp;
			}

			/// <summary>
			/// Removes the entry only when its amount equals item.Value exactly.
			/// </summary>
			public bool Remove(KeyValuePair<Nutrient, double> item)
			{
				NutritionalValue value = null;
				if (cachedValues.TryGetValue(item.Key.Id, out value))
				{
					if (value.Value == item.Value)
						return Remove(item.Key);
				}
				if (changedValues.TryGetValue(item.Key.Id, out value))
				{
					if (value.Value == item.Value)
						return Remove(item.Key);
				}

				return false;
			}

			/// <summary>
			/// Removed values awaiting deletion are excluded.
			/// </summary>
			public int Count
			{
				get { return cachedValues.Count + changedValues.Count; }
			}

			public bool IsReadOnly
			{
				get { return false; }
			}
			#endregion
		}
		/// <summary>
		/// Null until Nutrients is read or Delete needs it; Save skips all nutrient handling while
		/// it is null.
		/// </summary>
		private NutritionDictionary nutrients;
		#endregion

		#region Meta
		/// <summary>
		/// Defaults to true so that new ingredients are written; constructors that load a stored
		/// row clear it.
		/// </summary>
		private bool modified = true;
		#endregion

		#endregion
		#region Constructors
		/// <summary>
		/// Throws when no row has this id.
		/// </summary>
		internal Ingredient(long foodDescriptionId)
		{
			row = Settings.Repo.SingleWhere<FoodDescription>("FoodDescriptionId = " + foodDescriptionId);
			if (row == null)
				throw new Exception("Ingredient not found in the database!");
			modified = false;
		}

		public Ingredient()
		{
			row = new FoodDescription();
		}

		/// <summary>
		/// A non-zero id is taken to be a freshly loaded row, so modified starts false.
		/// </summary>
		internal Ingredient(FoodDescription row)
		{
			this.row = row;

			//Ingredients with non-zero id were fetched from the repository and not modified yet.
			modified = (row.FoodDescriptionId == 0);
		}

		public Ingredient(string name)
		{
			row = new FoodDescription();
			row.LongDescription = name;
			this.modified = true;
		}
		#endregion
		#region Properties

		/// <summary>
		/// The first read loads values for the current Id. For an unsaved ingredient that is 0, so
		/// the dictionary starts empty and Save later attaches its values to the row's id.
		/// </summary>
		public IDictionary<Nutrient, double> Nutrients
		{
			get
			{
				if (nutrients == null)
					nutrients = new NutritionDictionary(this.Id);
				return nutrients;
			}
		}

		internal long Id
		{
			get { return row.FoodDescriptionId; }
		}

		public string CommercialName
		{
			get { return row.CommercialName; }
			set { this.modified = true; row.CommercialName = value; }
		}

		public string ShortDescription
		{
			get { return row.ShortDescription; }
			set { this.modified = true; row.ShortDescription = value; }
		}

		public string LongDescription
		{
			get { return row.LongDescription; }
			set { this.modified = true; row.LongDescription = value; }
		}

		public string Manufacturer
		{
			get { return row.Manufacturer; }
			set { this.modified = true; row.Manufacturer = value; }
		}

		/// <summary>
		/// Stored as ticks; a missing value reads as a zero TimeSpan.
		/// </summary>
		public TimeSpan ShelfLife
		{
			get { return new TimeSpan(row.ShelfLife.GetValueOrDefault((new TimeSpan()).Ticks)); }
			set { this.modified = true; row.ShelfLife = value.Ticks; }
		}

		/// <summary>
		/// A missing value reads as one day. Setting TimeSpan.MaxValue stores null, so reading it
		/// back gives one day, not MaxValue.
		/// </summary>
		public TimeSpan ExpirationAfterOpening
		{
			get { return new TimeSpan(row.ExpirationAfterOpening.GetValueOrDefault(TimeSpan.FromDays(1).Ticks)); }
			set
			{
				this.modified = true;
				if (value == TimeSpan.MaxValue)					
					row.ExpirationAfterOpening = null;
				else row.ExpirationAfterOpening = value.Ticks;
			}
		}

		/// <summary>
		/// Returns the name from the cached food groups, or an empty string when the row has no
		/// group or its id is not in the cache. The setter throws for unknown names and clears the
		/// group for an empty string.
		/// </summary>
		public string Category
		{
			get
			{
				LoadFoodGroups();

				string result;
				if (row.FoodGroupId.HasValue &&	foodGroups.TryGetValue(row.FoodGroupId.Value, out result))
					return result;
				else
					return string.Empty;
			}
			set { this.modified = true; row.FoodGroupId = GetFoodGroupId(value); }
		}

		/// <summary>
		/// Read from the row, 0 when null; Save copies these totals from the nutrient dictionary.
		/// </summary>
		public double Protein
		{
			get { return row.Protein.GetValueOrDefault(); }
		}

		public double Carbohydrates
		{
			get { return row.Carbohydrates.GetValueOrDefault(); }
		}

		public double Fat
		{
			get { return row.Fat.GetValueOrDefault(); }
		}
		#endregion
		#region Methods
		/// <summary>
		/// Linear scan in which the last matching description wins. Because 0 means not found, an
		/// empty string gives null and any other unknown name throws.
		/// </summary>
		private static long? GetFoodGroupId(string category)
		{
			long id = 0;
			LoadFoodGroups();
			foreach (KeyValuePair<long, string> pair in foodGroups)
			{
				if (pair.Value == category)
					id = pair.Key;
			}

			//nulls are only allowed if the category == string.Empty
			if (id == 0 && category == string.Empty)
				return null;
			
			if (id == 0)
				throw new Exception("The FoodGroup '" + category + "' doesn't exist!");

			return id;
		}

		/// <summary>
		/// An iterator, so the query and any exception from GetFoodGroupId only happen on the first
		/// enumeration.
		/// </summary>
		public static IEnumerable<Ingredient> ListByCategory(string category)
		{
			IEnumerable<FoodDescription> descriptions = Settings.Repo.Where<FoodDescription>("FoodGroupId = @0", GetFoodGroupId(category));

			foreach (FoodDescription description in descriptions)
				yield return new Ingredient(description);
		}

		public static IEnumerable<Ingredient> ListByCategory(string category, string searchString)
		{
			// The search string is wrapped in % for a substring match; % or _ inside it act as
			// LIKE wildcards.
			IEnumerable<FoodDescription> descriptions = Settings.Repo.Where<FoodDescription>("FoodGroupId = @0 AND LongDescription LIKE @1", GetFoodGroupId(category), "%" + searchString + "%");

			foreach (FoodDescription description in descriptions)
				yield return new Ingredient(description);
		}

		public static IEnumerable<Ingredient> ListByLongDescription(string searchString)
		{
			// Results are capped at 500 rows.
			IEnumerable<FoodDescription> descriptions = Settings.Repo.Where<FoodDescription>("LongDescription LIKE @0 limit 500", "%" + searchString + "%");

			foreach (FoodDescription description in descriptions)
				yield return new Ingredient(description);
		}

		/// <summary>
		/// Returns null when no row has exactly this long description.
		/// </summary>
		public static Ingredient GetByLongDescription(string description)
		{
			FoodDescription fd = Settings.Repo.SingleWhere<FoodDescription>("longdescription = @0", description);
			if (fd != null)
				return new Ingredient(fd);
			return null;
		}

		internal static Ingredient GetById(long ingredientId)
		{
			FoodDescription fd = Settings.Repo.SingleWhere<FoodDescription>(" FoodDescriptionId = @0 ", ingredientId);
			if (fd != null)
				return new Ingredient(fd);
			return null;
		}

		/// <summary>
		/// Copies the protein, carbohydrate and fat totals into the row and forces an update so
		/// those columns are written. The row is written before the nutrient values, which use
		/// row.FoodDescriptionId as it stands after Add or Update.
		/// </summary>
		public void Save()
		{
			//Make sure all data in the nutrition dictionary is transfered to the row object
			if (nutrients != null)
			{
				if (nutrients.ContainsKey(Nutrient.Protein))
					row.Protein = nutrients[Nutrient.Protein];
				if (nutrients.ContainsKey(Nutrient.Carbohydrates))
					row.Carbohydrates = nutrients[Nutrient.Carbohydrates];
				if (nutrients.ContainsKey(Nutrient.Fat))
					row.Fat = nutrients[Nutrient.Fat];
				// The totals are row values too, so the row is written with them.
				this.modified = true;
			}

			//Add it to the repository first
			if (row.FoodDescriptionId == 0)
				Settings.Repo.Add<FoodDescription>(row);
			else
				if (this.modified)
					Settings.Repo.Update<FoodDescription>(row);
		
			//Now handle the nutritionalvalues
			if (nutrients != null)
				nutrients.Save(row.FoodDescriptionId);

			this.modified = false;
		}

		/// <summary>
		/// Stored nutrient values are deleted before the row itself, loading them first when
		/// needed. Resetting the id afterwards makes a later Save insert the ingredient as new;
		/// modified is left as it was.
		/// </summary>
		public void Delete()
		{
			long foodDescriptionId = row.FoodDescriptionId;

			//If the item is in the database, go remove it
			if (row.FoodDescriptionId != 0)
			{
				//Remove the nutritional values, loaded first when they were never read
				if (nutrients == null)
					nutrients = new NutritionDictionary(foodDescriptionId);
				nutrients.Delete(foodDescriptionId);
				
				//Delete the row
				Settings.Repo.Delete<FoodDescription>(row);
			}

			//Make the item "unsaved"
			row.FoodDescriptionId = 0;
		}
		#endregion
		#region Static

		/// <summary>
		/// Loaded once on first use and shared by all instances; it is never refreshed.
		/// </summary>
		private static Dictionary<long, string> foodGroups = null;

		/// <summary>
		/// Returns the cache's live value collection.
		/// </summary>
		public static ICollection<string> Categories
		{
			get
			{
				LoadFoodGroups();
				return foodGroups.Values;
			}
		}

		/// <summary>
		/// Checks if the ingredient is present in the storage
		/// </summary>
		/// <returns>Null if it's not in storage, otherwise the food item with the closest expiratino date will be returned.</returns>
		public FoodItem InStorage()
		{
			// Scans every food item and keeps the matching one with the earliest ExpirationDate;
			// on a tie the first one found is kept.
			FoodItem result = null;

			foreach (FoodItem item in FoodItem.ListFoodItems())
			{
				if (Compare(this, item.Ingredient))
				{
					if (result == null)
						result = item;
					else if (DateTime.Compare(result.ExpirationDate, item.ExpirationDate) > 0)
						result = item;
				}
			}

			return result;
		}

		/// <summary>
		/// Compares ids only, so two unsaved ingredients, both with id 0, compare equal.
		/// </summary>
		public static bool Compare(Ingredient ingredient1, Ingredient ingredient2)
		{
			return ingredient1.Id.Equals(ingredient2.Id);
		}
		#endregion

		/// <summary>
		/// Gives "0" for an unsaved ingredient.
		/// </summary>
		public override string ToString()
		{
			return Id.ToString();
		}

		/// <summary>
		/// Fills the cache on the first call only; Dictionary.Add throws if two rows share a
		/// FoodGroupId.
		/// </summary>
		private static void LoadFoodGroups()
		{
			if (foodGroups == null)
			{
				foodGroups = new Dictionary<long, string>();
				foreach (FoodGroup fg in Settings.Repo.All<FoodGroup>())
					foodGroups.Add(fg.FoodGroupId, fg.Description);
			}
		}
	}
}
