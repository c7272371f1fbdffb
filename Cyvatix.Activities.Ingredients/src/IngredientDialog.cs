using System;
using System.Collections.Generic;
using Gtk;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Ingredients {
	public partial class IngredientDialog : Dialog {
		/// <summary>
		/// One NutrientAdapter row per nutrient definition, filled by SetIngredient and read back
		/// by SaveIngredient, so the edited values live here until saving.
		/// </summary>
		private NodeStore nutrientsStore = new NodeStore (typeof (NutrientAdapter));
		private ListStore categoryStore = new ListStore (typeof (string));
		/// <summary>
		/// Category to preselect for a new ingredient; an existing ingredient uses its own Category
		/// instead.
		/// </summary>
		private string selectedCategory = string.Empty;

		private static string defaultName = "New ingredient";

		public Ingredient Ingredient { get; private set; }

		/// <summary>
		/// Build must run first so the widgets SetIngredient fills exist.
		/// </summary>
		public IngredientDialog (Ingredient ingredient, bool isNew, string selectedCategory)
		{
			this.Build ();
			
			this.Ingredient = ingredient;
			
			this.selectedCategory = selectedCategory;
			
			SetIngredient (isNew);
		}
		
		/// <summary>
		/// Creates an unsaved ingredient with the placeholder name and preselects the given
		/// category in the food group combo.
		/// </summary>
		public IngredientDialog (string selectedCategory) : this (new Ingredient (defaultName), true, selectedCategory)
		{
		}

		/// <summary>
		/// Edits an existing ingredient: delete stays enabled and the combo selects the
		/// ingredient's own category.
		/// </summary>
		public IngredientDialog (Ingredient ingredient) : this (ingredient, false, string.Empty)
		{
		}
		
		public IngredientDialog () : this (new Ingredient (defaultName), true, string.Empty)
		{
		}
		
		private void SetIngredient (bool isNew)
		{
			this.Title = Ingredient.LongDescription;
			
			if (isNew)
			{
				this.btnDelete.Sensitive = false;
			}

			// For a new ingredient the field keeps its built text, while the window title still
			// shows the placeholder name.
			if (!isNew)
				txtLongDescription.Text = Ingredient.LongDescription ?? string.Empty;
			
			txtShortDescription.Text = Ingredient.ShortDescription ?? string.Empty;
			txtCommercialName.Text = Ingredient.CommercialName ?? string.Empty;
			txtManufacturer.Text = Ingredient.Manufacturer ?? string.Empty;
			
			// A zero shelf life or a MaxValue expiration means no value was set, so the spin
			// buttons keep their initial values.
			if (Ingredient.ShelfLife != TimeSpan.Zero) {
				sbShelfDays.Value = Ingredient.ShelfLife.Days;
			}
			
			if (Ingredient.ExpirationAfterOpening != TimeSpan.MaxValue) {
				sbOpenDays.Value = Ingredient.ExpirationAfterOpening.Days;
			}
			
			// The sort runs on a copy, so the ingredient's own category collection is left in its
			// order.
			List<string> categories = new List<string> (Ingredient.Categories);
			categories.Sort ();
			
			foreach (string category in categories) {
				categoryStore.AppendValues (category);
			}
			
			cbFoodGroup.Model = categoryStore;
			cbFoodGroup.QueueResize ();
			
			if (!isNew)
				SelectActiveCategory (Ingredient.Category);
			else
				SelectActiveCategory (selectedCategory);

			List<Nutrient> nutrientsList = new List<Nutrient> (Nutrient.ListNutritionDefinitions ());
			// Rows follow each definition's SortOrder; nutrients the ingredient lacks are shown
			// with 0 so every definition can be edited.
			nutrientsList.Sort (delegate (Nutrient n1, Nutrient n2) { return n1.SortOrder.CompareTo (n2.SortOrder); });
			
			foreach (Nutrient nutrient in nutrientsList) {
			    double value = 0;
			    
			    if (Ingredient.Nutrients.ContainsKey (nutrient))
			        value = Ingredient.Nutrients [nutrient];
			        
			    NutrientAdapter adapter = new NutrientAdapter (nutrient, value);
			    
			    nutrientsStore.AddNode (adapter);
			}
			
			this.nutrientsView.NodeStore = nutrientsStore;
			
			nutrientsView.AppendColumn ("Definition", new CellRendererText (), "text", 0);
			
			TreeViewColumn valueColumn = new TreeViewColumn ();
			valueColumn.Title = "Value     "; // hack for not to crop the column
			
			CellRendererSpin valueSpin = new CellRendererSpin ();
			valueSpin.Editable = true;
			valueSpin.Adjustment = new Adjustment (0, 0, double.MaxValue, 0.01, 0.01, 1.0);
			valueSpin.Digits = 2;
			
			valueColumn.PackStart (valueSpin, true);
			// Shows the stored value with two decimals; the spin renderer itself is not bound to a
			// model column.
			valueColumn.SetCellDataFunc (valueSpin, delegate (TreeViewColumn column, CellRenderer cell, ITreeNode node) {
			      ((CellRendererSpin) cell).Text = ((NutrientAdapter) node).Value.ToString ("0.00");
			});
			
			// Seeds the editing spin button with the stored number rather than the formatted cell
			// text.
			valueSpin.EditingStarted += delegate (object o, EditingStartedArgs args) {
			       NutrientAdapter adapter = (NutrientAdapter) nutrientsStore.GetNode (new TreePath (args.Path));
			       ((SpinButton)args.Editable).Value = adapter.Value;
			};
			
			valueSpin.Edited += delegate (object o, EditedArgs args) {
			       NutrientAdapter adapter = (NutrientAdapter) nutrientsStore.GetNode (new TreePath (args.Path));
			       double result;
			       
			       // Text that does not parse leaves the stored value unchanged.
			       if (double.TryParse (args.NewText, out result))
			               adapter.Value = result;
			};
			
			nutrientsView.AppendColumn (valueColumn);
			
			nutrientsView.AppendColumn ("Unit", new CellRendererText (), "text", 2);
		}
		
		private void SelectActiveCategory (string category)
		{
			int index = 0;
			
			// Row positions match list path strings "0", "1", …, so the running index turns the
			// matching row into an iterator; with no match the combo selection is left as it is.
			foreach (object[] row in categoryStore) {
				string value = row [0].ToString ();
				
				if (value == category) {
					TreeIter result;
					if (categoryStore.GetIterFromString (out result, index.ToString ()))
						cbFoodGroup.SetActiveIter (result);
					break;
				}
				index++;
			}
		}
		
		public void SaveIngredient () {
			Ingredient.ShortDescription = txtShortDescription.Text;
			Ingredient.LongDescription = txtLongDescription.Text;
			Ingredient.Manufacturer = txtManufacturer.Text;
			Ingredient.CommercialName = txtCommercialName.Text;
			
			DateTime dt;
			TimeSpan shelfLife;
			TimeSpan expirationAfterOpening;
			TreeIter selectedGroup;
			
			// DateTime.MinValue has zero ticks, so adding N days gives a tick count of exactly N
			// days; for example, 7 days becomes a TimeSpan of 7 days.
			dt = DateTime.MinValue;
			dt = dt.AddDays (sbShelfDays.ValueAsInt);
			shelfLife = new TimeSpan (dt.Ticks);
			Ingredient.ShelfLife = shelfLife;
			
			dt = DateTime.MinValue;
			dt = dt.AddDays (sbOpenDays.ValueAsInt);
			expirationAfterOpening = new TimeSpan (dt.Ticks);

			// Zero days is stored as TimeSpan.MaxValue, the same value SetIngredient treats as
			// unset.
			if (expirationAfterOpening.Ticks > 0)
				Ingredient.ExpirationAfterOpening = expirationAfterOpening;
			else
				Ingredient.ExpirationAfterOpening = TimeSpan.MaxValue;
			
			// With no active row the ingredient keeps its previous category.
			if (cbFoodGroup.GetActiveIter (out selectedGroup)) {
				Ingredient.Category = categoryStore.GetValue (selectedGroup, 0).ToString ();
			}
			
			// Nutrients already present are overwritten even with 0, while new ones are added only
			// when positive; a new 0 value is therefore never stored.
			foreach (NutrientAdapter nutrient in nutrientsStore) {
				if (Ingredient.Nutrients.ContainsKey (nutrient.Nutrient)) {
					Ingredient.Nutrients [nutrient.Nutrient] = nutrient.Value;
				} else {
					if (nutrient.Value > 0) {
						Ingredient.Nutrients.Add (nutrient.Nutrient, nutrient.Value);
					}
				}
			}
			
			Ingredient.Save ();
			
		}

		protected virtual void OnNutrientsViewRowActivated (object o, Gtk.RowActivatedArgs args)
		{
			TreeIter iter;
			this.nutrientsView.Selection.GetSelected (out iter);
		}
	}
	
	/// <summary>
	/// A flat list row exposing an ingredient's name and its protein, carbohydrate and fat values
	/// as columns 0 to 3.
	/// </summary>
	[TreeNode (ListOnly=true)]
	public class IngredientAdapter : TreeNode {
		public Ingredient Ingredient { get; private set; }
		
		public IngredientAdapter (Ingredient ingredient)
		{
			this.Ingredient = ingredient;
		}
		
		[TreeNodeValue (Column=0)]
		public string Name
		{
			get { return Ingredient.LongDescription; }
		}
		
		[TreeNodeValue (Column=1)]
		public double Protein
		{
			get { return Ingredient.Protein; }
		}
		
		[TreeNodeValue (Column=2)]
		public double Carbohydrates
		{
			get { return Ingredient.Carbohydrates; }
		}

		[TreeNodeValue (Column = 3)]
		public double Fat
		{
			get { return Ingredient.Fat; }
		}
	}
}
